/*
 * Runs the main city interface: the top panels showing resources and player info, the tips and
 * badges, the expandable menu of secondary functions, and the latest chat lines. origin_Start
 * registers this view with MainInterfaceCtr and hooks up the button and GlobalED listeners. It
 * then builds the troop info, queue and GM child components, fills every panel from the DataMgr
 * singleton and starts a one-second clock timer. After that, GlobalED events redraw single labels
 * or badges from DataMgr. Most click handlers first collapse the secondary menu, tracked by
 * isDisplayFunction, and then push a scene or open a controller's view. destroy must run when the
 * view goes away, so the listeners, the clock and recruit timers and the controller's view
 * reference do not outlive it.
 */
using SimpleJSON;
using SM;
using Data.Beans;
using Message;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using GDGeek;


public class MainInterfaceView : ComponentEx
{
	public TroopInfoGroup troopInfoGroup;
	public QueneListComponent queneListCom;
	public MapBuild mapBuild;

	public Transform ui_MainInterfaceView;

    public Transform ui_TouchMask;
    public Transform ui_PanelQueue;

    //1据点信息
    public Transform ui_PanelTopLeft;
    public Transform ui_PanelMapBuild;
    //1权势页
    public Transform ui_PanelTopRight;
    //1资源产量
    public Transform ui_PanelDown;
    //1二级界面
    public Button ui_MissionButton;
    public Text ui_MissionText;

	public Transform ui_MissionTip;
	public Text ui_MissionTipNum;

	public Transform ui_MissFinishTipImage;


    public Button ui_SwitchInfoButton;
    public Button ui_ResourceButton;
    public Transform ui_PanelTroopInfo;
    public Button ui_PlayInfoPanel;
    public Transform ui_SwitchButton;

    public Image ui_SteelIcon;
    public Image ui_CrystalIcon;
    public Image ui_HydrogenIcon;
    public Image ui_WaterIcon;
    public Text ui_SteelText;
    public Text ui_CrystalText;
    public Text ui_HydrogenText;
    public Text ui_WaterText;
    public Text ui_NameText;
    public Text ui_OccupyText;
    public Text ui_TimeText;
    public Text ui_Occupy2Text;
    public Text ui_LeaderText;
    public Text ui_PrestigeText;
    public Transform ui_TipsPanel;

    public Button ui_MailTip;
    public Text ui_NewMailNumTxt;
    public Transform ui_MailTipImage;

    public Button ui_BattleReportTip;
    public Text ui_NewBattleReportNumTxt;

    public Button ui_NewbieBuffTip;

    public Button ui_ActivityTip;
	public Transform ui_ActivityBg;
	public Text ui_ActivityNumTxt;

    public Button ui_YuekaTip;

    public Transform ui_UnionTipImage;
    public Image ui_RecruitTipImage;
    public Text ui_RecruitTipNum;

    public Button ui_AddMoneyButton;
    public Button ui_AddShandianButton;
    public Button ui_Locationbg;
    public Button ui_CollectionButton;
    public Button ui_WorldMapButton;

    public Text ui_LocationNum;
    public Text ui_GoldNum;
    public Text ui_MoneyNum;
    public Text ui_ShandianNum;

    public Image ui_GoldIcon;
    public Image ui_MoneyIcon;
    public Image ui_ShandianIcon;

    public Button ui_RecruitButton;
    public Button ui_DisplayButton;
    public Button ui_BaseButton;
    public Button ui_HerosButton;
    public Button ui_SkillsButton;
    public Button ui_ArmsButton;
    public Button ui_InteriorButton;
    public Button ui_ChatButton;
    public Button ui_RankButton;
    public Button ui_PowerButton;
    public Button ui_UnionButton;
    public Button ui_WorldButton;    public Image ui_WorldButtonTip;
    public Button ui_BattlefieldButton;
    public Button ui_MailButton;
    public Button ui_ActivityButton;
    public Button ui_EnbuButton;
    public Button ui_SettingButton;
    public Button ui_HelpButton;
    public Button ui_NoticeButton;    public Image ui_NoticeButtonTip;
    public Button ui_RechargeButton;

    public Text ui_RecruitText;
    public Text ui_BaseText;
    public Text ui_HerosText;
    public Text ui_SkillsText;
    public Text ui_ArmsText;
    public Text ui_InteriorText;
    public Text ui_RankText;
    public Text ui_PowerText;
    public Text ui_UnionText;
    public Text ui_WorldText;
    public Text ui_BattlefieldText;
    public Text ui_MailText;
    public Text ui_ActivityText;
    public Text ui_EnbuText;
    public Text ui_SettingText;
    public Text ui_HelpText;
    public Text ui_NoticeText;
    public Text ui_RechargeText;

    public Transform ui_UnreadMessagesBg;
    public Transform ui_PanelMoreFunctionBg;
    public Transform ui_ChatContent;

    public Text ui_LatestChatTxt;
    public Text ui_UnreadText;
    public Transform ui_MoreFuncImageBg;
    //GM
    public Transform ui_GMPanel;

    /// <summary>
    /// True while the resource button is shown in place of the player info panel. Only OnSwitchInfo
    /// flips it.
    /// </summary>
    private bool isDisplayRes;
    /// <summary>
    /// True while the secondary function panel is expanded to 300 high, false when it is collapsed
    /// to 90. Handlers check it before calling OnDisplay, because OnDisplay toggles rather than
    /// closes.
    /// </summary>
    private bool isDisplayFunction;
    /// <summary>
    /// Handle of the delayed call that re-enables ui_DisplayButton. The callback uses it to stop
    /// its own coroutine.
    /// </summary>
    private long btnEnable;
    /// <summary>
    /// Handle of the delayed call that re-enables ui_SwitchInfoButton, used the same way as
    /// btnEnable.
    /// </summary>
    private long switchBtnEnable;

    /// <summary>
    /// Count of clock ticks since leadership was last raised by displayTime. It is reset to 0 when
    /// the configured interval is reached.
    /// </summary>
    private long prestigeInterval;
    /// <summary>
    /// Id of the repeating clock timer that drives displayTime. origin_Start stops the old timer
    /// before storing a new id here, and destroy stops it.
    /// </summary>
    private long timerid;
    /// <summary>
    /// Id of the countdown timer that drives showNewbieBuffTime. It is replaced each time
    /// showNewbieBuff sees a deadline.
    /// </summary>
    private long newbiebuffTimeId;

    private long heroId = -1;
    private int baseId = 13001;
    private int posIndex = 1;
    private Message.SkillInfo skillInfo;
    private int index;
    private List<long> heroIds = new List<long>();

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
	}

    /// <summary>
    /// The order of steps matters here. queneListCom and troopInfoGroup are created before
    /// displayView, because disPlayQuene inside it calls queneListCom.addQueneEvent and would fail
    /// on a null component.
    /// </summary>
    public override void origin_Start(params object[] param)
	{
		base.origin_Start(param);
        SingletonBehaviour<AudioManager>.Singleton.PlayBGMById(1);
		this.gameObject.SetActive (true);
		SingletonEx<MainInterfaceCtr>.instance.view = this;
        // Stays hidden until showMapBuildView builds MapBuild on this panel and shows it.
        ui_PanelMapBuild.gameObject.SetActive(false);
        AddListener();
        // Points the main UI canvas at the camera owned by the CommonCtr view, which must already
        // exist when this view starts.
        ui_MainInterfaceView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        troopInfoGroup = new TroopInfoGroup();
        queneListCom = new QueneListComponent();
        queneListCom.DoStart(ui_PanelQueue.gameObject);
        troopInfoGroup.DoStart(ui_PanelTroopInfo.gameObject);

		// Sets the icons, fills every text panel and refreshes all tip badges once. Later changes
		// arrive through the GlobalED listeners registered just above.
		displayView ();

        displayTaskCompNum();

        // Attaches the shared touch handler to the full-screen touch mask.
        ui_TouchMask.gameObject.AddComponent<CommonTouchHandle>();

		// Stops any clock left from an earlier start before adding a new one, so that a single
		// timer drives displayTime. displayTime is then called on each one-second tick.
		TimeInfoMgr.instance.StopTimer (timerid);
		timerid = TimeInfoMgr.instance.AddTimer (1f, displayTime);

        showBtnTxt();

        //GM

        GMComponet gmComponet = new GMComponet();
        gmComponet.DOStart(ui_GMPanel.gameObject);

        // Marks the main interface as loaded before the newbie guide is asked to display. The
        // guide is shown only when NewbieCtr reports it open.
        SingletonEx<CommonCtr>.instance.loadMain = true;
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
		    SingletonEx<CommonCtr>.instance.displayGuide();
	}

    /// <summary>
    /// Fills the button captions from the language table by numeric id, so the captions follow the
    /// active language table rather than the text stored in the scene.
    /// </summary>
    public void showBtnTxt()
    {
        ui_MissionText.text = BeanFactory.getLanguageContent(10055);

        ui_RecruitText.text = BeanFactory.getLanguageContent(10057);
        ui_BaseText.text = BeanFactory.getLanguageContent(10056);
        ui_HerosText.text = BeanFactory.getLanguageContent(10242);
        ui_ArmsText.text = BeanFactory.getLanguageContent(10113);
        ui_InteriorText.text = BeanFactory.getLanguageContent(10091);
        ui_RankText.text = BeanFactory.getLanguageContent(10292);
        ui_PowerText.text = BeanFactory.getLanguageContent(10265);
        ui_UnionText.text = BeanFactory.getLanguageContent(10088);
        ui_WorldText.text = BeanFactory.getLanguageContent(20264);
        ui_BattlefieldText.text = BeanFactory.getLanguageContent(10083);
        ui_MailText.text = BeanFactory.getLanguageContent(20180);
        ui_EnbuText.text = BeanFactory.getLanguageContent(20212);
        ui_SettingText.text = BeanFactory.getLanguageContent(20129);
        ui_NoticeText.text = BeanFactory.getLanguageContent(10306);
    }

	/// <summary>
	/// Wires every button to its handler and subscribes the refresh methods to GlobalED events.
	/// Only the player info button clears its old listeners first, so it cannot end up with a
	/// duplicate handler. Both the activity button and the activity tip open OnActivity. Both union
	/// notices go to showUnionTipIcon, which picks the right list itself. Each GlobalED
	/// subscription here is matched by a removeListener call in destroy.
	/// </summary>
	protected void AddListener()
	{
		this.ui_MissionButton.onClick.AddListener (this.OnMission);
		this.ui_SwitchInfoButton.onClick.AddListener (this.OnSwitchInfo);
		this.ui_ResourceButton.onClick.AddListener (this.OnResource);
		this.ui_PlayInfoPanel.onClick.RemoveAllListeners();
		this.ui_PlayInfoPanel.onClick.AddListener (this.onPlayerInfo);
        this.ui_AddMoneyButton.onClick.AddListener (this.OnAddMoney);
		this.ui_AddShandianButton.onClick.AddListener (this.OnAddShandian);
        this.ui_Locationbg.onClick.AddListener(this.OnLocation);
		this.ui_CollectionButton.onClick.AddListener (this.OnCollect);
        this.ui_WorldMapButton.onClick.AddListener(this.OnWorldMap);

        this.ui_RecruitButton.onClick.AddListener (this.OnRecruit);
		this.ui_DisplayButton.onClick.AddListener (this.OnDisplay);
        this.ui_BaseButton.onClick.AddListener (this.OnBase);
		this.ui_HerosButton.onClick.AddListener (this.OnHeros);
		this.ui_SkillsButton.onClick.AddListener (this.OnSkills);
		this.ui_ArmsButton.onClick.AddListener (this.OnArms);
		this.ui_InteriorButton.onClick.AddListener (this.OnInteriort);
		this.ui_ChatButton.onClick.AddListener (this.OnChat);
		this.ui_RankButton.onClick.AddListener (this.OnRank);
		this.ui_PowerButton.onClick.AddListener (this.OnPower);
		this.ui_UnionButton.onClick.AddListener (this.OnUnion);
		this.ui_WorldButton.onClick.AddListener (this.OnWorld);
		this.ui_BattlefieldButton.onClick.AddListener (this.OnBattlefield);
		this.ui_MailButton.onClick.AddListener (this.OnMail);
		this.ui_ActivityButton.onClick.AddListener (this.OnActivity);
		this.ui_EnbuButton.onClick.AddListener (this.OnEnbu);
		this.ui_SettingButton.onClick.AddListener (this.OnSetting);
		this.ui_HelpButton.onClick.AddListener (this.OnHelp);
		this.ui_NoticeButton.onClick.AddListener (this.OnNotice);
		this.ui_RechargeButton.onClick.AddListener (this.OnRecharge);

        this.ui_MailTip.onClick.AddListener(this.OnMailTip);
        this.ui_BattleReportTip.onClick.AddListener(this.OnBattleReportTip);
        this.ui_NewbieBuffTip.onClick.AddListener(this.OnNewbieBuffTip);
        this.ui_ActivityTip.onClick.AddListener(this.OnActivity);

		// Handlers whose BaseEvent parameter defaults to null serve both as event listeners and as
		// direct calls from displayView and displayAllTips.
		GlobalED.addListener(EventId.onUpdateRes, updateRes);
        GlobalED.addListener(EventId.onUpdateLandAndForces, updateLandAndForces);
        GlobalED.addListener(EventId.onUpdateFame, updateFrame);
        GlobalED.addListener(EventId.MailRefreshView, showUnreadMailTip);
        GlobalED.addListener(EventId.Chat_ChatTipChanges, showUnreadChatTipIcon);
        GlobalED.addListener(EventId.Chat_ReceiveNotice, showLatestChatContetn);
        GlobalED.addListener (EventId.onUpdateTaskList, refreshTaskCompNum);
        GlobalED.addListener(EventId.onRoleDataUpdate, refeshRoleBaseData);

        GlobalED.addListener(EventId.updateUnreadWarReportNum, updateUnreadReport);

        GlobalED.addListener(EventId.guideToBattle, guideToBattle);

        GlobalED.addListener(EventId.onUnionInviteMeNotice, showUnionTipIcon);
        GlobalED.addListener(EventId.onUserApplyUniomNotice, showUnionTipIcon);

        GlobalED.addListener(EventId.onRecruitInfoListChanged, showRecruitHeroTipIcon);

        GlobalED.addListener(EventId.onRewardCountNotice, updateChronicleRewardCount);

        GlobalED.addListener(EventId.newAnnounceNotcie, showNewAnnounceTip);
    }

	/// <summary>
	/// Unsubscribes every GlobalED listener added in AddListener. This stops the global dispatcher
	/// from calling into a view that is gone.
	/// </summary>
	public void destroy()
	{
        GlobalED.removeListener(EventId.onUpdateRes, updateRes);
        GlobalED.removeListener(EventId.onUpdateLandAndForces, updateLandAndForces);
        GlobalED.removeListener(EventId.onUpdateFame, updateFrame);
        GlobalED.removeListener(EventId.MailRefreshView, showUnreadMailTip);
        GlobalED.removeListener(EventId.Chat_ChatTipChanges, showUnreadChatTipIcon);
        GlobalED.removeListener(EventId.Chat_ReceiveNotice, showLatestChatContetn);
        GlobalED.removeListener(EventId.onUpdateTaskList, refreshTaskCompNum);
        GlobalED.removeListener(EventId.onRoleDataUpdate, refeshRoleBaseData);
        GlobalED.removeListener(EventId.updateUnreadWarReportNum, updateUnreadReport);

        GlobalED.removeListener(EventId.guideToBattle, guideToBattle);

        GlobalED.removeListener(EventId.onUnionInviteMeNotice, showUnionTipIcon);
        GlobalED.removeListener(EventId.onUserApplyUniomNotice, showUnionTipIcon);

        GlobalED.removeListener(EventId.onRecruitInfoListChanged, showRecruitHeroTipIcon);

        GlobalED.removeListener(EventId.onRewardCountNotice, updateChronicleRewardCount);

        GlobalED.removeListener(EventId.newAnnounceNotcie, showNewAnnounceTip);

        // Clears the controller's reference, so MainInterfaceCtr no longer reaches this instance.
        // The clock and recruit countdown timers are stopped after this.
        SingletonEx<MainInterfaceCtr>.instance.view = null;
        TimeInfoMgr.instance.StopTimer(timerid);
        TimeInfoMgr.instance.StopTimer(recruitTimerId);
    }

    /// <summary>
    /// The role data event updates only the decree counter, in the same "value/limit" form as
    /// displayTopRight. For example, a value of 12 with a limit of 50 shows "12/50".
    /// </summary>
    private void refeshRoleBaseData(BaseEvent evt)
    {
        ui_ShandianNum.text = SingletonEx<DataMgr>.instance.user.decree_limit.value.ToString() + "/" + SingletonEx<DataMgr>.instance.user.decree_limit.limit.ToString();
    }

    private void updateUnreadReport(BaseEvent evt)
    {
        showUnreadReportTip();
    }

    /// <summary>
    /// Expects evt.Data to be a WarReport. The `as` casts give null for any other payload, and that
    /// null is passed to both BattleReportCtr and FightCtr. The personal report flag and
    /// guideReport are set before the battle report scene is pushed, and the battle is entered
    /// after the push.
    /// </summary>
    private void guideToBattle(BaseEvent evt)
    {
        SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = true;
        SingletonEx<BattleReportCtr>.instance.guideReport = evt.Data as WarReport;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BattleReport, typeof(SceneNormal));
        SingletonEx<FightCtr>.instance.EnterTheBattle(evt.Data as WarReport);
    }

    private void refreshTaskCompNum(BaseEvent evt)
    {
        displayTaskCompNum();
    }

    /// <summary>
    /// Counts finished tasks in DataMgr's task dictionary to drive the mission badge. With 3
    /// finished tasks the badge reads "3", and the finish image is shown with its GuideNotice
    /// enabled. With 0, the badge and the image are hidden and GuideNotice is disabled.
    /// getOrAddComponent makes sure GuideNotice exists in both branches, so disabling it never
    /// meets a missing component.
    /// </summary>
    private void displayTaskCompNum()
    {
        int num = 0;
        foreach (var task in SingletonEx<DataMgr>.instance.taskListDic.Values)
        {
            if (task.isFinished)
            {
                num ++;
            }
        }
        if (num > 0)
        {
            ui_MissionTipNum.text = num.ToString();
            ui_MissionTip.gameObject.SetActive(true);

            ui_MissFinishTipImage.gameObject.getOrAddComponent<GuideNotice>().enabled = true;
            ui_MissFinishTipImage.gameObject.SetActive(true);
        }
        else
        {
            ui_MissionTip.gameObject.SetActive(false);
            ui_MissFinishTipImage.gameObject.getOrAddComponent<GuideNotice>().enabled = false;
            ui_MissFinishTipImage.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// The null default lets code outside event dispatch refresh the view directly. It redraws the
	/// four resource lines and the top-right coordinate, coin, token and decree labels.
	/// </summary>
	public void updateRes(BaseEvent evt = null) 
	{
		disPlayRes ();
		displayTopRight ();
	}

	/// <summary>
	/// Each label is a rich text string: a language-table caption in one color, two spaces, then
	/// the value in a second color. For example, land 5 of 20 renders the caption followed by
	/// "5/20". Forces have no limit, so only the value is shown.
	/// </summary>
	public void updateLandAndForces(BaseEvent evt) 
	{
        ui_OccupyText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10051) + "</color>" + "  " +
            "<color=#e3fffe>" + SingletonEx<DataMgr>.instance.user.land.value + "/" + SingletonEx<DataMgr>.instance.user.land.limit + "</color> ";
        //10051 占地
		ui_PrestigeText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10053) + "</color>" + "  " + 
            "<color=#e3fffe>" + SingletonEx<DataMgr>.instance.user.forces + "</color> ";
        //10053势力值
	}

    /// <summary>
    /// A fame update redraws the land and leadership lines. Leadership is shown as prestige value
    /// over prestige limit.
    /// </summary>
    private void updateFrame(BaseEvent evt)
    {
        ui_OccupyText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10051) + "</color>" + "  " + 
            "<color=#e3fffe>" + SingletonEx<DataMgr>.instance.user.land.value + "/" + SingletonEx<DataMgr>.instance.user.land.limit + "</color> ";
        //10051 占地
        ui_LeaderText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10052) + "</color>" + "  " + "<color=#e3fffe>" + 
            SingletonEx<DataMgr>.instance.user.prestige.value + "/" + SingletonEx<DataMgr>.instance.user.prestige.limit + "</color> "; //10052领导力
    }

	/// <summary>
	/// Sets the seven top-bar icon sprites from the icon table by fixed ids, then fills the texts
	/// and tips. Each fill reads current DataMgr values, so this must run after the user data is
	/// loaded.
	/// </summary>
	private void displayView()
	{
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SteelIcon, BeanFactory.getIconNameBeanById(1).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_CrystalIcon, BeanFactory.getIconNameBeanById(2).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HydrogenIcon, BeanFactory.getIconNameBeanById(3).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_WaterIcon, BeanFactory.getIconNameBeanById(4).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_GoldIcon, BeanFactory.getIconNameBeanById(6).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MoneyIcon, BeanFactory.getIconNameBeanById(7).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ShandianIcon, BeanFactory.getIconNameBeanById(44).pic);
        
        disPlayRes();
        displayPlayerInfo();

        displayTopRight();
        disPlayQuene();

        displayAllTips();
	}

    /// <summary>
    /// Fades the three info panels and the queue panel out or back in. The running tweens are
    /// killed first. Without that, a fade-out still in flight would finish after a fade-in began,
    /// and its OnComplete would deactivate the panel again. On fade-out, only the three info panels
    /// are deactivated when their one-second fade ends. The queue panel fades in 0.5 s and stays
    /// active.
    /// </summary>
    public void fadeView(bool isFade)
    {
        Hashtable args = new Hashtable();
        args.Add ("alpha", 0);
        args.Add ("time", 1f);
        this.ui_PanelTopLeft.gameObject.GetComponent<CanvasGroup>().DOKill();
        this.ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOKill();
        this.ui_PanelTopRight.gameObject.GetComponent<CanvasGroup>().DOKill();
        this.ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOKill();
        if (isFade)
        {
            this.ui_PanelTopLeft.gameObject.GetComponent<CanvasGroup>().DOFade(0, 1f).OnComplete(()=>ui_PanelTopLeft.gameObject.SetActive(false));
            this.ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(0, 1f).OnComplete(()=>ui_PanelDown.gameObject.SetActive(false));
            this.ui_PanelTopRight.gameObject.GetComponent<CanvasGroup>().DOFade(0, 1f).OnComplete(()=>ui_PanelTopRight.gameObject.SetActive(false));
            this.ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
        }
        else
        {
            // Inactive panels are reactivated before fading up, since a deactivated object would
            // not be seen during the tween.
            ui_PanelTopLeft.gameObject.SetActive(true);
            ui_PanelDown.gameObject.SetActive(true);
            ui_PanelTopRight.gameObject.SetActive(true);
            this.ui_PanelTopLeft.gameObject.GetComponent<CanvasGroup>().DOFade (1, 1f);
            this.ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1f);
            this.ui_PanelTopRight.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1f);
            this.ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1.5f);
        }
    }

	/// <summary>任务</summary>
	private void OnMission()
	{
        if (isDisplayFunction)
        {
            OnDisplay();
        }
		UnityEngine.Debug.LogError("任务");
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Task, typeof(SceneNormal));
    }

    /// <summary>改变ui展示</summary>
    private void OnSwitchInfo()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        // The button stays disabled for 0.5 s, matching the rotation time, so a second click
        // cannot start a new flip mid-animation. iTween's RotateBy multiplies the amount by 360,
        // so -0.5 and 0.5 are half turns in opposite directions.
        ui_SwitchInfoButton.enabled = false;
        isDisplayRes = !isDisplayRes;
        ui_PlayInfoPanel.gameObject.SetActive(!isDisplayRes);
        ui_ResourceButton.gameObject.SetActive(isDisplayRes);
        if (isDisplayRes)
        {
            iTween.RotateBy(ui_SwitchButton.gameObject, new Vector3(0, 0, -0.5f), 0.5f);
        }
        else
        {
            iTween.RotateBy(ui_SwitchButton.gameObject, new Vector3(0, 0, 0.5f), 0.5f);
        }
        // After 0.5 s the switch button is usable again. The callback then stops the coroutine
        // stored in switchBtnEnable.
        switchBtnEnable = CoroutineManager.Singleton.delayedCall(0.5f, ()=>{
            ui_SwitchInfoButton.enabled = true;
            CoroutineManager.Singleton.stopCoroutine(switchBtnEnable);
        });
    }

    /// <summary>资源</summary>
    private void OnResource()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_PersonalInfo, typeof(SceneNormal));
    }

    /// <summary>点击玩家信息</summary>
    private void onPlayerInfo()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_PersonalInfo, typeof(SceneNormal));
    }

    /// <summary>显示资源</summary>
    private void disPlayRes()
    {
        // Each resource label has two lines. The first is the caption and the hourly rise, for
        // example " +120/h". The second is the current amount, colored by
        // ToolsEx.getResLimitColor, whose opening tag is closed by the "</color>" that follows,
        // then "/" and the shared warehouse capacity. All four resources are measured against the
        // same warehouse value, and both numbers pass through ToolsEx.intTransformStringKTM.
        this.ui_SteelText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10046) + "</color>" + " <color=#e3fffe> +" + SingletonEx<DataMgr>.instance.user.steelRise +"/h</color> " 
            + "\n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.steel)  + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.steel) +"</color>" + " <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";

        this.ui_CrystalText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10047) + "</color>" + " <color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.crystalRise + "/h</color> " 
            + "\n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.crystal) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.crystal) + "</color>" + " <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";

        this.ui_HydrogenText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10048) + "</color>" + " <color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.HRise + "/h</color> " 
            + "\n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.H) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.H) + "</color>" + " <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";

        this.ui_WaterText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10049) + "</color> " + "<color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.waterRise + "/h</color> " 
            + "\n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.water) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.water) +"</color>" + " <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";
        //10048 10049 10047 10046
    }

    /// <summary>显示势力等信息</summary>
    private void displayPlayerInfo()
    {
        // Writes the name, land, leadership and forces lines in the same caption-plus-value rich
        // text format as updateLandAndForces.
        ui_NameText.text =  "<color=#96ebf8>" + BeanFactory.getLanguageContent(10050) + "</color>" +  "  " +  
            "<color=#e3fffe>" +  SingletonEx<DataMgr>.instance.user.userName + "</color> ";
        ui_OccupyText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10051) + "</color>" + "  " +
            "<color=#e3fffe>" +  SingletonEx<DataMgr>.instance.user.land.value + "/" + SingletonEx<DataMgr>.instance.user.land.limit + "</color> ";
       //10051显示占地
        ui_Occupy2Text.text = "<color=#96ebf8>" + "占地" + "</color>" + "  " + 
            "<color=#e3fffe>" + "?/?" + "</color> ";
        ui_LeaderText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10052) + "</color>" + "  " +
            "<color=#e3fffe>" +  SingletonEx<DataMgr>.instance.user.prestige.value + "/" + SingletonEx<DataMgr>.instance.user.prestige.limit + "</color> ";
        //10052显示领导力
		ui_PrestigeText.text ="<color=#96ebf8>" + BeanFactory.getLanguageContent(10053) + "</color>" + "  " + 
            "<color=#e3fffe>" +  SingletonEx<DataMgr>.instance.user.forces + "</color> ";
        //10053显示势力值
    }

    /// <summary>显示领导力</summary>
    private void displayPrestige()
    {
        // Guards against a missing label, since this runs from the clock timer as well as from
        // startup.
        if (ui_LeaderText != null)
        {
            ui_LeaderText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10052) + "</color>" +  "  " +
                "<color=#e3fffe>" + SingletonEx<DataMgr>.instance.user.prestige.value + "/" + SingletonEx<DataMgr>.instance.user.prestige.limit + "</color> ";
        }
    }

    /// <summary>显示游戏时间</summary>
    private void displayTime()
    {
        // Runs on each clock tick. The tick counter climbs until it equals the value of config
        // bean 83, then leadership is raised by one through DataMgr and the counter restarts. With
        // a configured value of 60, for example, leadership rises by one every 60 ticks. The
        // comparison uses ==, so the counter only restarts on the exact tick, and only while a
        // prestige object exists.
        Data.Beans.t_anythingBean timeInterval = BeanFactory.getAnythingBean(83);
        this.prestigeInterval ++;
        if (this.prestigeInterval == timeInterval.value)
        {
            if (SingletonEx<DataMgr>.instance.user.prestige != null)
            {
                this.prestigeInterval = 0;
                SingletonEx<DataMgr>.instance.updatePrestige(SingletonEx<DataMgr>.instance.user.prestige.value + 1);
                displayPrestige();
            }
        }

        // The leadership step above still runs when the time label is missing; only the clock text
        // is skipped.
        if (this.ui_TimeText == null)
        {
            return;
        }
        // Shows TimeInfoMgr's current time converted to local time in 24-hour form, for example
        // "14:05:09".
        this.ui_TimeText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10054) + "</color>" +  "  " + "<color=#e3fffe>" + TimeInfoMgr.instance.Now.ToLocalTime().ToString("HH:mm:ss") + "</color> ";
        //10054服务器时间
    }

    /// <summary>添加金币</summary>
    private void OnAddMoney()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        GameStoreCaller.openStore(null, 2);
    }

    /// <summary>添加闪电</summary>
    private void OnAddShandian()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<BuyEnergyCtr>.instance.openBuyEnergyView();
    }

    /// <summary>打开定位界面</summary>
    private void OnLocation()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
    }

    /// <summary>打开收藏</summary>
    private void OnCollect()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<MapMarkCtr>.instance.openMapMarkView();
    }

    /// <summary>打开卫星地图</summary>
    private void OnWorldMap()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
		SingletonEx<SatelliteMapsCtr>.instance.openSatelliteView();
    }

    /// <summary>显示右上坐标等</summary>
    private void displayTopRight()
    {
        // Shows the region map's current centre coordinate as "x,y", for example "120,45". It also
        // shows coins, tokens and the decree value over its limit.
        this.ui_LocationNum.text = RegionMapManager.instance.CurrentCenterCoord.x + "," + RegionMapManager.instance.CurrentCenterCoord.y;
        this.ui_GoldNum.text = SingletonEx<DataMgr>.instance.user.Coin.ToString();
        this.ui_MoneyNum.text = SingletonEx<DataMgr>.instance.user.token.ToString();
        this.ui_ShandianNum.text = SingletonEx<DataMgr>.instance.user.decree_limit.value.ToString() + "/" + SingletonEx<DataMgr>.instance.user.decree_limit.limit.ToString();
    }

    /// <summary>
    /// Redraws only the coordinate label, for callers that move the map centre without touching
    /// resources.
    /// </summary>
    public void disPlayCurLocation()
    {
        this.ui_LocationNum.text = RegionMapManager.instance.CurrentCenterCoord.x + "," + RegionMapManager.instance.CurrentCenterCoord.y;
    }

    /// <summary>隐藏二级功能按钮</summary>
    public void hideFunctionPanel()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
    }

    /// <summary>招募hero</summary>
    private void OnRecruit()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
		SingletonEx<RecruitHeroCtr>.instance.openRecruitHeroView();
    }

    /// <summary>展开二级界面</summary>
    private void OnDisplay()
    {
        // Toggles the secondary function panel. The background keeps its width and tweens its
        // height to 300 when opened or 90 when closed, over 0.5 s. The display button rotates half
        // a turn and is disabled for the same 0.5 s, so a second toggle cannot start
        // mid-animation.
        this.isDisplayFunction = !this.isDisplayFunction;
        ui_DisplayButton.enabled = false;
        Vector2 backgroundSize = ui_PanelMoreFunctionBg.gameObject.GetComponent<RectTransform>().sizeDelta;
        if (this.isDisplayFunction)
        {
            iTween.RotateBy(ui_DisplayButton.gameObject, new Vector3(0, 0, -0.5f), 0.5f);

            ui_PanelMoreFunctionBg.gameObject.GetComponent<RectTransform>().DOSizeDelta(new Vector2(backgroundSize.x, 300), .5f);
        }
        else
        {
            iTween.RotateBy(ui_DisplayButton.gameObject, new Vector3(0, 0, 0.5f), 0.5f);

            ui_PanelMoreFunctionBg.gameObject.GetComponent<RectTransform>().DOSizeDelta(new Vector2(backgroundSize.x, 90), .5f);
        }

        // Re-enables the display button once the tweens have run, then stops the coroutine stored
        // in btnEnable.
        btnEnable = CoroutineManager.Singleton.delayedCall(0.5f, ()=>{
            ui_DisplayButton.enabled = true;
            CoroutineManager.Singleton.stopCoroutine(btnEnable);
        });
    }

    /// <summary>创建基地</summary>
    private void OnBase()
    {
		UnityEngine.Debug.LogError("onbase");
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        // A fresh CityTroopGroup is built and its cityTroop is stored on the city view model
        // before the overview scene is pushed, so the scene reads current cities when it opens.
        CityTroopGroup allCity = new CityTroopGroup();
        SingletonEx<CityViewCtr>.instance.Model.curStarCities = allCity.cityTroop;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_CityOverview, typeof(SceneNormal));
    }

    /// <summary>聊天</summary>
    private void OnChat()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<ChatCtr>.instance.openChatView(-1, string.Empty);
    }

	/// <summary>将领</summary>
    private void OnHeros()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<HeroCardInterfaceCtr>.instance.show(HeroCardShowTypeEnum.heroView);
    }

    /// <summary>技能</summary>
    private void OnSkills()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
    }

    /// <summary>兵种</summary>
    private void OnArms()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_SoldierMian, typeof(SceneNormal));
    }

    /// <summary>内政</summary>
    private void OnInteriort()
    {
         if (isDisplayFunction)
        {
            OnDisplay();
        }
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Interior, typeof(SceneNormal));
    }

    /// <summary>排行榜</summary>
    private void OnRank()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<ReqCtr>.instance.reqRank();
    }

    /// <summary>强者</summary>
    private void OnPower()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_PersonalInfo, typeof(SceneNormal));
    }

    /// <summary>联盟</summary>
    private void OnUnion()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }

		// A union id of 0 or -1 is treated as having no union and opens the join view. Any other
		// id opens that union's main view. showUnionTipIcon instead tests for an id above 0.
		if(SingletonEx<DataMgr>.instance.user.myUnion.unionId == 0 || SingletonEx<DataMgr>.instance.user.myUnion.unionId == -1)
		{
			SingletonEx<JoinUnionCtr>.instance.openJoinUnionView();
		}
		else
		{
            SingletonEx<UnionMainCtr>.instance.openUnionMainView(SingletonEx<DataMgr>.instance.user.myUnion.unionId);
		}
    }

    /// <summary>世界记录</summary>
    private void OnWorld()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<ReqCtr>.instance.reqCheckChronicle();
    }

    /// <summary>战场</summary>
    private void OnBattlefield()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = true;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BattleReport, typeof(SceneNormal));
    }

    /// <summary>战报界面</summary>
    private void OnBattleReportTip()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = true;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BattleReport, typeof(SceneNormal));
    }

    /// <summary>新手保护罩</summary>
    private void OnNewbieBuffTip()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_NewbieBuff, typeof(SceneNormal));
    }

    /// <summary>邮件</summary>
    private void OnMail()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        // Opens the mail view on the type DataMgr reports for unread mail. OnMailTip does the
        // same, so both entry points land on the same tab.
        SingletonEx<MailMainCtr>.instance.openMailMainView(SingletonEx<DataMgr>.instance.getUnreadMailType());
    }

    /// <summary>新邮件提示按钮</summary>
    private void OnMailTip()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<MailMainCtr>.instance.openMailMainView(SingletonEx<DataMgr>.instance.getUnreadMailType());
    }

    /// <summary>活动界面</summary>
    private void OnActivity()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Activity, typeof(SceneNormal));
    }
    /// <summary>黑名单</summary>
    private void OnEnbu()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        SingletonEx<BlackListCtr>.instance.openBlackListView();
    }

    /// <summary>设置</summary>
    private void OnSetting()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Setting, typeof(SceneNormal));
    }

    /// <summary>帮助</summary>
    private void OnHelp()
    {
		if (isDisplayFunction)
		{
			OnDisplay();
		}
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Help, typeof(SceneNormal));
    }

    /// <summary>公告</summary>
    private void OnNotice()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        // Passes the current new-announcement flag, so the announcement view knows whether unseen
        // notices exist.
        SingletonEx<AnnouncementCtr>.instance.openAnnounceView(SingletonEx<DataMgr>.instance.hasNewAnnounce);
    }

    /// <summary>充值</summary>
    private void OnRecharge()
    {
        if (isDisplayFunction)
        {
            OnDisplay();
        }
        GameStoreCaller.openStore(null, 0);
    }

    /// <summary>显示当前队列</summary>
    private void disPlayQuene()
    {
        // Only the player's march events are handed to the queue component, as one array.
        List<CityBuildEvent> buildLists = SingletonEx<DataMgr>.instance.getCityBuildEventByCityId(-1);
        List <MarchEvtModel>marchEvents = SingletonEx<DataMgr>.instance.getMyMarchEvents();
        queneListCom.addQueneEvent(marchEvents.ToArray());
    }

    /// <summary>进入战斗界面</summary>
    private void toFightView()
    {
        // Hides the region map before the fight scene is pushed, so the map is not drawn beneath
        // the fight view.
        RegionMapManager.instance.isHideRegionMap(true);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_FightMainInterface, typeof(SceneNormal));
    }

    /// <summary>
    /// MapBuild is created and bound to its panel on the first call only. Later calls reuse it and
    /// just pass the new star id and coordinate to show.
    /// </summary>
    public void showMapBuildView(int starId, UnityEngine.Vector2 coord)
    { 
		if (mapBuild == null) 
		{
			mapBuild = new MapBuild();
			mapBuild.DoStart (ui_PanelMapBuild.gameObject);
		}
		mapBuild.show (starId, coord);
    }

    /// <summary>
    /// Refreshes every badge and tip once at startup. showUnreadChatTip also creates ChatComlist,
    /// which showLatestTwoChat inserts into, so it runs here before any chat line is added on this
    /// path.
    /// </summary>
    private void displayAllTips()
    {
        this.showUnreadMailTip();

        this.showUnreadChatTip();

        this.showUnreadReportTip();

        this.showUnionTipIcon();

        this.showRecruitHeroTipIcon();

        this.showNewbieBuff();

		this.updateChronicleRewardCount();

        this.showNewAnnounceTip();

        this.showActivityTip();
    }

    /// <summary>
    /// Shows the recruit badge with the count from recruitInfoTipNum, or hides it when the count is
    /// 0 or less. This call can also reschedule the recruit countdown timer.
    /// </summary>
    private void showRecruitHeroTipIcon(BaseEvent evt = null)
    {
        int tipNum = this.recruitInfoTipNum();
        if (tipNum > 0)
        {
            this.ui_RecruitTipImage.gameObject.SetActive(true);
            this.ui_RecruitTipNum.text = tipNum.ToString();
        }
        else
        {
            this.ui_RecruitTipImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Id of the one-shot timer set by recruitInfoTipNum to recount when the recruit queue entry
    /// finishes. destroy stops it.
    /// </summary>
    private long recruitTimerId = 0;

    private void reeCountdownCb()
    {
        showRecruitHeroTipIcon();
    }

    /// <summary>
    /// Sums recruit tips over DataMgr's recruit entries, skipping entries with no table row. Only
    /// the first type 1 entry met in dictionary order counts. It adds 1 if it has finished;
    /// otherwise a one-shot timer for its remaining seconds calls reeCountdownCb, which recounts.
    /// Type 4 entries add their remainCount and other types add their tipType. Example: a finished
    /// type 1 entry, a type 4 entry with remainCount 2 and another with tipType 1 give 4.
    /// </summary>
    public int recruitInfoTipNum()
    {
        // The previous countdown is stopped first, so each recount leaves at most one pending
        // recount timer.
        TimeInfoMgr.instance.StopTimer(this.recruitTimerId);

        int tipNum = 0;
        bool hasShowAccelerate = false;

        foreach (var recruitInfo in SingletonEx<DataMgr>.instance.recruitHeroInfoModel.infoDic.Values)
        {
            t_recruitBean bean = BeanFactory.getRecruitBeanById(recruitInfo.bagCId);   //查表根据招募类型显示提示

            if (bean == null)
            {
                continue;
            }
            if (bean.type == 1)  //类型为1时，招募队列
            {
                if (hasShowAccelerate)
                {
                    continue;
                }
                hasShowAccelerate = true;
                int remainTime = (int)ToolsEx.getRemainTime(recruitInfo.endTime); //计算队列剩余时间加红点
                if (remainTime <= 0)
                {
                    tipNum++ ;
                }
                else
                {
                    this.recruitTimerId = TimeInfoMgr.instance.AddTimer(remainTime, reeCountdownCb, 1);  //倒计时
                }
            }
            else if (bean.type == 4)
            {
                tipNum += recruitInfo.remainCount;
            }
            else
            {
                tipNum += recruitInfo.tipType; // 0:no tip  1:accelerate  2:reward un-get tip
            }
        }

        return tipNum;
    }

    /// <summary>
    /// A member of a union, meaning an id above 0, gets the badge when there are pending
    /// applications to join. A player without a union gets it when there are pending invitations.
    /// </summary>
    private void showUnionTipIcon(BaseEvent evt = null)
    {
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0)
        {
            this.ui_UnionTipImage.gameObject.SetActive(SingletonEx<DataMgr>.instance.getUserInfoApplyUnionList().Count > 0);
        }
        else
        {
            this.ui_UnionTipImage.gameObject.SetActive(SingletonEx<DataMgr>.instance.getUnionInfoInviteMeList().Count > 0);
        }
    }

    /// <summary>
    /// Shows the world button's dot whenever DataMgr's chronicle reward count is not 0. The null
    /// check allows layouts without that image.
    /// </summary>
    private void updateChronicleRewardCount(BaseEvent evt = null)
    {
        if (this.ui_WorldButtonTip != null)
        {
            this.ui_WorldButtonTip.gameObject.SetActive(SingletonEx<DataMgr>.instance.ChronicleRewardCount != 0);
        }
    }
    /// <summary>显示邮件红点</summary>
    public void showUnreadMailTip(BaseEvent evt = null)
    {
        int unreadCount = SingletonEx<DataMgr>.instance.getUnReadMailCount();
        if (unreadCount == 0)
        {
            this.ui_MailTip.gameObject.SetActive(false);
            this.ui_MailTipImage.gameObject.SetActive(false);
        }
        else
        {
            this.ui_MailTip.gameObject.SetActive(true);
            this.ui_NewMailNumTxt.text = numToChange(unreadCount);
            this.ui_MailTipImage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Caps badge text at two digits: 99 shows "99" and 100 shows "99+". Values of 99 or less,
    /// negatives included, are shown as they are.
    /// </summary>
    private string numToChange(int num)
    {
        string unreadCount = num.ToString();
        if (num <= 99)
        {
            unreadCount = num.ToString();
        }
        else
        {
            unreadCount = "99+";
        }
        return unreadCount;
    }

	/// <summary>
	/// Chat line components with the newest at index 0. refreshChatContent trims the list to two
	/// entries.
	/// </summary>
	private List<MainChatContentTipCompont> ChatComlist;
    /// <summary>
    /// Starts a new, empty line list, then shows the unread icon and the current chat lines.
    /// </summary>
    public void showUnreadChatTip()
    {
		ChatComlist = new List<MainChatContentTipCompont>();
        showUnreadChatTipIcon();
        showLatestChatContetn();
    }

    /// <summary>显示聊天信息图标</summary>
    public void showUnreadChatTipIcon(BaseEvent evt = null)
    {
        // The unread chat background is shown if any of the world, star or union flags on the chat
        // model is set.
        ChatModel chatTip = SingletonEx<ChatCtr>.instance.Model;
        if (chatTip.isshowWorldTip || chatTip.isshowStarTip || chatTip.isshowUnionTip)
        {
            this.ui_UnreadMessagesBg.gameObject.SetActive(true);
        }
        else
        {
            this.ui_UnreadMessagesBg.gameObject.SetActive(false);
        }
    }

    /// <summary>显示最新的两条聊天</summary>
    public void showLatestChatContetn(BaseEvent evt = null)
    {
		// A chat notice carrying a ChatItemData adds just that line. Lines on the system channel
		// are dropped. Other lines are kept only when the sender is not blacklisted and DataMgr
		// has info for the channel. With no event, or any other payload, the main view list is
		// taken from ChatCtr instead. Lines are added in list order, so the last one ends up
		// newest.
		List<ChatItemData> chatList = new List<ChatItemData>();
		if (evt != null && evt.Data != null && evt.Data is ChatItemData) 
		{
            ChatItemData data = evt.Data as ChatItemData;
            if (data.channelType == Message.ChannelType.sys)
            {
                //如果是系统频道的消息不显示
                return;
            }

			if (SingletonEx<DataMgr>.instance.isInBlackListById(data.userId) == false && SingletonEx<DataMgr>.instance.hasChannelInfo(data.channelType))
			{
				chatList.Add(data);
			}
		}
		else 
		{
			chatList = SingletonEx<ChatCtr>.instance.getMainViewChatListData();
		}
		foreach (var chatItemData in chatList)
        {
            this.showLatestTwoChat(chatItemData);
        }
    }

    public void showLatestTwoChat(Message.ChatItemData data) 
    {
        // Clones the hidden template text under the chat content. The local scale is reset to one
        // and the template's local position is copied, so the clone sits where the template does
        // whatever transform the parent has. The wrapper component goes to the front of
        // ChatComlist before the older entries are shifted.
        GameObject cloneChatObj = GameObject.Instantiate(this.ui_LatestChatTxt.gameObject);
        cloneChatObj.SetActive(true);
        cloneChatObj.transform.SetParent(this.ui_ChatContent);
        cloneChatObj.transform.localScale = Vector3.one;
        cloneChatObj.transform.localPosition = this.ui_LatestChatTxt.transform.localPosition;
		MainChatContentTipCompont mainChatContentTipCompont = new MainChatContentTipCompont();
		mainChatContentTipCompont.DoStart(cloneChatObj, data);
		ChatComlist.Insert(0, mainChatContentTipCompont);
		refreshChatContent ();
    }

	/// <summary>
	/// Walks the list from the end and leaves index 0, the newest, as it is. Index 1 is moved into
	/// the second slot with FirstToSecnd. Anything at index 2 or above runs secondToEnd and is
	/// removed. Example: [new, old1, old2] becomes [new, old1], with old2 sent out and old1 moved
	/// down, so at most two lines stay tracked.
	/// </summary>
	public void refreshChatContent() {
		for (int i = ChatComlist.Count - 1; i >= 0; i--)
		{
			if (i == 0) continue;
			if (i == 1)
			{
				ChatComlist[i].FirstToSecnd();
			}
			else 
			{
				ChatComlist[i].secondToEnd();
				ChatComlist.RemoveAt(i);
			}
		}
	}

    public void showUnreadReportTip()
    {
        // Shows the battle report tip with the unread count capped at "99+", or hides it when
        // there are no unread reports.
        if (SingletonEx<DataMgr>.instance.unreadWarReport > 0)
        {
            this.ui_BattleReportTip.gameObject.SetActive(true);
            this.ui_NewBattleReportNumTxt.text = numToChange(SingletonEx<DataMgr>.instance.unreadWarReport);
        }
        else
        {
            this.ui_BattleReportTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Seconds of newbie protection left. showNewbieBuffTime lowers it by one on each tick.
    /// </summary>
    private long newbieBudffRemaintime = 0;

    /// <summary>
    /// A deadline above 0 shows the protection tip and replaces any running countdown with a new
    /// one-second timer, starting from the remaining time. Otherwise the tip is hidden and the
    /// region map refreshes the tiles around the main city's coordinate.
    /// </summary>
    public void showNewbieBuff()
    {
        if (SingletonEx<DataMgr>.instance.user.newbieBuffDeadline > 0)
        {
            this.ui_NewbieBuffTip.gameObject.SetActive(true);
            TimeInfoMgr.instance.StopTimer(this.newbiebuffTimeId);
            this.newbieBudffRemaintime = ToolsEx.getRemainTime(SingletonEx<DataMgr>.instance.user.newbieBuffDeadline);
            this.newbiebuffTimeId = TimeInfoMgr.instance.AddTimer(1, showNewbieBuffTime);
        }
        else
        {
            this.ui_NewbieBuffTip.gameObject.SetActive(false);
            RegionMapManager.instance.refreshAroundCoordAndSelf(SingletonEx<DataMgr>.instance.getMainCity().coord.pointToVec2());
        }
    }

    /// <summary>
    /// Counts down one second per tick. The timer is stopped and the tip hidden only once the count
    /// goes below zero, so 3 seconds left hides the tip on the fourth tick.
    /// </summary>
    private void showNewbieBuffTime()
    {
        this.newbieBudffRemaintime --;
        if (this.newbieBudffRemaintime < 0)
        {
            TimeInfoMgr.instance.StopTimer(this.newbiebuffTimeId);
            this.ui_NewbieBuffTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the notice button's dot while DataMgr reports a new announcement. The null check
    /// allows layouts without that image.
    /// </summary>
    public void showNewAnnounceTip(BaseEvent evt = null)
    {
        if (this.ui_NoticeButtonTip != null)
        {
            this.ui_NoticeButtonTip.gameObject.SetActive(SingletonEx<DataMgr>.instance.hasNewAnnounce);
        }
    }

    /// <summary>
    /// Shows the activity tip button and hides its background image without checking any data.
    /// </summary>
    public void showActivityTip()
    {
		this.ui_ActivityTip.gameObject.SetActive (true);
		this.ui_ActivityBg.gameObject.SetActive (false);
    }
}
