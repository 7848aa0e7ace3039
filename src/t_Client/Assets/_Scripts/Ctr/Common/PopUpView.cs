/*
 * Drives a reusable modal popup with one of three button layouts, a title, and either a text body
 * or a borrowed Transform placed in the content area. Callers configure it through fluent setters
 * or the ShowSecondView/ShowThirdView helpers, which funnel into show(), and each property setter
 * writes straight into its bound UI element. DoStart attaches the object under the CommonCtr panel
 * and plays a scale-and-fade opening, and button listeners are attached only once that animation
 * finishes. OK, cancel and close run the stored handler, and then hide() reverses the animation
 * and hands this instance back to CommonCtr.hidePopUpView.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum PopupType
{
    SingleBtn, //确定按钮
    DoubleBtn, //按钮包含：确定和取消
    Custom     //无按钮,自定义组件
}

public class PopUpView : ComponentEx
{
    private string okBtnStr;
    private string cancelBtnStr;
    private string title;
    public PopupType mType;

    /// <summary>
    /// Stored callbacks. show() overwrites all three on every call, so any that are not passed
    /// become null.
    /// </summary>
    public UnityAction okHandle;
    public UnityAction cancelHandle;
    /// <summary>
    /// onViewBtn and onCloseBtn clear closeHandle after invoking it, so it runs at most once per
    /// assignment.
    /// </summary>
    public UnityAction closeHandle;
    public UnityEngine.UI.Button viewBtn; //全屏Button
    public Transform ui_bgImage; //整体内容

    public Text ui_titleText;
    public Image ui_anNiuBg;
    public Button ui_cancelButton; //取消
    public Button ui_okButton; //确定按钮
    public Button ui_closeButton; //关闭
    public Text ui_contentText;
    public Transform ui_contentView;
    public Button ui_FrameClose;

    public string OkBtnStr
    {
        get { return this.okBtnStr; }
        set
        {
            this.okBtnStr = value;
            // The label is the child named "Text" under the OK button. If that child has no Text
            // component, only the stored string changes.
            Text text = this.ui_okButton.transform.FindChild("Text").GetComponent<Text>();
            if (text != null)
            {
                text.text = value;
            }
        }
    }

    public string CancelBtnStr
    {
        get { return this.cancelBtnStr; }
        set
        {
            this.cancelBtnStr = value;
            // Same lookup as OkBtnStr, but on the cancel button.
            Text text = this.ui_cancelButton.transform.FindChild("Text").GetComponent<Text>();
            if (text != null)
            {
                text.text = value;
            }
        }
    }

    public string Title
    {
        get { return this.title; }
        set
        {
            // An empty title falls back to language entry 30011, the same entry that setOk and
            // show use as the default OK label.
            if(value.isNullOrEmpty()) {
                this.title = BeanFactory.getLanguageContent(30011);
            } else {
                this.title = value;
            }
            this.ui_titleText.text = title;
        }
    }

    public string Content
    {
        get { return this.content; }
        set
        {
            this.content = value;
            // Reactivates the text, because setContent hides it when a Transform body is used.
            this.ui_contentText.gameObject.SetActive(true);
            this.ui_contentText.text = value;
        }
    }

    public TextAnchor MTextAnchor
    {
        get { return this.mTextAnchor; }
        set {
            this.mTextAnchor = value;
            // The backing field starts as MiddleCenter but reaches the text component only when
            // this setter runs.
            this.ui_contentText.alignment = this.mTextAnchor;
        }
    }

    public Transform CustomView;
    public Transform customViewParent;

    public bool IsShowBtnBg
    {
        get { return this.isShowBtnBg; }
        set
        {
            this.isShowBtnBg= value;
            // Toggles only the Image component, so any children of the background stay visible.
            this.ui_anNiuBg.enabled = isShowBtnBg;
        }
    }
    public bool IsFullView
    {
        get { return this.isFullView; }
        set
        {
            this.isFullView = value;
            // Full view gives a bottom offset of 0, and otherwise 72 units are left below the
            // content. Only offsetMin.y changes and x is kept.
            var bottomSpace = isFullView ? 0 : 72;
            ui_contentView.GetComponent<RectTransform>().offsetMin = new Vector2(ui_contentView.GetComponent<RectTransform>().offsetMin.x, bottomSpace);
        }
    }

    public PopupType PopType
    {
        get { return this.popType; }
        set
        {
            this.popType = value;
            // The layout is reapplied on every assignment, even when the type is unchanged.
            switch (popType)
            {
                case PopupType.SingleBtn:
                    this.ui_okButton.gameObject.SetActive(true);
                    this.ui_cancelButton.gameObject.SetActive(false);
                    this.ui_okButton.transform.resetLocalPosition();
                    break;
                case PopupType.DoubleBtn:
                    this.ui_okButton.gameObject.SetActive(true);
                    this.ui_cancelButton.gameObject.SetActive(true);
                    // The two buttons sit symmetrically, with OK at x = 100 and cancel at x = -100
                    // in their parent's local space.
                    this.ui_okButton.transform.localPosition = new Vector3(100f, 0f, 0f);
                    this.ui_cancelButton.transform.localPosition = new Vector3(-100f, 0f, 0f);
                    break;
                case PopupType.Custom:
                    this.ui_okButton.gameObject.SetActive(false);
                    this.ui_cancelButton.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

    bool isShowBtnBg;
    bool isFullView;
    /// <summary>
    /// Backing fields for the properties above. content starts empty.
    /// </summary>
    string content = string.Empty;
    TextAnchor mTextAnchor = TextAnchor.MiddleCenter;
    PopupType popType;

    #region life
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        // viewBtn is taken from this component's own GameObject, replacing any earlier value.
        this.viewBtn = this.gameObject.getComponent<Button>();
        //挂在到parent节点
        if (SingletonEx<CommonCtr>.instance.view != null && SingletonEx<CommonCtr>.instance.view.RootObject != null)
        {
            // Zero offsets make the rect match its anchor box inside the panel. Scale and position
            // are reset so the new parent's transform does not distort it.
            RectTransform rect = go.GetComponent<RectTransform>();
            go.transform.SetParent(SingletonEx<CommonCtr>.instance.view.ui_Panel);
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        // The popup is activated even when no panel was found, in which case it opens under its
        // current parent.
        go.SetActive(true);

        // The opening starts from 80% scale and 0.2 alpha and reaches full size and full opacity
        // in 0.25 s.
        ui_bgImage.localScale = Vector3.one * 0.8f;
        ui_bgImage.GetComponent<CanvasGroup>().alpha = 0.2f;
        // Killing running tweens first cancels a pending hide() OnComplete, so reopening during a
        // close does not hand the view back to CommonCtr.
        ui_bgImage.DOKill();
        ui_bgImage.GetComponent<CanvasGroup>().gameObject.GetComponent<CanvasGroup>().DOKill();
        var tween = ui_bgImage.DOScale(1f, 0.25f);
        // SetAs copies the scale tween's settings onto the fade. Listeners are attached only in
        // OnComplete, so clicks during the 0.25 s opening do nothing.
        ui_bgImage.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).SetAs(tween).OnComplete(() =>
        {
            init();
        });
    }
    void init()
    {
        addListeners();
    }

    #endregion

    #region Event

    public void addListeners()
    {
        // Removing first stops repeated calls from registering each handler twice.
        removeListeners();

        this.viewBtn.onClick.AddListener(this.onViewBtn);
        this.ui_okButton.onClick.AddListener(this.onOkBtn);
        this.ui_cancelButton.onClick.AddListener(this.onCancelBtn);
        this.ui_closeButton.onClick.AddListener(this.onCloseBtn);
        // The close button and ui_FrameClose share onCloseBtn.
        this.ui_FrameClose.onClick.AddListener(this.onCloseBtn);
    }

    public void removeListeners()
    {
        this.viewBtn.onClick.RemoveListener(this.onViewBtn);
        this.ui_okButton.onClick.RemoveListener(this.onOkBtn);
        this.ui_cancelButton.onClick.RemoveListener(this.onCancelBtn);
        this.ui_closeButton.onClick.RemoveListener(this.onCloseBtn);
        this.ui_FrameClose.onClick.RemoveListener(this.onCloseBtn);
    }

    public void onViewBtn()
    {
        // The full-screen button only runs and clears closeHandle. Unlike onCloseBtn, it does not
        // hide the popup.
        if (this.closeHandle != null) {
            this.closeHandle();
            this.closeHandle = null;
        }
    }

    /// <summary>
    /// show() and reset() never touch these flags, so a hideOnOk(false) stays in effect for later
    /// uses of the same instance.
    /// </summary>
    private bool isHideOnOk = true;
    public PopUpView hideOnOk(bool isHide = true) {
        this.isHideOnOk = isHide;
        return this;
    }

    private bool isHideOnCancel = true;
    public PopUpView hideOnCancel(bool isHide = true) {
        this.isHideOnCancel = isHide;
        return this;
    }

    public void onOkBtn()
    {
        // okHandle is kept after it runs, so a popup left open by hideOnOk(false) can fire it
        // again.
        if (this.okHandle != null) {
            this.okHandle();
        }
        if (isHideOnOk) {
            this.hide();
        }
    }

    public void onCancelBtn()
    {
        if (this.cancelHandle != null) {
            this.cancelHandle();
        }
        if (isHideOnCancel) {
            this.hide();
        }
    }

    public void onCloseBtn()
    {
        // Close always hides, whatever the hideOnOk/hideOnCancel flags say.
        if (this.closeHandle != null) {
            this.closeHandle();
            this.closeHandle = null;
        }
        this.hide();
    }

    #endregion

    #region	接口调用
    //第二界面显示
    public PopUpView ShowSecondView<T>(string title, T content, PopupType type = PopupType.SingleBtn,
        string okStr = null, UnityAction okHandle = null, UnityAction closeHandle = null, bool isFullView = true)
    {
        setContent(content);
        return this.ShowSecondView(title, type, okStr, okHandle, closeHandle, isFullView);
    }
    //边框布局没有背景框布局
    PopUpView ShowSecondView(string title, PopupType type = PopupType.SingleBtn,
        string okStr = null, UnityAction okHandle = null, UnityAction closeHandle = null, bool isFullView = true)
    {
        // show() gets no cancel label or handler here, so in DoubleBtn mode the cancel button
        // shows the default label and does nothing but hide.
        this.IsShowBtnBg = false;
        return show(title, type, okStr, okHandle, null, null, closeHandle, isFullView);
    }

    //第三界面显示
    public PopUpView ShowThirdView<T>(string title, T content, PopupType type = PopupType.DoubleBtn,
                                      string okStr = null, UnityAction okHandle = null,
                                      string cancelStr = null, UnityAction cancelHandle = null,
                                      UnityAction closeHandle = null)
    {
        setContent(content);
        return ShowThirdView(title, type, okStr, okHandle, cancelStr, cancelHandle, closeHandle);
    }
    public PopUpView ShowThirdView(string title, PopupType type = PopupType.DoubleBtn,
                                 string okStr = null, UnityAction okHandle = null,
                                 string cancelStr = null, UnityAction cancelHandle = null,
                                 UnityAction closeHandle = null)
    {
        this.IsShowBtnBg = false;
        // isFullView is not passed, so show's default of false applies and the content keeps the
        // 72-unit bottom gap. ShowSecondView defaults to true instead.
        return show(title, type, okStr, okHandle, cancelStr, cancelHandle, closeHandle);
    }

    //设置PopUpView的Content,如果是string则会创建文本框显示,如果是Transform则会放入内容区域
    public PopUpView setContent<T>(T content)
    {
        this.IsShowBtnBg = false;
        // A value that is neither a string nor a Transform only hides the button background.
        if (content is string)
        {
            var strContent = content as string;
            // Setting Content reactivates the text first, and then any earlier custom view is
            // released.
            this.Content = strContent;
            resetCustomView();
        }
        else if (content is Transform)
        {
            Transform customView = content as Transform;
            this.ui_contentText.gameObject.SetActive(false);
            // addCustomView releases a previous custom view before moving this one into
            // ui_contentView.
            addCustomView(ref customView);
        }
        return this;
    }
    public PopUpView setTitle(EnumPopupTitleType titleType)
    {
        // Any other title type leaves titleId at 0, so language entry 0 is looked up.
        int titleId = 0;
        switch (titleType)
        {
            case EnumPopupTitleType.tip:
                titleId = 20001;
                break;
            case EnumPopupTitleType.sure:
                titleId = 10066;
                break;
            case EnumPopupTitleType.pay:
                titleId = 30022;
                break;
        }
        return setTitle(titleId);
    }
    public PopUpView setTitle(int languageId)
    {
        return setTitle(BeanFactory.getLanguageContent(languageId));
    }
    /// <summary>
    /// An empty string still ends up as the fallback title chosen by the Title setter.
    /// </summary>
    public PopUpView setTitle(string title)
    {
        this.Title = title;
        return this;
    }
    public PopUpView setTextAnchor(TextAnchor textAnchor)
    {
        this.MTextAnchor = textAnchor;
        return this;
    }

    /// <summary>
    /// Outside callers reach this through setType, which also sets both labels and both handlers.
    /// </summary>
    PopUpView setBtnType(PopupType type = PopupType.DoubleBtn)
    {
        this.PopType = type;
        return this;
    }

    public PopUpView setType(PopupType type = PopupType.DoubleBtn, string okStr = null,
                             UnityAction okHandle = null, string cancelStr = null, UnityAction cancelHandle = null)
    {
        // Called with no arguments, this resets both labels to their defaults and clears okHandle
        // and cancelHandle.
        return setBtnType(type).setOk(okStr, okHandle).setCancel(cancelStr, cancelHandle);
    }
    public PopUpView setOk(string okStr = null, UnityAction okHandle = null)
    {
        if (okStr != null) {
            this.OkBtnStr = okStr;
        } else {
            this.OkBtnStr = BeanFactory.getLanguageContent(30011);//确定

        }
        this.okHandle = okHandle;
        return this;
    }
    public PopUpView setCancel(string cancelStr = null, UnityAction cancelHandle = null)
    {
        if (cancelStr != null) {
            this.CancelBtnStr = cancelStr;
        } else {
            this.CancelBtnStr = BeanFactory.getLanguageContent(10060);//取消

        }
        this.cancelHandle = cancelHandle;
        return this;
    }
    public PopUpView setCloseHandle(UnityAction closeHandle = null)
    {
        this.closeHandle = closeHandle;
        return this;
    }

    public PopUpView setIsFullView(bool isFullView = false)
    {
        this.IsFullView = isFullView;
        return this;
    }

    /// <summary>
    /// Applies a complete configuration in one call, overwriting every label, handler and the
    /// full-view flag, so nothing from an earlier use carries over unless it is passed again. The
    /// body is not touched here, and the content-taking overloads set it first.
    /// </summary>
    PopUpView show(string title, PopupType type = PopupType.DoubleBtn,
         string okStr = null, UnityAction okHandle = null,
         string cancelStr = null, UnityAction cancelHandle = null,
         UnityAction closeHandle = null, bool isFullView = false)
    {
        this.Title = title;
        this.PopType = type;

        if (okStr != null) {
            this.OkBtnStr = okStr;
        } else {
            this.OkBtnStr = BeanFactory.getLanguageContent(30011);//确定
        }
        if (cancelStr != null) {
            this.CancelBtnStr = cancelStr;
        } else {
            this.CancelBtnStr = BeanFactory.getLanguageContent(10060);//取消
        }
        this.okHandle = okHandle;
        this.cancelHandle = cancelHandle;
        this.closeHandle = closeHandle;
        this.IsFullView = isFullView;

        return this;
    }
    public PopUpView setSize() {
        return this;
    }

    public void hide()
    {
        // Listeners are removed first so no button fires during the 0.25 s closing animation.
        removeListeners();

        // Killing the tweens also drops a pending opening OnComplete, so init() cannot re-add
        // listeners after hide.
        ui_bgImage.DOKill();
        ui_bgImage.GetComponent<CanvasGroup>().gameObject.GetComponent<CanvasGroup>().DOKill();
        var tween = ui_bgImage.GetComponent<CanvasGroup>().DOFade(0f, 0.25f);
        ui_bgImage.DOScale(0.8f, 0.25f).SetAs(tween).OnComplete(() =>
        {
            // CommonCtr receives this instance once the popup has shrunk to 80% and faded out.
            SingletonEx<CommonCtr>.instance.hidePopUpView(this);
        });

    }


    /// <summary>
    /// Moves a caller's Transform into the content area and remembers its old parent so
    /// resetCustomView can return it.
    /// </summary>
    public void addCustomView(ref Transform customView)
    {
        this.resetCustomView();
        this.customViewParent = customView.parent;
        this.CustomView = customView;
        this.CustomView.gameObject.SetActive(true);
        this.CustomView.SetParent(this.ui_contentView);
        this.CustomView.localPosition = Vector3.zero;
        this.CustomView.localScale = Vector3.one;
    }

    public void resetCustomView()
    {
        if (this.CustomView != null)
        {
            // 如果视图是从别的地方动态创建的,销毁.否则重置
            if (this.CustomView.name.Contains("(clone)"))
            {
                // DestroyImmediate removes the view at once, so a replacement added in the same
                // frame never sits beside it.
                GameObject.DestroyImmediate(this.CustomView.gameObject);
            }
            else
            {

                // A view that is not a clone goes back under its original parent, hidden. A view
                // with no parent has nowhere to go and is destroyed.
                if (this.customViewParent != null)
                {
                    this.CustomView.SetParent(this.customViewParent);
                    this.CustomView.gameObject.SetActive(false);
                }
                else
                {
                    GameObject.DestroyImmediate(this.CustomView.gameObject);
                }
            }
            // Cleared in every branch, so a second call does nothing.
            this.CustomView = null;
        }
    }

	public void reset() {
		// Destroy is deferred to the end of the frame, so resetCustomView below can still move a
		// borrowed view out before the popup and its children are destroyed.
		GameObject.Destroy(gameObject);
		resetCustomView();
		this.okHandle = null;
		this.cancelHandle = null;
		this.closeHandle = null;
	}

#endregion
}
