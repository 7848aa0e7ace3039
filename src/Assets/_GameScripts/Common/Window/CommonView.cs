/*
 * Runs the shared UI that other screens reach through CommonCtr: stacked popups, tip panels, a
 * countdown dialog, top notices, the guide layer and the UI cameras, plus the start-up splash that
 * leads to the CG. OnLoadCompleted registers the view and calls MyStart, which builds the helper
 * components, wires the buttons and either fades the splash itself or waits for splash events that
 * lead to the CG and then Scene_DLC. Modal popups are kept as a stack in popupList, with the
 * newest item last. Yes and No act on that top item unless a countdown is running, and the
 * countdown popup lives outside the stack and is refreshed by Update every frame. Gain notices
 * queue and play one after another, while plain notices replace each other at once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SingleGame.Model;
using SingleGame.Resource.ABMgr;
using SingleGame.Resource.Download;
using SingleGame.Resource.Group;
using UnityEngine;
using UnityEngine.UI;
using SingleGame.Model.UnionMark;
using Snake.UILib.Frame;

/// <summary>
/// MyStart and the show methods read the public ui_ fields. Component fields such as
/// skillDetailView and useGoldComponent are replaced with new instances in MyStart or
/// initComponents, so they hold nothing usable until loading completes.
/// </summary>
public class CommonView : UIView<CommonView>
{
    public Transform ui_popTipView;
    public Text ui_popTipText;
    public Image ui_popTipImage;
    public Button ui_closePopTipViewButton;

    public Transform ui_Panel;
    public Transform ui_secondPopView;
    public Transform ui_thirdPopView;
    public Transform ui_heroDetailView;

    public Transform ui_skillDetailView;
    public SkillDetailView skillDetailView;
    public Transform ui_sureHintView;
    public GiveUpTileView giveUpTileView;

    public Transform ui_CreatUnionMarkView;
    public CreateUnionMarkComponent createUnionMarkComponent;

    public Transform ui_UnionMarkDetailPanel;
    public UnionMarkDetailComponent unionMarkDetailComponent;

    public Transform ui_TextTipsView;
    public TextTipView TextTipViewComponent;

    public Transform ui_InputTextPanel;
    public CommonInputTextComp commonInputTextComp;

    public Transform ui_MapMarkModifyPanel;
    public ModifyMapMarkComp modifyMapMarkComp;

    public Transform ui_AwardTipsView;
    public AwardTipsComp awardTipsComp;

    public Button ui_touchView;
    public Transform ui_touchContentView;
    public UseGoldView useGoldComponent;
    public Transform ui_useGoldView;

    public Transform ui_single_mTipPanel;
    public Text ui_single_mLabTip;
    public Button ui_single_ButtonEnter;

    public Transform ui_multi_Confirmbox;
    public Button ui_multi_mLeftBtn;
    public Button ui_multi_mRightBtn;
    public Text ui_multi_mLeftBtnLabel;
    public Text ui_multi_mRightBtnLabel;
    public Text ui_multi_mTipLabel;
    public Transform ui_EventSystem;

    public Transform ui_single_mTipPanelLabel;
    public Text ui_single_TipLabel;

    public Camera ui_Camera_MainUI;
    public Camera ui_Camera_TipUI;
    public Camera ui_Camera_3D;

    public Transform ui_loadingGroup;
    public Transform ui_loadingImage;
    
    public LoadingCircle mLoadingCircle;

    public Transform ui_Common_PreCGSplash;
    public Transform ui_PreCGSplashWindow;

    public Transform ui_DefaultPopupView;
    public Transform ui_DefaultPopup;
    public Transform ui_starspacebg;
    public Transform ui_imagetemplate;
    public Image ui_ImageContent;
    public Button ui_ImageBtnQueDingCenter;
    public Text ui_TextQueDingCenter;
    public Button ui_ImageBtnQuxiao;
    public Text ui_TextQuxiao;
    public Button ui_ImageBtnQueDingLeft;
    public Text ui_TextQueDingLeft;
    public Transform ui_ImageClose;
    public Button ui_ButtonFrameClose;
    public Text ui_TextTitle;
    public Text ui_TextContent;

    public Transform ui_RollNotifier;
    public RollNotifierComp rollNoyifierComp;
    
    /// <summary>
    /// mOnClicked fires once from TipPanelHandle. mOnLeftClick and mOnRightClick belong to the
    /// two-button confirm box and are cleared by ResetConfirmBox.
    /// </summary>
    OnNotifyEvent mOnClicked;
    OnNotifyEvent mOnLeftClick;
    OnNotifyEvent mOnRightClick;
    
    /// <summary>
    /// Labels that ResetConfirmBox puts back on the confirm box before a new message is shown.
    /// </summary>
    string mDefaultLeftBtnText = "确定";
    string mDefaultRightBtnText = "取消";


    /// <summary>
    /// Splash fade state: wait mHoldTime seconds, then fade mCanvasGroup to alpha 0.1 over
    /// mDuration seconds. Both times are zeroed when the splash is skipped.
    /// </summary>
    protected Tweener mTweener;
    protected CanvasGroup mCanvasGroup;
    protected float mDuration = 0.5f;
    protected float mHoldTime = 1f;


    /// <summary>
    /// AutoSetGoProperty runs before MyStart, which dereferences the ui_ fields. loadMain is reset
    /// to false, so displayGuide keeps guide children hidden until it turns true.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<CommonCtr>.instance.view = this;
        SingletonEx<CommonCtr>.instance.loadMain = false;
        RootObject.SetActive(true);
        ui_GuideGmPanel.gameObject.SetActive(false);
        MyStart();
    }


    /// <summary>
    /// Builds the wrappers for the give-up hint, award tips and map-mark panels, each bound to its
    /// ui_ object by DoStart. MyStart calls this before wiring anything else.
    /// </summary>
    private void initComponents()
    {
        giveUpTileView = new GiveUpTileView();
        giveUpTileView.DoStart(ui_sureHintView.gameObject);

        awardTipsComp = new AwardTipsComp();
        awardTipsComp.DoStart(ui_AwardTipsView.gameObject);

        modifyMapMarkComp = new ModifyMapMarkComp();
        modifyMapMarkComp.DoStart(ui_MapMarkModifyPanel.gameObject);
    }

    void MyStart()
    {
        initComponents();
        // The guide close button is shown only when OpenGuide is 1.
        ui_ConfirmBtn.gameObject.SetActive(AppConfigList.Current.OpenGuide == 1);
        SingletonBehaviour<Main>.Singleton.CurrentState = Main.EnumGameState.PlayCG;
        // The centre and left confirm buttons share OnYesCallBack, so single- and double-button
        // popups both send Yes to the top popup's callbackYes.
        ui_ImageBtnQueDingCenter.onClick.AddListener(OnYesCallBack);
        ui_ImageBtnQueDingLeft.onClick.AddListener(OnYesCallBack);
        ui_ImageBtnQuxiao.onClick.AddListener(OnNoCallBack);
        // The corner close button drops the whole popup stack. The frame button goes through
        // OnClickGapZoneToClose, which does nothing while the guide layer shows.
        ui_ImageClose.gameObject.getComponent<Button>().onClick.AddListener(HideAllPopups);
        ui_ButtonFrameClose.onClick.AddListener(OnClickGapZoneToClose);
        ui_ConfirmBtn.onClick.AddListener(OnCloseGuide);
        // Resets the default popup's image to unit scale, a 10 by 10 size and the anchor origin,
        // so later layout starts from a known state.
        ui_DefaultPopup.gameObject.getComponent<Image>().transform.localScale = Vector3.one;
        ui_DefaultPopup.gameObject.getComponent<Image>().rectTransform.sizeDelta = Vector3.one * 10f;
        ui_DefaultPopup.gameObject.getComponent<Image>().rectTransform.anchoredPosition = Vector3.zero;
        // Every panel starts hidden and appears only through its show method.
        ui_heroDetailView.gameObject.SetActive(false);
        ui_secondPopView.gameObject.SetActive(false);  //点击英雄的弹窗
        ui_skillDetailView.gameObject.SetActive(false);
        ui_popTipView.gameObject.SetActive(false);
        ui_single_mTipPanel.gameObject.SetActive(false);
        ui_multi_Confirmbox.gameObject.SetActive(false);
        ui_single_mTipPanelLabel.gameObject.SetActive(false);
        ui_touchView.gameObject.SetActive(false);

        // All three dismiss controls run TipPanelHandle, which hides every tip panel and fires
        // mOnClicked once.
        ui_closePopTipViewButton.onClick.AddListener(TipPanelHandle);
        ui_touchView.onClick.AddListener(TipPanelHandle);
        ui_single_ButtonEnter.onClick.AddListener(TipPanelHandle);

        useGoldComponent = new UseGoldView();
        useGoldComponent.DoStart(ui_useGoldView.gameObject);
        
        skillDetailView = new SkillDetailView();
        skillDetailView.DoStart(ui_skillDetailView.gameObject);

        commonInputTextComp = new CommonInputTextComp();
        commonInputTextComp.DoStart(ui_InputTextPanel.gameObject);

        rollNoyifierComp = new RollNotifierComp();
        rollNoyifierComp.DoStart(ui_RollNotifier.gameObject);

        ui_CreatUnionMarkView.gameObject.SetActive(false);
        createUnionMarkComponent = new CreateUnionMarkComponent();
        createUnionMarkComponent.DoStart(ui_CreatUnionMarkView.gameObject);

        unionMarkDetailComponent = new UnionMarkDetailComponent();
        unionMarkDetailComponent.DoStart(ui_UnionMarkDetailPanel.gameObject);
        TextTipViewComponent = new TextTipView();
        TextTipViewComponent.DoStart(ui_TextTipsView.gameObject);


        // The loading circle is optional; without ui_loadingGroup, mLoadingCircle stays null.
        if (null != ui_loadingGroup)
        {
            mLoadingCircle = new LoadingCircle(ui_loadingGroup.gameObject, ui_loadingImage);
        }
        
        // With no network, the tip is not shown here but queued through FramefuncManager, and the
        // lambda returns true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.LogError("NotReachable....................dev");
            FramefuncManager.Add(new FrameFunc(() =>
            {
                SingletonEx<CommonCtr>.instance.ShowTip("当前网络不可用，请检查网络设置。");
                return true;
            }));
        }
        Debug.LogWarning("--GameIntroState enter---");
        // Splash windows report completion on event 5000015, with the window name as data;
        // onSplashFinish picks the next step from that name.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(5000015, onSplashFinish);

        // The fade targets the CanvasGroup on the splash window, while the outer splash object is
        // turned off right away.
        mCanvasGroup = ui_PreCGSplashWindow.GetComponent<CanvasGroup>();
        ui_Common_PreCGSplash.gameObject.SetActive(false);
        // When sdk_type is 1 and the SDK is ready, the splash window fades itself. Otherwise both
        // times are zeroed, so fadeOut finishes at once and moves straight on to the secondary
        // common scene.
        if (AppConfigList.Current.sdk_type == 1)
        {
            if (SingletonTemplate<QuickSDKMgr>.Singleton.IsSdkInited)
            {
                PreCGSplashWindow.Singleton.startFadeOut();
            }
            else
            {
                mDuration = 0f;
                mHoldTime = 0f;
                fadeOut();
            }
        }
        else
        {
            mDuration = 0f;
            mHoldTime = 0f;
            fadeOut();
        }
    }

    /// <summary>
    /// Waits mHoldTime seconds, then onDelayCMP starts the fade. With both times at zero, the whole
    /// sequence ends almost at once.
    /// </summary>
    protected void fadeOut()
    {
        CoroutineManager.Singleton.delayedCall(mHoldTime, onDelayCMP);
    }

    private void onDelayCMP()
    {
        mTweener = mCanvasGroup.DOFade(0.1f, mDuration);
        mTweener.OnComplete(onFadeCmp);
    }

    /// <summary>
    /// Kills the tween without completing it if it is still active, then drops the tween and group
    /// references. It hides the splash and adds Scene_Common_Sec through AddSceneNoDestory_sec.
    /// </summary>
    protected void onFadeCmp()
    {
        if (mTweener != null && mTweener.IsActive())
        {
            mTweener.Kill(false);
        }
        mTweener = null;
        mCanvasGroup = null;
        ui_Common_PreCGSplash.gameObject.SetActive(false);
        Singleton<SceneManagerEx>.instance.AddSceneNoDestory_sec(StrFixedScene.Scene_Common_Sec, typeof(SceneNormal));
    }


    public void OpenStarSpacebg(bool isopen)
    {
        ui_starspacebg.gameObject.SetActive(isopen);
    }

    private void onSDKInitCMP(BaseEvent evt)
    {
        Debug.LogWarning("---GameIntroState onSDKInitCMP-----");
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101214, onSDKInitCMP);
        PreCGSplashWindow.Singleton.startFadeOut();
    }

    /// <summary>
    /// Chooses between the DLC scene and the CG. On iOS only SplashType.Need, and on Android only
    /// SplashType.QuickSDK, goes straight to Scene_DLC. Any other type, and every other platform,
    /// plays the CG first. Example: Android with SplashType.Need gives isup false, so playeCG runs.
    /// </summary>
    private void doIt()
    {
        bool isup = false;
        SplashType type = SingletonTemplate<QuickSDKMgr>.Singleton.isNeedSplash();
        Debug.LogWarning("SplashType类型为：" + type);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (type == SplashType.Need)
            {
                isup = true;
            }
            else
            {
                isup = false;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (type == SplashType.QuickSDK)
            {
                isup = true;
            }
            else
            {
                isup = false;
            }
        }
        Debug.LogWarning("IsNeedSplash : " + isup);
        if (isup)
        {
            Singleton<SceneManagerEx>.instance.CreateScene(StrFixedScene.Scene_DLC, typeof(SceneNormal));
        }
        else
        {
            playeCG();
        }
    }


    /// <summary>
    /// Handles event 5000015. After PreCGSplashWindow, doIt chooses the route; after SplashWindow,
    /// the CG plays; any other name is ignored.
    /// </summary>
    private void onSplashFinish(BaseEvent evt)
    {
        if (evt.Data.ToString() == "PreCGSplashWindow")
        {
            doIt();
        }
        else if (evt.Data.ToString() == "SplashWindow")
        {
            playeCG();
        }
    }

    public void isPlayCG()
    {
        playeCG();
    }

    /// <summary>
    /// Starts the CG with changeToUpdate as its completion callback.
    /// </summary>
    private void playeCG()
    {
        Debug.LogWarning("---GameIntroState playeCG-----");

        SingletonTemplate<StartCGContrl>.Singleton.BeginCG(changeToUpdate);
    }

    /// <summary>
    /// Runs when the CG ends: sets the state back to PlayCG and creates Scene_DLC.
    /// </summary>
    private void changeToUpdate()
    {
        Debug.LogWarning("---CreateScene Scene_DLC-----");
        SingletonBehaviour<Main>.Singleton.CurrentState = Main.EnumGameState.PlayCG;
        Singleton<SceneManagerEx>.instance.CreateScene(StrFixedScene.Scene_DLC, typeof(SceneNormal));
    }
    #region 界面以及弹出消息
    private bool showClose = false;

    /// <summary>
    /// The setter shows or hides the corner close object and records the flag. HideCurrentPopup and
    /// HideTimeCountPopup turn it back on.
    /// </summary>
    public bool ShowCloseBtn
    {
        get { return showClose; }
        set
        {
            ui_ImageClose.gameObject.SetActive(value);
            showClose = value;
        }
    }

    /// <summary>
    /// Single-button popup: pushed onto popupList and shown at once, and the previous top is put
    /// back through ShowPopup.
    /// </summary>
    public void ShowNoticePopup(string title, string content, PopupCallBack callback = null)
    {
        var popup = new PopupItem(title, content, PopupType.SingleBtn);
        popup.callbackYes = callback;
        popupList.Add(popup);
        ShowPopup(popup);
    }

    /// <summary>
    /// Both language ids are resolved before delegating, so the stacked popup holds the final
    /// strings.
    /// </summary>
    public void ShowNoticePopup(int titleId, int contentId, PopupCallBack callback = null)
    {
        var title = BeanFactory.getLanguageContent(titleId);
        var content = BeanFactory.getLanguageContent(contentId);
        ShowNoticePopup(title, content, callback);
    }

    /// <summary>
    /// Variant with a custom Graphic; ShowPopup hides the title and content texts whenever View is
    /// set.
    /// </summary>
    public void ShowNoticePopup(Graphic view, PopupCallBack callback = null)
    {
        var popup = new PopupItem(PopupType.SingleBtn);
        popup.View = view;
        popup.callbackYes = callback;
        popupList.Add(popup);
        ShowPopup(popup);
    }

    /// <summary>
    /// Yes calls openStore with 2, whereas the diamond and VIP prompts pass 0; No only closes the
    /// popup.
    /// </summary>
    public void ShowGoldNotEnough()
    {
        ShowConfirmPopup(StrFixedLanguage.lang_4001, StrFixedLanguage.lang_4004, onBuyCoinConfirm, null);
    }

    private void onBuyCoinConfirm()
    {
        GameStoreCaller.openStore(null, 2);
    }

    public void ShowDiamondNotEnough()
    {
        ShowConfirmPopup(StrFixedLanguage.lang_4001, StrFixedLanguage.lang_4131, onDiamond, null);
    }

    private void onDiamond()
    {
        GameStoreCaller.openStore(null, 0);
    }

    public void ShowVIPNotEnough()
    {
        ShowConfirmPopup(StrFixedLanguage.lang_4001, StrFixedLanguage.lang_4960, onGetVIP);
    }

    private void onGetVIP()
    {
        GameStoreCaller.openStore(null, 0);
    }

    /// <summary>
    /// Builds a double-button VIP popup, then overrides its labels. The left button takes the
    /// lang_4908 text only when that lookup is not empty, and the cancel button takes lang_4066.
    /// Hiding the popup later restores the defaults through SetBtnStrDefault.
    /// </summary>
    public void ShowVipTip(int languageId)
    {
        ShowConfirmPopup(StrFixedLanguage.lang_4001, BeanFactory.getLanguageContent(languageId), onVip);
        ui_ImageBtnQueDingLeft.gameObject.SetActive(true);
        ui_ImageBtnQuxiao.gameObject.SetActive(true);
        var textAsset = ui_TextQueDingLeft;
        if (textAsset != null && !string.IsNullOrEmpty(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4908))))
        {
            textAsset.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4908));
        }

        textAsset = ui_TextQuxiao;
        if (textAsset != null && !string.IsNullOrEmpty(StrFixedLanguage.lang_4066))
        {
            textAsset.text = StrFixedLanguage.lang_4066;
        }
    }

    private void onVip()
    {
        GameStoreCaller.openStore(null, 0);
    }

    /// <summary>
    /// Double-button popup; a null onNo means Cancel just closes it.
    /// </summary>
    public void ShowConfirmPopup(string title, string content, PopupCallBack onYes = null, PopupCallBack onNo = null)
    {
        var popup = new PopupItem(title, content, PopupType.DoubleBtn);
        popup.callbackNo = onNo;
        popup.callbackYes = onYes;
        popupList.Add(popup);
        ShowPopup(popup);
    }

    public void ShowConfirmPopup(int titleId, int contentId, PopupCallBack onYes = null, PopupCallBack onNo = null)
    {
        var title = BeanFactory.getLanguageContent(titleId);
        var content = BeanFactory.getLanguageContent(contentId);
        ShowConfirmPopup(title, content, onYes, onNo);
    }

    public void ShowConfirmPopup(Graphic view, PopupCallBack onYes = null, PopupCallBack onNo = null)
    {
        var popup = new PopupItem(PopupType.DoubleBtn);
        popup.View = view;
        popup.callbackNo = onNo;
        popup.callbackYes = onYes;
        popupList.Add(popup);
        ShowPopup(popup);
    }

    /// <summary>
    /// Custom popups hide the content image and all three buttons, leaving only the corner close
    /// and the frame button from this view.
    /// </summary>
    public void ShowCustomPopup(Graphic view)
    {
        var popup = new PopupItem(PopupType.Custom);
        popup.View = view;
        popupList.Add(popup);
        ShowPopup(popup);
    }

    /// <summary>
    /// Relabels only the top popup, the last list item. It stores both strings on it and writes
    /// them to the labels its type shows; Custom popups just store them. Call it right after a show
    /// method, because hiding a popup resets the labels through SetBtnStrDefault.
    /// </summary>
    public void SetBtnString(string strYes, string strNo)
    {
        var index = popupList.Count;
        if (index > 0)
        {
            var popup = popupList[index - 1];
            popup.StrBtnNo = strNo;
            popup.StrBtnYes = strYes;
            if (popup.mType == PopupType.SingleBtn)
            {
                ui_TextQueDingCenter.text = strYes;
            }
            else if (popup.mType == PopupType.DoubleBtn)
            {
                ui_TextQueDingLeft.text = strYes;
                ui_TextQuxiao.text = strNo;
            }
        }
    }

    /// <summary>
    /// Reactivates all three buttons and writes the default labels: lang_4066 on both confirm
    /// buttons and lang_4067 on cancel. Any empty constant is skipped.
    /// </summary>
    public void SetBtnStrDefault()
    {
        ui_ImageBtnQueDingCenter.gameObject.SetActive(true);
        ui_ImageBtnQueDingLeft.gameObject.SetActive(true);
        ui_ImageBtnQuxiao.gameObject.SetActive(true);
        var textASset = ui_TextQueDingCenter;
        if (textASset != null && !string.IsNullOrEmpty(StrFixedLanguage.lang_4066))
        {
            textASset.text = StrFixedLanguage.lang_4066;
        }

        textASset = ui_TextQueDingLeft;
        if (textASset != null && !string.IsNullOrEmpty(StrFixedLanguage.lang_4066))
        {
            textASset.text = StrFixedLanguage.lang_4066;
        }

        textASset = ui_TextQuxiao;
        if (textASset != null && !string.IsNullOrEmpty(StrFixedLanguage.lang_4067))
        {
            textASset.text = StrFixedLanguage.lang_4067;
        }
    }

    /// <summary>
    /// yes controls the click sound of both confirm buttons, no that of cancel, and close that of
    /// the corner close. A button without the sound component is skipped. Hiding a popup turns
    /// every sound back on.
    /// </summary>
    public void ToggleSound(bool yes, bool no, bool close)
    {
        var zuiButtonSound = ui_ImageBtnQueDingCenter.GetComponent<ZUIButtonSound>();
        if (zuiButtonSound != null)
        {
            zuiButtonSound.enabled = yes;
        }

        zuiButtonSound = ui_ImageBtnQueDingLeft.GetComponent<ZUIButtonSound>();
        if (zuiButtonSound != null)
        {
            zuiButtonSound.enabled = yes;
        }

        zuiButtonSound = ui_ImageBtnQuxiao.GetComponent<ZUIButtonSound>();
        if (zuiButtonSound != null)
        {
            zuiButtonSound.enabled = no;
        }

        zuiButtonSound = ui_ImageClose.gameObject.GetComponent<ZUIButtonSound>();
        if (zuiButtonSound != null)
        {
            zuiButtonSound.enabled = close;
        }
    }

    /// <summary>
    /// The popup currently on screen; popupList is the stack, with the newest item last.
    /// </summary>
    private PopupItem currentPopup = null;

    private List<PopupItem> popupList = new List<PopupItem>();

    /// <summary>
    /// Puts the previous popup back and moves the default popup to the last sibling so it draws on
    /// top. If the Guide layer has a window, it moves the popup into that layer at sibling index 1
    /// and hides the Loading panel. It then toggles the content image, buttons and texts by type.
    /// Example: a DoubleBtn popup with no View shows the left and cancel buttons plus the title and
    /// content text.
    /// </summary>
    internal void ShowPopup(PopupItem popup)
    {
        if (currentPopup != null)
        {
            currentPopup.PutBack();
        }

        currentPopup = popup;
        this.ui_DefaultPopup.gameObject.SetActive(true);
        this.ui_DefaultPopup.gameObject.getComponent<Image>().transform.SetSiblingIndex(this.ui_DefaultPopup.gameObject.getComponent<Image>().transform.parent.childCount - 1);
        if (!SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Guide))
        {
            this.ui_DefaultPopup.gameObject.SetActive(true);
        }
        else
        {
            SingletonTemplate<WindowManager>.Singleton.addToLayer(this.ui_DefaultPopup.gameObject, UILayer.Guide);
            this.ui_DefaultPopup.SetAsFirstSibling();
            this.ui_DefaultPopup.SetSiblingIndex(1);
            SingletonTemplate<WindowManager>.Singleton.getPanel(UILayer.Loading).gameObject.SetActive(false);
        }

        currentPopup.Show();
        this.ui_ImageContent.gameObject.SetActive(currentPopup.mType != PopupType.Custom);
        this.ui_ImageBtnQueDingCenter.gameObject.SetActive(currentPopup.mType == PopupType.SingleBtn);

        this.ui_ImageBtnQueDingLeft.gameObject.SetActive(currentPopup.mType == PopupType.DoubleBtn);
        this.ui_ImageBtnQuxiao.gameObject.SetActive(currentPopup.mType == PopupType.DoubleBtn);
        this.ui_TextTitle.gameObject.SetActive(popup.View == null);
        this.ui_TextContent.gameObject.SetActive(popup.View == null);
        if (popup.View == null)
        {
            ui_TextTitle.text = currentPopup.Title;
            ui_TextContent.text = currentPopup.Content;
        }
    }

    /// <summary>
    /// True while any stacked popup remains; the countdown popup is not counted.
    /// </summary>
    public bool IsShowing()
    {
        return popupList.Count > 0;
    }

    /// <summary>
    /// Hides and removes currentPopup, then restores sounds, labels and the close button. It then
    /// brings the new last item forward, or, with an empty stack, closes the popup frame through
    /// HideAllPopups.
    /// </summary>
    public void HideCurrentPopup()
    {
        if (currentPopup != null)
        {
            currentPopup.Hide();
            popupList.Remove(currentPopup);
            ToggleSound(true, true, true);
            SetBtnStrDefault();
            ShowCloseBtn = true;

            var index = popupList.Count;
            if (index > 0)
            {
                popupList[index - 1].BringFront();
            }
            else
            {
                HideAllPopups();
            }
        }
    }

    /// <summary>
    /// Hides every stacked popup, restores the default labels, empties the stack and turns the
    /// frame off.
    /// </summary>
    public void HideAllPopups()
    {
        foreach (var popupItem in popupList)
        {
            popupItem.Hide();
        }

        SetBtnStrDefault();
        currentPopup = null;
        popupList.Clear();
        this.ui_DefaultPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same clean-up as HideAllPopups, but skipped while any child of the Guide layer is active, so
    /// the tap does nothing during a guide step.
    /// </summary>
    public void OnClickGapZoneToClose()
    {
        if (ToolsEx.HasActiveChild(SingletonTemplate<WindowManager>.Singleton.getPanel(UILayer.Guide)))
        {
            return;
        }

        foreach (var popupItem in popupList)
        {
            popupItem.Hide();
        }

        SetBtnStrDefault();
        currentPopup = null;
        popupList.Clear();
        this.ui_DefaultPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the GM guide panel and deletes guide children. Because of i--, i++, i stays 0, so each
    /// pass destroys the first child until one is left. Example: with 3 children, two are destroyed
    /// and the last survives. It then sends the GM request and logs out.
    /// </summary>
    private void OnCloseGuide()
    {
        ui_GuideGmPanel.gameObject.SetActive(false);
        if (this.ui_GuideView.childCount > 1)
        {
            for (var i = 0; i < this.ui_GuideView.childCount - 1; i--, i++)
            {
                UnityEngine.Object.DestroyImmediate(this.ui_GuideView.GetChild(i).gameObject);
            }
        }

        SingletonTemplate<GMService>.Singleton.reqGm("gbxs");
        SingletonTemplate<ConnectManager>.Singleton.logout();
    }

    /// <summary>
    /// During a countdown, Yes belongs to the countdown popup and the stack is left alone. In both
    /// paths the callback is read before hiding, since hiding removes the item, and called
    /// afterwards, so a popup the callback opens is not closed at once.
    /// </summary>
    private void OnYesCallBack()
    {
        if (timeCount)
        {
            var callback = timeCountPopUp.callbackYes;
            if (AutoHideOnButtonClicked)
            {
                HideTimeCountPopup();
            }

            if (callback != null)
            {
                callback();
            }

            timeCount = false;
            return;
        }

        var index = popupList.Count;
        if (index > 0)
        {
            var callback = popupList[index - 1].callbackYes;
            if (AutoHideOnButtonClicked)
            {
                HideCurrentPopup();
            }

            if (callback != null)
            {
                callback();
            }
        }

        // Event 5000017 with a composed string payload. It is sent after every Yes outside a
        // countdown, even when the stack is empty.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000017, 45 + "+46+" + 197);
    }

    /// <summary>
    /// Same read, hide, then call order as OnYesCallBack, using callbackNo. There is no countdown
    /// branch, because the countdown popup is single-button and its cancel button is hidden.
    /// </summary>
    private void OnNoCallBack()
    {
        var index = popupList.Count;
        if (index > 0)
        {
            var callback = popupList[index - 1].callbackNo;
            if (AutoHideOnButtonClicked)
            {
                HideCurrentPopup();
            }

            if (callback != null)
            {
                callback();
            }
        }
    }

    #endregion

    #region CountDown PopUP

    /// <summary>
    /// timeCount marks an active countdown. When AutoHideOnButtonClicked is false, popups stay open
    /// after Yes or No, so the callback must close them.
    /// </summary>
    private bool timeCount;
    public bool AutoHideOnButtonClicked = true;

    /// <summary>
    /// A single reusable countdown popup kept outside popupList. Only endTime drives the number
    /// shown each frame.
    /// </summary>
    private PopupItem timeCountPopUp;
    private long begingTime;
    private long endTime;
    private long curTime;

    /// <summary>
    /// contentFormat needs a {0} slot. The first text formats BeginTime itself, but from the next
    /// frame timecount replaces it with the seconds left until EndTime, which is compared against
    /// currentMilliseconds.
    /// </summary>
    public void ShowTimeCountPopup(string title, string contentFormat, long BeginTime, long EndTime, PopupCallBack onYes = null)
    {
        timeCount = true;
        begingTime = BeginTime;
        endTime = EndTime;
        curTime = BeginTime;
        format = contentFormat;
        if (timeCountPopUp == null)
        {
            var content = string.Format(contentFormat, BeginTime);
            timeCountPopUp = new PopupItem(title, content, PopupType.SingleBtn);
            timeCountPopUp.callbackYes = onYes;
        }
        else
        {
            timeCountPopUp.Title = title;
            timeCountPopUp.Content = string.Format(contentFormat, BeginTime);
            timeCountPopUp.callbackYes = onYes;
        }

        ShowTimeCountPopup();
    }

    /// <summary>
    /// Shows the frame at the last sibling and applies the same type-based toggles as ShowPopup,
    /// without touching currentPopup or the stack.
    /// </summary>
    internal void ShowTimeCountPopup()
    {
        ui_DefaultPopup.gameObject.SetActive(true);
        ui_DefaultPopup.SetSiblingIndex(ui_DefaultPopup.parent.childCount - 1);
        timeCountPopUp.Show();
        this.ui_ImageContent.gameObject.SetActive(timeCountPopUp.mType != PopupType.Custom);
        this.ui_ImageBtnQueDingCenter.gameObject.SetActive(timeCountPopUp.mType == PopupType.SingleBtn);

        this.ui_ImageBtnQueDingLeft.gameObject.SetActive(timeCountPopUp.mType == PopupType.DoubleBtn);
        this.ui_ImageBtnQuxiao.gameObject.SetActive(timeCountPopUp.mType == PopupType.DoubleBtn);
        this.ui_TextTitle.gameObject.SetActive(timeCountPopUp.View == null);
        this.ui_TextContent.gameObject.SetActive(timeCountPopUp.View == null);
        if (timeCountPopUp.View == null)
        {
            ui_TextTitle.text = timeCountPopUp.Title;
            ui_TextContent.text = timeCountPopUp.Content;
        }
    }

    /// <summary>
    /// Acts only while a countdown is on: closes its popup, restores buttons, sounds and the close
    /// button, then clears the stack as well through HideAllPopups.
    /// </summary>
    public void HideTimeCountPopup()
    {
        if (timeCount && timeCountPopUp != null)
        {
            timeCountPopUp.Hide();
            ToggleSound(true, true, true);
            SetBtnStrDefault();
            ShowCloseBtn = true;
            HideAllPopups();
        }
    }

    /// <summary>
    /// Seconds left = (endTime - now) / 1000, truncated by integer division and clamped at 0.
    /// Example: 4,500 ms left shows 4. Past the end it keeps showing 0 while timeCount stays true.
    /// </summary>
    private void timecount()
    {
        if (timeCount)
        {
            var time = (int) ((endTime - TimeUtils.currentMilliseconds()) / 1000);
            timeCountPopUp.Content = string.Format(format, Mathf.Max(time, 0));
            ShowTimeCountPopup();
        }
    }

    /// <summary>
    /// Drives the countdown text, redrawing the popup every frame while timeCount is set.
    /// </summary>
    private void Update()
    {
        timecount();
    }

    private string format = string.Empty;

    #endregion

    #region HeadLine Gain

    /// <summary>
    /// One entry of the gain queue. The defaults are 3 seconds, the lang_20658 text and a shown
    /// background.
    /// </summary>
    private class NotifyData
    {
        public float time = 3f;
        public string content = StrFixedLanguage.lang_20658;
        public bool showBG = true;

        public NotifyData()
        {
        }

        public NotifyData(float mTime, string mContent, bool mShowBG)
        {
            time = mTime;
            content = mContent;
            showBG = mShowBG;
        }
    }

    /// <summary>
    /// FIFO of gain notices. isGainShowing is true while the queue chain runs, so new entries just
    /// wait their turn.
    /// </summary>
    private List<NotifyData> notifyGainList = new List<NotifyData>();
    public float NotifySpace = 0.3f;
    public Color defaultColor = Color.red;
    private bool isGainShowing = false;
    private NotifyData normalNotifyData = new NotifyData();

    /// <summary>
    /// Builds a hex colour from the 0 to 1 channels: red (1,0,0) gives ff0000, and a channel of 0.5
    /// gives 7f because the cast truncates 127.5. A count above 1 adds a suffix, so num 3 ends with
    /// x3. The queue starts only if it is idle.
    /// </summary>
    public void AddGainNotify(string gainName, Color color, int num = 1, float time = 2f, bool showBG = true)
    {
        var tempColor = string.Empty;
        tempColor += ((int) (color.r * 255)).ToString("x2");
        tempColor += ((int) (color.g * 255)).ToString("x2");
        tempColor += ((int) (color.b * 255)).ToString("x2");
        var txt = StrFixedLanguage.lang_20657 + "[<color=#" + tempColor + "> " + gainName + "</color>]";

        if (num > 1)
        {
            txt += "x" + num;
        }

        notifyGainList.Add(new NotifyData(time, txt, showBG));
        if (!isGainShowing)
        {
            ShowTopGainNotice();
        }
    }

    public void AddNotify(int languageId, float time = 2f, bool showBG = true)
    {
        AddNotify(BeanFactory.getLanguageContent(languageId), defaultColor, time, showBG);
    }

    public void AddNotify(string content, float time = 2.0f, bool showBG = true)
    {
        AddNotify(content, defaultColor, time, showBG);
    }

    public void AddNotify(int languageId, Color color, float time = 2f, bool showBG = true)
    {
        AddNotify(BeanFactory.getLanguageContent(languageId), color, time, showBG);
    }

    /// <summary>
    /// Plain notices do not queue. Each call overwrites the text and restarts the hide timer,
    /// stopping the old one so it cannot hide the new text early. Sizes follow the text: a
    /// preferredWidth of 200 gives a 300-wide text box and a 500-wide background, at y -120.
    /// </summary>
    public void AddNotify(string content, Color color, float time = 2.0f, bool showBG = true)
    {
        ui_ImageNotify.enabled = showBG;
        ui_TextNotify.enabled = true;
        ui_TextNotify.text = content;
        ui_ImageNotify.rectTransform.anchoredPosition = new Vector2(0, -120);
        ui_TextNotify.rectTransform.sizeDelta = new Vector2(ui_TextNotify.preferredWidth + 100, ui_TextNotify.rectTransform.sizeDelta.y);
        ui_ImageNotify.rectTransform.sizeDelta = new Vector2(ui_TextNotify.preferredWidth + 300, ui_TextNotify.rectTransform.sizeDelta.y);

        CoroutineManager.Singleton.stopCoroutine(notifyId);
        notifyId = CoroutineManager.Singleton.delayedCall(time, OnNormalNotifyEnd);
    }

    private void OnNormalNotifyEnd()
    {
        ui_ImageNotify.enabled = false;
        ui_TextNotify.enabled = false;
    }

    /// <summary>
    /// Stops the hide timer only, so the current notice stays on screen.
    /// </summary>
    public void CancelCurrentNofity()
    {
        CoroutineManager.Singleton.stopCoroutine(notifyId);
    }

    /// <summary>
    /// Takes the oldest entry. The background is first enabled and then set from showBG, and the
    /// text colour is reset to defaultColor while the rich-text tag carries the item colour.
    /// </summary>
    private void ShowTopGainNotice()
    {
        if (notifyGainList.Count <= 0)
        {
            return;
        }

        isGainShowing = true;
        ui_ImageQueueNotify.enabled = true;
        ui_TextQueueNotify.enabled = true;
        ui_TextQueueNotify.color = defaultColor;
        var data = notifyGainList[0];
        notifyGainList.RemoveAt(0);
        ui_ImageQueueNotify.enabled = data.showBG;
        ui_TextQueueNotify.text = data.content;

        delayGainId = CoroutineManager.Singleton.delayedCall(data.time, OnQueueNotifyEnd);
    }

    /// <summary>
    /// After each notice, waits NotifySpace seconds before showing the next. With nothing left, the
    /// chain stops, and the next AddGainNotify starts it again.
    /// </summary>
    private void OnQueueNotifyEnd()
    {
        ui_ImageQueueNotify.enabled = false;
        ui_TextQueueNotify.enabled = false;
        if (notifyGainList.Count > 0)
        {
            delayGainId = CoroutineManager.Singleton.delayedCall(NotifySpace, ShowTopGainNotice);
        }
        else
        {
            isGainShowing = false;
        }
    }

    public Image ui_ImageNotify;
    public Image ui_ImageQueueNotify;

    public Text ui_TextNotify;
    public Text ui_TextQueueNotify;
    private long delayGainId;
    private long notifyId;

    #endregion

    #region 3DUI Handle

    /// <summary>
    /// Turns the AudioListener on the main UI camera on or off, if that camera has one.
    /// </summary>
    public void ChangeListener(bool isOpen)
    {
        var listener = ui_Camera_MainUI.GetComponent<AudioListener>();
        if (listener != null)
        {
            listener.enabled = isOpen;
        }
    }

    /// <summary>
    /// camera_map comes from RegionMapviewCtr; any value not listed gives null.
    /// </summary>
    public Camera GetCamera(UICameraEnum type)
    {
        switch (type)
        {
            case UICameraEnum.Camera_MainUI:
                return ui_Camera_MainUI;
            case UICameraEnum.Camera_TipUI:
                return ui_Camera_TipUI;
            case UICameraEnum.Camera_3D:
                return ui_Camera_3D;
            case UICameraEnum.camera_map:
                return SingletonEx<RegionMapviewCtr>.instance.mapCamera3D();
            default:
                return null;
        }
    }

    /// <summary>
    /// Deactivating the EventSystem object blocks all UI input until it is turned back on.
    /// </summary>
    public void ChangeInputStatus(bool isOpen)
    {
        ui_EventSystem.gameObject.SetActive(isOpen);
    }

    #region 展示打击感

    /// <summary>
    /// Shows the full-screen touch view; tapping it runs TipPanelHandle, which calls onClick once.
    /// </summary>
    public void showTouchView(OnNotifyEvent onClick)
    {
        mOnClicked = onClick;
        SetTipPanelVisible(ui_touchView.gameObject, true);
        ui_touchView.gameObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// The touch view is shown behind the gold view. A tap on it goes through TipPanelHandle, which
    /// hides the touch view and deactivates every child of ui_touchContentView.
    /// </summary>
    public void showUseGoldView(long remainTime, int costGold, OnNotifyEvent onClick, string desc, string btnText)
    {
        if (useGoldComponent != null)
        {
            SetTipPanelVisible(ui_touchView.gameObject, true);
            SetTipPanelVisible(ui_useGoldView.gameObject, true);
            ui_touchView.gameObject.transform.localPosition = Vector3.zero;
            useGoldComponent.showWithData(remainTime, costGold, onClick, desc, btnText);
        }
        else
        {
            Debug.LogError("useGoldComponent can not be null");
        }
    }

    #endregion

    #region 公用飘字,单个弹框

    public void ShowPopTipLabel(string msg)
    {
        ui_popTipText.text = msg;

        SetTipPanelVisible(ui_popTipView.gameObject, true);
        ui_popTipView.gameObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// mOnClicked runs once when the tip is dismissed.
    /// </summary>
    public void ShowSingleTip(string msg, OnNotifyEvent onClicked)
    {
        mOnClicked = onClicked;
        ui_single_mLabTip.text = msg;
        SetTipPanelVisible(ui_single_mTipPanel.gameObject, true);
    }

    /// <summary>
    /// Clears mOnClicked so a callback left by an earlier tip does not fire.
    /// </summary>
    public void ShowSingleTip(string msg)
    {
        mOnClicked = null;
        ui_single_mLabTip.text = msg;
        SetTipPanelVisible(ui_single_mTipPanel.gameObject, true);
    }

    public void ShowSingleLabel(string msg)
    {
        ui_single_TipLabel.text = msg;
        SetTipPanelVisible(ui_single_mTipPanelLabel.gameObject, true);
        ui_single_mTipPanelLabel.gameObject.transform.localPosition = Vector3.zero;
    }

    #endregion

    private void SetTipPanelVisible(GameObject go, bool v)
    {
        go.SetActive(v);
    }

    #region 双按钮tips展示

    /// <summary>
    /// Does not call ResetConfirmBox, so labels and callbacks from a previous box remain.
    /// </summary>
    public void ShowConfirmBox(string msg)
    {
        SetConfirmBoxMsg(msg);
        SetTipPanelVisible(ui_multi_Confirmbox.gameObject, true);
    }

    /// <summary>
    /// Resets first, so labels and callbacks from a previous box never carry into this one.
    /// </summary>
    public void ShowConfirmBox(string msg, string leftBtnText, string RightBtnText, OnNotifyEvent leftClick, OnNotifyEvent rightClick)
    {
        ResetConfirmBox();
        SetConfirmBoxMsg(msg);
        SetLeftBtnText(leftBtnText);
        SetRightBtnText(RightBtnText);
        mOnLeftClick = leftClick;
        mOnRightClick = rightClick;
        SetTipPanelVisible(ui_multi_Confirmbox.gameObject, true);
    }

    private void SetConfirmBoxMsg(string msg)
    {
        ui_multi_mTipLabel.text = msg;
    }

    private void SetLeftBtnText(string str)
    {
        ui_multi_mLeftBtnLabel.text = str;
    }

    private void SetRightBtnText(string str)
    {
        ui_multi_mRightBtnLabel.text = str;
    }

    /// <summary>
    /// Hides the box and restores the default labels, an empty message and null callbacks.
    /// </summary>
    private void ResetConfirmBox()
    {
        SetTipPanelVisible(ui_multi_Confirmbox.gameObject, false);
        ui_multi_mLeftBtnLabel.text = mDefaultLeftBtnText;
        ui_multi_mRightBtnLabel.text = mDefaultRightBtnText;
        ui_multi_mTipLabel.text = string.Empty;
        mOnLeftClick = null;
        mOnRightClick = null;
    }

    #endregion

    #endregion

    #region 清除面板逻辑

    /// <summary>
    /// Closes all tip panels, firing mOnClicked if it is set, and stops the gold view timer.
    /// </summary>
    public void hide()
    {
        TipPanelHandle();
        HandleComponent();
    }

    public void HandleComponent()
    {
        if (useGoldComponent != null)
        {
            useGoldComponent.handleStopTimer();
        }
    }

    /// <summary>
    /// Shared dismiss path: hides all tip panels and the touch view and deactivates every child of
    /// ui_touchContentView. It then fires mOnClicked once and clears it.
    /// </summary>
    private void TipPanelHandle()
    {
        Debug.LogError("TipPanelHandle...");
        ui_popTipView.gameObject.SetActive(false);
        ui_single_mTipPanel.gameObject.SetActive(false);
        ui_multi_Confirmbox.gameObject.SetActive(false);
        ui_single_mTipPanelLabel.gameObject.SetActive(false);
        ui_touchView.gameObject.SetActive(false);
        var childCount = ui_touchContentView.childCount;
        for (var i = 0; i < childCount; i++)
        {
            var go = ui_touchContentView.GetChild(i).gameObject;
            go.SetActive(false);
        }

        if (mOnClicked != null)
        {
            mOnClicked();
            mOnClicked = null;
        }
    }

    private void ConfirmBoxBtnHandle(GameObject go)
    {
        SetTipPanelVisible(ui_multi_Confirmbox.gameObject, false);
        if (go.name == ui_multi_mLeftBtn.name)
        {
            if (mOnLeftClick != null)
            {
                mOnLeftClick();
                mOnLeftClick = null;
            }
        }
        else if (go.name == ui_multi_mRightBtn.name)
        {
            if (mOnRightClick != null)
            {
                mOnRightClick();
                mOnRightClick = null;
            }
        }
    }

    #endregion

    #region Guide Handle

    private static FrameFunc my;

    public Transform ui_GuideView;
    public Transform ui_GuideGmPanel;
    public Button ui_ConfirmBtn;

    /// <summary>
    /// The GM panel shows only when OpenGuide is 1 and go is not null. Old guide children are
    /// removed until one is left, as in OnCloseGuide, and a null go stops there. Otherwise go is
    /// parented and stretched with zero offsets to fill ui_GuideView, then displayGuide shows or
    /// hides it. The Common_Sec background is hidden and the GM panel moved to sibling index 1.
    /// </summary>
    public void createNewbie(GameObject go)
    {
        ui_GuideGmPanel.gameObject.SetActive(AppConfigList.Current.OpenGuide == 1);
        if (go == null)
        {
            ui_GuideGmPanel.gameObject.SetActive(false);
        }

        if (this.ui_GuideView.childCount > 1)
        {
            for (var i = 0; i < this.ui_GuideView.childCount - 1; i--, i++)
            {
                UnityEngine.Object.DestroyImmediate(this.ui_GuideView.GetChild(i).gameObject);
            }
        }

        if (go == null)
        {
            return;
        }

        go.transform.SetParent(this.ui_GuideView);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        go.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        displayGuide();
        SingletonEx<Common_SecCtr>.instance.view.showBackground(false);
        ui_GuideGmPanel.SetSiblingIndex(1);
    }

    /// <summary>
    /// Every guide child follows CommonCtr.loadMain, which OnLoadCompleted sets to false. Guides
    /// therefore stay hidden until loadMain is true and this method runs again.
    /// </summary>
    public void displayGuide()
    {
        for (var i = 0; i < this.ui_GuideView.childCount; i++)
        {
           this.ui_GuideView.GetChild(i).gameObject.SetActive(SingletonEx<CommonCtr>.instance.loadMain);
        }
    }

    #endregion
}
