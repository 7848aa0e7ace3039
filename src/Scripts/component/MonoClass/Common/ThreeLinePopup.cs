/*
 * Dialog with a title, two text lines and an input field between them. Show sets the texts, hint
 * and callback. OnYes rejects input that is too long or empty with a 2 second notice and otherwise
 * passes the text to the callback and hides the popup. CheckHint shows the hint placeholder while
 * the input is empty and, when YesBtnMustNoNull is set, disables Yes. Hide resets the length limit
 * to 13 and the third line to left alignment for the next use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ThreeLinePopup : BaseBehaviour
{
    public Text ui_TextTitle;
    public Text ui_TextOne;
    public Text ui_TextThree;
    public Text ui_Placeholder;
    public InputField ui_InputFieldTwo;

    public Button ui_ButtonYes;
    public Button ui_ButtonNo;
    public Text ui_TextYes;
    public Text ui_TextNo;

    public Button ui_ButtonClose;
    public Button ui_ButtonFrameClose;


    /// <summary>
    /// When true, Yes is enabled only while the input field holds text.
    /// </summary>
    public bool YesBtnMustNoNull = false;

    //为UI写的脚本，上面是配套界面

    // Use this for initialization
    void Start()
    {
        // Yes and No are cleared first so that running Start again does not double their handlers.
        // The two close buttons are only added to.
        ui_ButtonYes.onClick.RemoveAllListeners();
        ui_ButtonNo.onClick.RemoveAllListeners();
        ui_ButtonYes.onClick.AddListener(OnYes);
        ui_ButtonNo.onClick.AddListener(OnNo);
        ui_ButtonClose.onClick.AddListener(OnNo);
        ui_ButtonFrameClose.onClick.AddListener(OnNo);

        ui_TextYes.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_30031));
        ui_TextNo.text = BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_30234));

		// Every edit re-runs CheckHint, which keeps the placeholder and the Yes state in step with
		// the text.
		ui_InputFieldTwo.onValueChange.AddListener((string text) =>{CheckHint();});
    }

    //=========================================
    public void OnYes()
    {
        // The checks run in order: too long, then empty. Each one keeps the popup open. A maxLen
        // of 0 or less skips the length check; with maxLen 13, a 14-character input is rejected.
        if (maxLen > 0 && ui_InputFieldTwo.text.Length > maxLen)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4946)), 2f);
            return;
        }
        if (ui_InputFieldTwo.text.Length == 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_5046)), 2f);
            return;
        }
        // A null callback still lets the popup hide.
        if (callBack != null)
        {
            callBack(ui_InputFieldTwo.text);
        }
        Hide();
    }

    public void OnNo()
    {
        Hide();
    }
    //=========================================

    Action<string> callBack;
    string hint = string.Empty;

    /// <summary>
    /// This overload leaves the texts and hint from the last use unchanged and does not call
    /// CheckHint.
    /// </summary>
    public void Show(Action<string> yesCallback) 
    {
        callBack = yesCallback;
        gameObject.SetActive(true);
    }

    public void Show(string title, string one, string two, string three, Action<string> yesCallback, string hintStr = "") 
    {
        callBack = yesCallback;
        ui_TextOne.text = one;
        ui_InputFieldTwo.text = two;
        ui_TextThree.text = three;
        ui_TextTitle.text = title;
        hint = hintStr;
        transform.SetSiblingIndex(transform.parent.childCount - 1);
        gameObject.SetActive(true);
        CheckHint();
    }

    /// <summary>
    /// noId defaults to -1. A null lookup result leaves that button label unchanged.
    /// </summary>
    public void setBtnString(int yesId, int noId = -1)
    {
        var yesStr = BeanFactory.getLanguageContent(yesId);
        var noStr = BeanFactory.getLanguageContent(noId);
        if (yesStr != null)
        {
            ui_ButtonYes.GetComponentInChildren<Text>().text = yesStr;
        }
        if (noStr != null)
        {
            ui_ButtonNo.GetComponentInChildren<Text>().text = noStr;
        }
    }

	public void CheckHint()
	{
        if (string.IsNullOrEmpty(ui_InputFieldTwo.text))
        {
            ui_Placeholder.text = hint;
            ui_Placeholder.enabled = true;
        }
        else
        {
            ui_Placeholder.enabled = false;
        }
        if (YesBtnMustNoNull)
        {
            // The placeholder is enabled exactly when the input is empty, so Yes follows whether
            // the input is empty.
            ui_ButtonYes.interactable = !ui_Placeholder.enabled;
        }
	}
    /// <summary>
    /// -1 means no length check in OnYes until SetMaxLen is called. The value also feeds the input
    /// field's characterLimit.
    /// </summary>
    int maxLen = -1;
    public void SetMaxLen(int len)
    {
        maxLen = len;
        ui_InputFieldTwo.characterLimit = maxLen;
    }
    /// <summary>
    /// After every close the limit goes back to 13, so a custom SetMaxLen value lasts for one
    /// showing only.
    /// </summary>
    private void Hide()
    {
        this.AutoSetUIProperty<ThreeLinePopup>(this);
        gameObject.SetActive(false);
        this.SetMaxLen(13);
        this.ui_TextThree.alignment = TextAnchor.MiddleLeft;
    }

    private static ThreeLinePopup instance;

    public static ThreeLinePopup GetInstance()
    {
        return instance;
    }
}
