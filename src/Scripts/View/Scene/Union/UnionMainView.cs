/*
 * Drives the alliance main screen: it fills a detail panel from the controller's `unionDetailInfo`
 * and runs popups for donating resources, reading the log, editing the notice and setting
 * diplomatic relations. `OnLoadCompleted` registers this view with `UnionMainCtr`, binds every
 * label and button once, and hides all sub-panels. Later calls to `diaplayAllData`,
 * `displayLogPanelData` and `displayLogInMainPanel` redraw from the controller model.
 * `updateTempData` caches the detail record, the configuration rows for the current and previous
 * level, and whether the shown alliance is the player's own. Every display and relation method
 * reads those cached fields, so `updateTempData` has to succeed first. The contribute, log and
 * notice popups share one `PopUpViewComp`, which plays their open and close animations.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using System;
using Message;

/// <summary>
/// The screen shows either the player's own alliance or another one. `isMyUnion` decides which
/// controls appear: management buttons, donating and notice editing for the player's own alliance,
/// and the diplomacy panel for another.
/// </summary>
public class UnionMainView : UIView<UnionMainView>
{
    public Transform ui_UnionMainView;
    public Text ui_TitleText;
    public Button ui_BackButton;

    public Transform ui_MidPanel;
    public Button ui_ContributePanel;
    public Transform ui_MianInfoPanel;

    public Text ui_UnionnameTitle;
    public Text ui_LeaderNameTitle;
    public Text ui_NumTitle;
    public Text ui_ShengwangTitle;
    public Text ui_UnionLvTitle;

    public Text ui_UnionNameTxt;
    public Text ui_LeaderNameTxt;
    public Text ui_NumTxt;
    public Text ui_ShengwangTxt;
    public Text ui_UnionLvTxt;
    public Text ui_StarNameTxt;
    public Image ui_PercentImage;
    public Text ui_contributeTxt;
    public Text ui_contributeTitle;
    public Button ui_contributeBtn;

    public Transform ui_ButtonPanel;
    public Image ui_UnionMgrTipIcon;
    public Button ui_UnionMgrBtn;
    public Button ui_UnionMemberBtn;
    public Button ui_UnionWaiJiaoBtn;
    public Button ui_UnionReportBtn;
    public Button ui_UnionLogBtn;
    public Button ui_UnionMarkBtn;
    public Button ui_UnionShengWangBtn;
    public Text ui_UnionMgrBtnTxt;
    public Text ui_UnionMemberBtnTxt;
    public Text ui_UnionWaiJiaoBtnTxt;
    public Text ui_UnionReportBtnTxt;
    public Text ui_UnionLogBtnTxt;
    public Text ui_UnionMarkBtnTxt;
    public Text ui_UnionShengwangBtnTxt;

    public Transform ui_WaijiaoPanel;
    public Button ui_SetWaijiaoBtn;
    public Text ui_SetWaijiaoBtnTxt;
    public Text ui_WiajiaoTxt;

    public Text ui_NoticeTitle;
    public Text ui_NoticeContenTxt;

    public Text ui_PropertTitle;
    public Text ui_PropertTitle11;
    public Text ui_PropertTitle12;

    public Image ui_ResIcon11;
    public Image ui_ResIcon12;
    public Image ui_ResIcon13;
    public Image ui_ResIcon14;
    public Image ui_ResIcon21;
    public Image ui_ResIcon22;
    public Image ui_ResIcon23;
    public Image ui_ResIcon24;
    public Text ui_resAddTxt11;
    public Text ui_resAddTxt12;
    public Text ui_resAddTxt13;
    public Text ui_resAddTxt14;
    public Text ui_resAddTxt21;
    public Text ui_resAddTxt22;
    public Text ui_resAddTxt23;
    public Text ui_resAddTxt24;

    public Text ui_LogTitle;
    public Text ui_LogContentTxt;
    public Button ui_NoticeModifyBtn;
    public Image ui_ContentBg;
    public Text ui_ContributeTitleTxt;
    public Image ui_ImagePercent1;
    public Image ui_ImagePercent;
    public Text ui_ContributeValue;
    public Text ui_CUnionLevTitle;
    public Text ui_CUnionContriTitle;
    public Text ui_CunionLevTxt;
    public Text ui_CunionContuibuteTxt;
        
    public Slider ui_Slider1;
    public Image ui_ResIcon1;
    public Text ui_ResName1;
    public Text ui_ResValue1;
    public Text ui_ResMax1;
    public Slider ui_Slider2;
    public Image ui_ResIcon2;
    public Text ui_ResName2;
    public Text ui_ResValue2;
    public Text ui_ResMax2;
    public Slider ui_Slider3;
    public Image ui_ResIcon3;
    public Text ui_ResName3;
    public Text ui_ResValue3;
    public Text ui_ResMax3;
    public Slider ui_Slider4;
    public Image ui_ResIcon4;
    public Text ui_ResName4;
    public Text ui_ResValue4;
    public Text ui_ResMax4;

    public Text ui_TipText;
    public Button ui_btn1;
    public Text ui_Btn1Txt;

    public Transform ui_LogPanel;
    public Text ui_LogTitleTxt;
    public Text ui_NOLogTipTxt;
    public Transform ui_LogListView;
    public Transform ui_ListPanel;
    public Transform ui_ListPanelContent;

    public Transform ui_LogContentCell;
    public Transform ui_LogDayCell;

    public Transform ui_TempModNoticePanel;
    public InputField ui_NoticeModifyContent;
    public Button ui_ModifyBtn;

    public Transform ui_SetRelationPanel;
    public Text ui_RelationTitleTxt;
    public Button ui_GoodBtn;
    public Text ui_GoodBtnTxt;
    public Button ui_BadBtn;
    public Text ui_BadBtnTxt;

    
    /// <summary>
    /// Configuration row for `data.level - 1`. Its `exp` is the base that level progress is
    /// measured from. Set by `updateTempData`.
    /// </summary>
    t_unionBean LastUnionBean;
    /// <summary>
    /// Configuration row for `data.level`. Its `exp` is the target for the current level. Set by
    /// `updateTempData`.
    /// </summary>
    t_unionBean unionBean;
    /// <summary>
    /// Detail record cached from the controller model by `updateTempData`. It is null until that
    /// method has run.
    /// </summary>
    UnionDetailInfo data;
    /// <summary>
    /// True when the shown alliance id equals the player's own alliance id. It switches most
    /// visibility decisions and gates the report button.
    /// </summary>
    bool isMyUnion;

    /// <summary>
    /// A single popup animator shared by the contribute, log and notice panels. Each show call
    /// rebinds it to that panel's first child through `DoStart`.
    /// </summary>
    PopUpViewComp comp;
    

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        //注意视图间数据关系
        SingletonEx<UnionMainCtr>.instance.view = this;

        RootObject.SetActive(true);
        // Hides the shared background of the common UI while this screen is open.
        SingletonEx<CommonCtr>.instance.view.ui_RootBg.gameObject.SetActive(false);

        (ui_UnionMainView.gameObject.GetComponent<Canvas>()).worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_TitleText.text = BeanFactory.getLanguageContent(10088);
        ui_BackButton.onClick.AddListener(onCloseClick);

        ui_UnionnameTitle.text = BeanFactory.getLanguageContent(20033);
        ui_LeaderNameTitle.text = BeanFactory.getLanguageContent(20122);
        ui_NumTitle.text = BeanFactory.getLanguageContent(20123);
        ui_ShengwangTitle.text = BeanFactory.getLanguageContent(20124);
        ui_UnionLvTitle.text = BeanFactory.getLanguageContent(20125);
        ui_contributeTitle.text = BeanFactory.getLanguageContent(20126);
        // The player's own alliance name is shown until `displayMidPanel` replaces it with the
        // name from the detail record.
        ui_UnionNameTxt.text = SingletonEx<DataMgr>.instance.user.myUnion.unionName;
        
        ui_contributeBtn.onClick.AddListener(showContributePanel);

       ui_UnionMgrBtnTxt.text = BeanFactory.getLanguageContent(20077);
       ui_UnionMemberBtnTxt.text = BeanFactory.getLanguageContent(20103);
       ui_UnionWaiJiaoBtnTxt.text = BeanFactory.getLanguageContent(20118);
       ui_UnionReportBtnTxt.text = BeanFactory.getLanguageContent(20127);
       ui_UnionLogBtnTxt.text = BeanFactory.getLanguageContent(20294);
       ui_UnionMarkBtnTxt.text = BeanFactory.getLanguageContent(20088);
       ui_UnionShengwangBtnTxt.text = BeanFactory.getLanguageContent(20293);

        ui_UnionMgrBtn.onClick.AddListener(onUnionMgrClick);
        ui_UnionMemberBtn.onClick.AddListener(onUnionMemberClick);
        ui_UnionWaiJiaoBtn.onClick.AddListener(onUnionWaijiaoClick);
        ui_UnionReportBtn.onClick.AddListener(onReportClick);
        ui_UnionLogBtn.onClick.AddListener(onLogClick);
        ui_UnionMarkBtn.onClick.AddListener(onMarkClick);
        ui_UnionShengWangBtn.onClick.AddListener(onShengwangTxtClick);

       ui_SetWaijiaoBtn.onClick.AddListener(onWaijiaoClick);
        ui_SetWaijiaoBtnTxt.text = BeanFactory.getLanguageContent(20129);

       ui_NoticeTitle.text = BeanFactory.getLanguageContent(20130);
       
       ui_PropertTitle.text = BeanFactory.getLanguageContent(20131);
       ui_PropertTitle11.text = BeanFactory.getLanguageContent(20132);
       ui_PropertTitle12.text = BeanFactory.getLanguageContent(20133);
       // The first row of bonus icons uses icon ids 1 to 4 in the same order as the steel,
       // crystal, h2 and water values in `displayMidPanel`. The second row repeats the same ids.
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon11, BeanFactory.getIconNameBeanById(1).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon12, BeanFactory.getIconNameBeanById(2).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon13, BeanFactory.getIconNameBeanById(3).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon14, BeanFactory.getIconNameBeanById(4).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon21, BeanFactory.getIconNameBeanById(1).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon22, BeanFactory.getIconNameBeanById(2).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon23, BeanFactory.getIconNameBeanById(3).pic);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon24, BeanFactory.getIconNameBeanById(4).pic);

       ui_LogTitle.text = BeanFactory.getLanguageContent(20128);
       ui_LogContentTxt.text = BeanFactory.getLanguageContent(10383);

        //---------------贡献界面------------------
       ui_ContributeTitleTxt.text = BeanFactory.getLanguageContent(20126);
       ui_CUnionLevTitle.text = BeanFactory.getLanguageContent(10384);
       ui_CUnionContriTitle.text = BeanFactory.getLanguageContent(10385);
       ui_Btn1Txt.text = BeanFactory.getLanguageContent(10386);
       // The requirement is read from `getAnythingBean(74)`. `showContributePanel` and
       // `onContributeClick` compare the player's forces against the same value.
       ui_TipText.text = string.Format(BeanFactory.getLanguageContent(20150), BeanFactory.getAnythingBean(74).value);

       ui_ContentBg.gameObject.getOrAddComponent<Button>();
       // `ui_ContributePanel` is the full-screen backdrop button, so tapping it closes the popup.
       ui_ContributePanel.onClick.AddListener(hideContributePanel);
       ui_btn1.onClick.AddListener(onContributeClick);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon1, BeanFactory.getIconNameBeanById(1).pic);
       ui_ResName1.text = BeanFactory.getLanguageContent(10046);
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon2, BeanFactory.getIconNameBeanById(2).pic);
       ui_ResName2.text = BeanFactory.getLanguageContent(10047);
        
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon3, BeanFactory.getIconNameBeanById(3).pic);
       ui_ResName3.text = BeanFactory.getLanguageContent(10048);
        
       SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon4, BeanFactory.getIconNameBeanById(4).pic);
       ui_ResName4.text = BeanFactory.getLanguageContent(10049);

       // All four sliders share one handler, which recomputes clamping and totals for every slider
       // at once.
       ui_Slider1.onValueChanged.AddListener(onSilderValueChanged);
       ui_Slider2.onValueChanged.AddListener(onSilderValueChanged);
       ui_Slider3.onValueChanged.AddListener(onSilderValueChanged);
       ui_Slider4.onValueChanged.AddListener(onSilderValueChanged);

       //--------------logpanel
       ui_LogTitleTxt.text = BeanFactory.getLanguageContent(20128);
        // The log panel root must carry a `Button`, or this lookup returns null. Tapping that
        // backdrop closes the panel.
        ui_LogPanel.gameObject.GetComponent<Button>().onClick.AddListener(hideLogPanel);
        // Until log data arrives, the panel shows the "no log" tip instead of the list.
        ui_NOLogTipTxt.gameObject.SetActive(true);
        ui_LogListView.gameObject.SetActive(false);

        ui_NoticeModifyBtn.onClick.AddListener(showModifyPanel);
        ui_ModifyBtn.onClick.AddListener(onModifyNoticeClick);
        // The notice editor's root also needs a `Button` component, which acts as its close
        // backdrop.
        ui_TempModNoticePanel.gameObject.GetComponent<Button>().onClick.AddListener(hideModifyPanel);
        ui_NoticeModifyContent.placeholder.GetComponent<Text>().text = BeanFactory.getLanguageContent(20307);
        // `DoStart` binds the component to the notice input first; the length limit from
        // `getAnythingBean(188)` is set afterwards.
        InputfieldComp inputComp=new InputfieldComp();
        inputComp.DoStart(ui_NoticeModifyContent.gameObject, null);
        inputComp.limitLength = BeanFactory.getAnythingBean(188).value;//联盟公告字数限制

        //------------------设置外交
        ui_SetRelationPanel.gameObject.GetComponent<Button>().onClick.AddListener(hideSetRelationPanel);
        ui_RelationTitleTxt.text = BeanFactory.getLanguageContent(20134);
        ui_GoodBtn.onClick.AddListener(onGoodBtnClick);
        ui_BadBtn.onClick.AddListener(onBadBtnClick);

        // Every sub-panel starts hidden. The middle panel appears only when `diaplayAllData` finds
        // detail data.
        ui_MidPanel.gameObject.SetActive(false);
        ui_ContributePanel.gameObject.SetActive(false);
        ui_LogPanel.gameObject.SetActive(false);
        ui_TempModNoticePanel.gameObject.SetActive(false);
        ui_SetRelationPanel.gameObject.SetActive(false);

        // `comp` exists only after loading completes. The show and hide methods of the popups
        // depend on it.
        comp = new PopUpViewComp();
    }

    /// <summary>
    /// Subscribes to the global join-application event so the management tip icon stays current
    /// while the screen is open.
    /// </summary>
    protected override void AddListener()
    {
        base.AddListener();
        GlobalED.addListener(EventId.onUserApplyUniomNotice, onUnionMgrTipChange);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the subscription made in `AddListener`, so the dispatcher stops calling into a
        // destroyed view.
        GlobalED.removeListener(EventId.onUserApplyUniomNotice, onUnionMgrTipChange);
    }
    /// <summary>
    /// 更新临时数据
    /// </summary>
    public bool updateTempData()
    {
        bool ret = true;
         // `data.level - 1` is looked up as well, so a level-1 alliance also needs a level-0
         // configuration row. Without both rows, the method logs an error and returns false.
         data = SingletonEx<UnionMainCtr>.instance.Model.unionDetailInfo;
         LastUnionBean = BeanFactory.getUnionBean(data.level - 1);
         unionBean = BeanFactory.getUnionBean(data.level);
        if (unionBean == null||LastUnionBean==null)
        {
            Debug.LogError("找不到联盟配置 " + data.level);
            ret = false;
        }
        // `isMyUnion` is still recomputed when the configuration lookup fails, but callers stop on
        // a false result.
        isMyUnion = SingletonEx<DataMgr>.instance.user.myUnion.unionId == data.unionId;
        return ret  ;
    }

    public void onCloseClick()
    {
        // The controller model is replaced before the scene pops, so the next opening starts with
        // no detail or log data. The close callback runs last.
        SingletonEx<UnionMainCtr>.instance.Model = new UnionMainModel();
        Singleton<SceneManagerEx>.instance.PopScene();
        SingletonEx<UnionMainCtr>.instance.executeCloseCb();
    }
    public void  diaplayAllData()
    {
        // With no detail record, the middle and contribute panels are hidden. When the
        // configuration lookup fails, the method returns and leaves the panels as they were.
        if (SingletonEx<UnionMainCtr>.instance.Model.unionDetailInfo != null)
        {
             if (!updateTempData())
             {
                 return;
             }
             ui_MidPanel.gameObject.SetActive(true);
             displayMidPanel();
             displayContributePanel();
             displaySetRelationPanelData();
        }else
        {
            ui_MidPanel.gameObject.SetActive(false);
            ui_ContributePanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the cached fields from `updateTempData`, so `data`, `unionBean` and `LastUnionBean`
    /// must be set before this is called.
    /// </summary>
    public void displayMidPanel()
    {
        
        // For another alliance, the management buttons, donating and notice editing are hidden and
        // the diplomacy panel is shown. Its set button appears only with the diplomacy right.
        if (!isMyUnion)
        {
            ui_ButtonPanel.gameObject.SetActive(false);
            ui_contributeBtn.gameObject.SetActive(false);
            ui_NoticeModifyBtn.gameObject.SetActive(false);

            ui_WaijiaoPanel.gameObject.SetActive(true);
            ui_SetWaijiaoBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.waijiao));
        }else
        {
            ui_ButtonPanel.gameObject.SetActive(true);
            ui_WaijiaoPanel.gameObject.SetActive(false);
            ui_contributeBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.contribute));
            ui_NoticeModifyBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.notice));
            // Refreshes the management tip directly; the event handler's argument defaults to null
            // for this call.
            onUnionMgrTipChange();
        }

        ui_UnionNameTxt.text = data.unionName;
        ui_LeaderNameTxt.text = data.leaderName;
        ui_NumTxt.text = data.member.value + "/" + data.member.limit;
        ui_ShengwangTxt.text = data.shengwang+"";
        ui_UnionLvTxt.text = "Lv."+data.level;
        t_starDesBean starBean=BeanFactory.getStarDesBean(data.starId);
        // An unknown star id leaves the star name blank instead of failing.
        ui_StarNameTxt.text = starBean==null?"":starBean.name;

        // Progress is measured from the previous level's threshold. Example: previous exp 1000,
        // next 3000, current 1500 gives "500/2000" and a fill of 0.25.
        ui_contributeTxt.text = (data.exp - LastUnionBean.exp) + "/" + (unionBean.exp - LastUnionBean.exp);
        ui_PercentImage.fillAmount = (float)(data.exp - LastUnionBean.exp) / (float)(unionBean.exp - LastUnionBean.exp);

        // An empty or null notice falls back to a localized default text.
        ui_NoticeContenTxt.text = !string.IsNullOrEmpty(data.notice) ? data.notice : BeanFactory.getLanguageContent(20135);

        // Percentage bonuses are stored in ten-thousandths. Example: 250 / 10000f = 0.025, which
        // formats as "2.50%".
        ui_resAddTxt11.text = (data.steelAdd / 10000f).ToString("0.00%");
        ui_resAddTxt12.text = (data.crystalAdd / 10000f).ToString("0.00%");
        ui_resAddTxt13.text = (data.h2Add / 10000f).ToString("0.00%");
        ui_resAddTxt14.text = (data.waterAdd / 10000f).ToString("0.00%");
        // City bonuses are shown as raw integers, with no scaling.
        ui_resAddTxt21.text = data.steelCityAdd + "";
        ui_resAddTxt22.text = data.crystalCityAdd + "";
        ui_resAddTxt23.text = data.h2CityAdd + "";
        ui_resAddTxt24.text = data.waterCityAdd + "";

        ui_WiajiaoTxt.text = ToolsEx.getRelationStr(SingletonEx<DataMgr>.instance.getUnionRelation(data.unionId));

        // For another alliance, the log summary is replaced by a localized text instead of log
        // lines.
        if (!isMyUnion)
        {
            ui_LogContentTxt.text = BeanFactory.getLanguageContent(20136);
        }
    }

    public void displayContributePanel()
    {
        // For another alliance, the method hides the panel and returns before touching the level
        // beans or the sliders.
        if (!isMyUnion)
        {
            ui_ContributePanel.gameObject.SetActive(false);
            return;
        }

        ui_CunionLevTxt.text = "Lv." + data.level;

        // Uses the same progress formula as the middle panel, so the popup and the main screen
        // show the same fraction.
        ui_ContributeValue.text = (data.exp - LastUnionBean.exp) + "/" + (unionBean.exp - LastUnionBean.exp);
        ui_ImagePercent.fillAmount = (float)(data.exp - LastUnionBean.exp) / (float)(unionBean.exp - LastUnionBean.exp);

        // Runs the slider refresh so the maxima and labels match current holdings before the
        // player drags anything.
        refreshSilderData();
    }

    public void onShengwangTxtClick()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionPower, typeof(SceneNormal));
    }
    public void onWaijiaoClick()
    {
        showSetRelationPanel();
    }
    public void onUnionMgrClick()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionManager, typeof(SceneNormal));
    }

    public void onUnionMemberClick()
    {
        // The member list is requested before the members scene is pushed, so that scene can fill
        // in when the response arrives.
        SingletonEx<UnionMembersCtr>.instance.reqUnionMemberList();
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionMembers, typeof(SceneNormal));
    }

    public void onUnionWaijiaoClick()
    {
        // The relationship list is requested with `0L` before the diplomacy scene opens.
        SingletonEx<UnionWaijiaoCtr>.instance.reqRelationshipList(0L);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionWaijiao, typeof(SceneNormal));
    }

    public void onReportClick()
    {
        // The report scene opens only for the player's own alliance. `isPresonReport` is set to
        // false first, so that scene loads alliance reports.
        if (isMyUnion)
        {
            SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = false;
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BattleReport, typeof(SceneNormal));
        }
    }

    public void onLogClick()
    {
        showLogPanel();
    }

    public void onMarkClick()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionMark, typeof(SceneNormal));
    }

    /// <summary>
    /// The icon is shown while the pending application list is non-empty. It is never changed while
    /// another alliance is on screen.
    /// </summary>
    private void onUnionMgrTipChange( BaseEvent evt=null)
    {
        if (isMyUnion)
        {
            ui_UnionMgrTipIcon.gameObject.SetActive(SingletonEx<DataMgr>.instance.getUserInfoApplyUnionList().Count > 0);
        }
    }

    //贡献面板动画
    public void hideContributePanel()
    {
        // Plays the close animation; the panel is deactivated only in the callback afterwards.
        comp.onCloseCurScene(popUpViewClose);
    }
    void popUpViewClose()
    {
        ui_ContributePanel.gameObject.SetActive(false);
    }
    public void showContributePanel()
    {
        // The animator is bound to the panel's first child before activation, so the open
        // animation starts from its initial state.
        comp.DoStart(ui_ContributePanel.transform.GetChild(0).gameObject);
        ui_ContributePanel.gameObject.SetActive(true);
        
        // At or above the forces requirement, the donate button is shown. Below it, the
        // requirement tip replaces the button.
        bool hideTip = SingletonEx<DataMgr>.instance.user.forces >= BeanFactory.getAnythingBean(74).value;
        ui_btn1.gameObject.SetActive(hideTip == true);
        ui_TipText.gameObject.SetActive(!hideTip);

    }

    /// <summary>
    /// The slider's value argument is ignored; all four sliders are reread.
    /// </summary>
    public void onSilderValueChanged(float val)
    {
        refreshSilderData();
    }

    public void refreshSilderData()
    {
        // Slider values are truncated to int. Each maximum is reset from the player's current
        // holdings on every call.
        int res1 = (int)ui_Slider1.value;
        int res2 = (int)ui_Slider2.value;
        int res3 = (int)ui_Slider3.value;
        int res4 = (int)ui_Slider4.value;

        int max1 = SingletonEx<DataMgr>.instance.user.steel;
        int max2 = SingletonEx<DataMgr>.instance.user.crystal;
        int max3 = SingletonEx<DataMgr>.instance.user.H;
        int max4 = SingletonEx<DataMgr>.instance.user.water;

        ui_ResMax1.text = max1 + "";
        ui_ResMax2.text = max2 + "";
        ui_ResMax3.text = max3 + "";
        ui_ResMax4.text = max4 + "";

        ui_Slider1.maxValue = max1;
        ui_Slider2.maxValue = max2;
        ui_Slider3.maxValue = max3;
        ui_Slider4.maxValue = max4;

        // Each donation is capped at one third of the holding, using integer division: steel 10
        // gives a cap of 3. Setting `value` fires `onValueChanged` again, which reenters this
        // method with the clamped value. The method returns at once, and the reentered call
        // updates the labels. Only the first slider over its cap is clamped per pass; the rest are
        // caught by the reentered calls.
        if (res1 > max1 / 3)
        {
            ui_Slider1.value = max1/3; 
            return;
        }
        else if (res2 > max2 / 3)
        {
            ui_Slider2.value = max2/3;
            return;
        }
        else if (res3 > max3 / 3)
        {
            ui_Slider3.value = max3/3;
            return;
        }
        else if (res4 > max4 / 3)
        {
            ui_Slider4.value = max4/3;
            return;
        }
        else
        {
            ui_ResValue1.text = res1 + "";
            ui_ResValue2.text = res2 + "";
            ui_ResValue3.text = res3 + "";
            ui_ResValue4.text = res4 + "";
            // Contribution is the summed resources divided by 100 in integer arithmetic. Example:
            // 150 + 49 + 0 + 0 = 199 gives 1.
            ui_CunionContuibuteTxt.text = ((res1 + res2 + res3 + res4) / 100) + "";
            // The preview bar adds that contribution to the current progress. Example: base 1000,
            // next 3000, exp 1500, contribution 100 gives 600 / 2000 = 0.3.
            ui_ImagePercent1.fillAmount = (float)(data.exp - LastUnionBean.exp+(res1+res2+res3+res4)/100) / (float)(unionBean.exp-LastUnionBean.exp);            
        }
    }

    public void onContributeClick()
    {
        // The forces requirement is checked again here, because the button state was set only when
        // the panel opened.
        if (SingletonEx<DataMgr>.instance.user.forces < BeanFactory.getAnythingBean(74).value)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(20150), BeanFactory.getAnythingBean(74).value), 2f);
            return;
        }

        int res1 = (int)ui_Slider1.value;
        int res2 = (int)ui_Slider2.value;
        int res3 = (int)ui_Slider3.value;
        int res4 = (int)ui_Slider4.value;

        // At least one slider must be positive, or a notify is shown and nothing is sent.
        if (res1<=0&&res2<=0&&res3<=0&&res4<=0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(10387, 2f);
            return;
        }
        SingletonEx<UnionMainCtr>.instance.reqUnionDonate(res1, res2, res3, res4);
        // Resetting the sliders fires their change handler, which clears the labels and the
        // preview bar back to zero.
        ui_Slider1.value = 0;
        ui_Slider2.value = 0;
        ui_Slider3.value = 0;
        ui_Slider4.value = 0;
    }

    //日志界面
    public void showLogPanel()
    {
        // The panel is activated before the animator is bound to its first child. This is the
        // opposite order from `showContributePanel`.
        ui_LogPanel.gameObject.SetActive(true);
        comp.DoStart(ui_LogPanel.transform.GetChild(0).gameObject);
    }
    public void hideLogPanel()
    {
        comp.onCloseCurScene(hideLogPanelTrue);
    }
    void hideLogPanelTrue()
    {
        ui_LogPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the log list from the controller model. Day header cells and entry cells are cloned
    /// from the two hidden templates.
    /// </summary>
    public void displayLogPanelData()
    {
        ui_LogDayCell.gameObject.SetActive(false);
        ui_LogContentCell.gameObject.SetActive(false);

        // `i` is decremented and incremented each pass, so it stays at 0. `DestroyImmediate`
        // removes the first child at once, which lowers `childCount`, so the loop ends when the
        // container is empty.
        for (var i = 0; i < ui_ListPanelContent.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_ListPanelContent.GetChild(i).gameObject);
        }

        if (SingletonEx<UnionMainCtr>.instance.Model.logList != null && SingletonEx<UnionMainCtr>.instance.Model.logList.Count > 0)
        {
            ui_NOLogTipTxt.gameObject.SetActive(false);
            ui_LogListView.gameObject.SetActive(true);

            // Starting at tomorrow makes the first entry start a day header, unless that entry is
            // itself dated tomorrow.
            DateTime lastTime=DateTime.Now.AddDays(1);

            foreach (var item in SingletonEx<UnionMainCtr>.instance.Model.logList)
            {
                DateTime logtime=ToolsEx.coverttoDatetime(item.time+"");
                // A new header is inserted whenever an entry's calendar date differs from the last
                // header's date. Grouping therefore depends on the list order; the entries are not
                // sorted here.
                if (lastTime.Year != logtime.Year || lastTime.Month != logtime.Month || lastTime.Day != logtime.Day)
                {
                    lastTime = logtime;
                    GameObject dayobj = GameObject.Instantiate(ui_LogDayCell.gameObject) as GameObject;
                    dayobj.SetActive(true);
                    dayobj.transform.SetParent(ui_ListPanelContent);
                    dayobj.transform.localScale = Vector3.one;
                    dayobj.transform.localPosition = Vector3.zero;

                    UnionLogDayCellComponent comp = new UnionLogDayCellComponent();
                    // The header label uses the "MM月dd日" pattern for the entry's month and day.
                    comp.DoStart(dayobj,logtime.ToString("MM月dd日"));
                }

                GameObject contentobj = GameObject.Instantiate(ui_LogContentCell.gameObject) as GameObject;
                Text content=contentobj.gameObject.getComponent<Text>();
                // Each entry shows its time of day, then the converted server text. The text
                // bounds are then fitted so the list layout can use the real height.
                content.text = logtime.ToString("  HH:mm  ")+ ToolsEx.getServerToClientStr(item.word);
                ZUITools.FixTextBoundsToItsContent(content, false, true, 0f);
                contentobj.SetActive(true);
                contentobj.transform.SetParent(ui_ListPanelContent);
                contentobj.transform.localScale = Vector3.one;
                contentobj.transform.localPosition = Vector3.zero;
            }

            UIScrollRectEx scroll = ui_ListPanel.gameObject.GetComponent<UIScrollRectEx>();
            // The scroll offset is saved before the children are relisted and repositioned, then
            // restored, so a refresh does not jump the list back.
            float off = scroll.GetOffset();
            scroll.ReListChildern();
            scroll.Reposition(true, true);
            scroll.GotoOffset(off);

        } else
        {
            ui_NOLogTipTxt.gameObject.SetActive(true);
            ui_LogListView.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 在联盟主界面中显示log
    /// </summary>
    public void displayLogInMainPanel()
    {
        // Shows at most the first three log entries, each followed by " \n". With no entries, the
        // current summary text is left unchanged.
        if (SingletonEx<UnionMainCtr>.instance.Model.logList != null && SingletonEx<UnionMainCtr>.instance.Model.logList.Count > 0)
        {
            string logstr =string.Empty;
            for (var i = 0; i < SingletonEx<UnionMainCtr>.instance.Model.logList.Count&&i<3; i++)
            {
                UnionLog item = SingletonEx<UnionMainCtr>.instance.Model.logList[i];
                logstr +=ToolsEx.getServerToClientStr(item.word) + " \n";
            }
            ui_LogContentTxt.text = logstr;
        }
    }
    /// <summary>
    /// 修改公告界面
    /// </summary>
    public void showModifyPanel()
    {
        ui_TempModNoticePanel.gameObject.SetActive(true);
        // The editor is prefilled with the current notice from the model's detail record.
        ui_NoticeModifyContent.text = SingletonEx<UnionMainCtr>.instance.Model.unionDetailInfo.notice;//当前联盟公告
        comp.DoStart(ui_TempModNoticePanel.transform.GetChild(0).gameObject);

    }
    public void hideModifyPanel()
    {
        comp.onCloseCurScene(hideModifyPanelTrue);
    }
    void hideModifyPanelTrue()
    {
        ui_TempModNoticePanel.gameObject.SetActive(false);
    }
    public void onModifyNoticeClick()
    {
        // The notice request is sent only after the close animation ends, and it reads the input
        // text at that moment.
        comp.onCloseCurScene(onModifyNoticeClickTrue);
    }
    void onModifyNoticeClickTrue()
    {
        ui_TempModNoticePanel.gameObject.SetActive(false);
        SingletonEx<UnionMainCtr>.instance.reqModifyUnionNotice(ui_NoticeModifyContent.text);
    }

    public void hideSetRelationPanel()
    {
        ui_SetRelationPanel.gameObject.SetActive(false);
    }

    public void showSetRelationPanel()
    {
        ui_SetRelationPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// The two button labels depend on the current relation, so each button reads as the action it
    /// will take. Any relation value other than peace, bad or good leaves the labels unchanged.
    /// </summary>
    public void displaySetRelationPanelData()
    {
        UnionRelationType  type=SingletonEx<DataMgr>.instance.getUnionRelation(data.unionId);
        switch(type)
        {
            case UnionRelationType.peace:
                ui_GoodBtnTxt.text = BeanFactory.getLanguageContent(20020);
                ui_BadBtnTxt.text = BeanFactory.getLanguageContent(20021);
                break;
            case UnionRelationType.bad:
                ui_GoodBtnTxt.text = BeanFactory.getLanguageContent(20020);
                ui_BadBtnTxt.text = BeanFactory.getLanguageContent(20137);
                break;
            case UnionRelationType.good:
                ui_GoodBtnTxt.text = BeanFactory.getLanguageContent(20138);
                ui_BadBtnTxt.text = BeanFactory.getLanguageContent(20021);
                break;
        }
    }

    public void onGoodBtnClick()
    {
        // Clicking while already "good" requests peace. Otherwise a switch to good is requested
        // only while the friend list is below the limit from `getAnythingBean(71)`.
        UnionRelationType type = SingletonEx<DataMgr>.instance.getUnionRelation(data.unionId);
        if (type == UnionRelationType.good)
        {
            SingletonEx<UnionMainCtr>.instance.reqChangeRelationship(data.unionId, UnionRelationType.peace);
        }
        else
        {
            if (SingletonEx<DataMgr>.instance.user.myUnion.friendUnionIdList.Count >=BeanFactory.getAnythingBean(71).value)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20139), 2f);
                return;
            }
            SingletonEx<UnionMainCtr>.instance.reqChangeRelationship(data.unionId, UnionRelationType.good);
        }
    }

    public void onBadBtnClick()
    {
        // The same toggle as the good button: already "bad" requests peace. Otherwise the hostile
        // list is checked against the same limit before bad is requested.
        UnionRelationType type = SingletonEx<DataMgr>.instance.getUnionRelation(data.unionId);
        if (type == UnionRelationType.bad)
        {
            SingletonEx<UnionMainCtr>.instance.reqChangeRelationship(data.unionId, UnionRelationType.peace);
        }
        else
        {
            if (SingletonEx<DataMgr>.instance.user.myUnion.badUnionIdList.Count >= BeanFactory.getAnythingBean(71).value)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20139), 2f);
                return;
            }
            SingletonEx<UnionMainCtr>.instance.reqChangeRelationship(data.unionId, UnionRelationType.bad);
        }
    }
}
