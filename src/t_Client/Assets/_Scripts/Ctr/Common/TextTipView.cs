/*
 * Shows a title and scrolling text in a panel that starts hidden. displayText fills the texts,
 * activates the panel and binds a fresh PopUpViewComp to ui_bgImage. The frame close button plays
 * that component's closing animation and then deactivates the panel, so displayText must run
 * before the first close.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 通用第三界面显示文本
/// </summary>
public class TextTipView : ComponentEx
{
    public Button ui_FrameClose;
	public Text ui_titleText;
    public ZUIScrollText ui_contentText;
    public Transform ui_bgImage;
    private PopUpViewComp comp;
    public TextTipView()
    { }

	public void DoStart(GameObject go)
	{
		this.AutoSetGoProperty(this, go);
		this.ui_FrameClose.onClick.AddListener(hidView);
        go.SetActive(false);
	}
    void hidView() {
        comp.onCloseCurScene(popUpViewClose);
    }
    void popUpViewClose() {
        this.gameObject.SetActive(false);
    }
    public void displayText(string title, string content)
    {
        this.ui_titleText.text = title;
        this.ui_contentText.SetText(content);
        this.gameObject.SetActive(true);
        // Each display makes a new PopUpViewComp, replacing the one used by the previous close.
        comp = new PopUpViewComp();
        comp.DoStart(ui_bgImage.gameObject);
    }
    public void displayText(int titleId, int contentId)
    {
        displayText(BeanFactory.getLanguageContent(titleId), BeanFactory.getLanguageContent(contentId));
    }

}
