/*
 * Drives the battle report screen: it fetches report pages through the shared BattleReportCtr,
 * builds one list cell per report, and swaps between the list and a detail panel. Two tab bars
 * pick the scope (personal or union) and the kind (all, attack, defence and, for union only,
 * siege). Each tab change clears the model's battleReport list and the cells, then asks the
 * controller for a first page of 15. The controller answers through filterReport, addReport and
 * displayMoreReport, and displayReport re-arms the scroll-to-bottom callback that requests the
 * next page. A share panel posts the selected report to the star or union chat channel, and the
 * newbie guide step index drives several automatic jumps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class BattleReportView : UIView<BattleReportView>
{
    #region 成员变量
    
    public Text ui_TitleText;                                   // 标题
    public Transform ui_BattleReportView;                       // 战报界面
    public Transform ui_BattleReportListView;                   // 战报列表
	public Transform ui_BattleReportListPanel;                  // 列表面板
    public Transform ui_BattleReportListCell;                   // 战报列表cell
    public Transform ui_BattleReportCell;                       // 战报cell
    public Transform ui_MoreBattleReportCell;                   // 更多战报cell
    public ZUITable ui_PanelTag;                                // 战报Tag
    public ZUITable ui_ZhanbaoTag;                              //战报种类Tag
    public Transform ui_4Tag;                                   // 战报Tag-攻占
    public Button ui_YiduButton;                                // 标记已读按钮
    public Button ui_QiehuanReportBtn;                          // 切换战报按钮
    public Text ui_QiehuanText;                                 // 切换战报文本
    public Button ui_BackButton;                                // 关闭按钮
    public Button ui_QieHuanZhanbao;                            // 切换战报
    public Button ui_QieHuanZhanbaoButton;                      // 切换战报按钮
    public Text ui_ZhanbaoType;                                 // 战报类型
    public Transform ui_TagBgImage;                             // Tag背景
    public Transform ui_MiddleContentPlane;                     // 中间战报面板
    public Transform ui_MiddleReportInfoPanel;                  // 中间战报信息详情面板

    public Transform ui_SharePanel;                             // 分享面板
    public Transform ui_ImageBG;                                // 背景
    public Button ui_CloseForPlane;                             // 关闭按钮
    public Text ui_ShareTitleTxt;                               // 面板标题
    public Button ui_btnStarChanle;                             // 银河
    public Text ui_btnStarchanleText;
    public Button ui_btnUnionChanle;                            // 联盟
    public Text ui_btnUnionChanleText; 

    /// <summary>
    /// Tracks whether the tag dropdown is open. The gear button rotates one way or the other
    /// depending on this flag, so it must match the visible state.
    /// </summary>
    private bool panelTagIsDisplay = false;                     // Tag面板是否张开

    /// <summary>
    /// After filterReport or addReport this holds the same list object as the model's battleReport,
    /// not a copy. Clearing either one clears both.
    /// </summary>
    public List<WarReport> allReportList;                               // 所有战报列表
    private List<WarReport> curAllReportList;                           // 当前战报列表
    private List<WarReport> attackReportList;                           // 攻击战报列表
    private List<WarReport> defenceReportList;                          // 防守战报列表
    private List<WarReport> siegeReportList;                            // 攻占战报列表
    /// <summary>
    /// Only cleared in filterReport, and nothing in this view adds to it.
    /// </summary>
    public Dictionary<long, WarReport> lianxuReportDic;     // 连续攻击存储字典

    private BattleReportInfoComponent curBattleReportInfoComp;                                  // 战报信息面板
    public List<BattleReportCellComp> curBattleReportCellList;              // 当前战报列表
    public List<MoreBattleReportCellComp> curMoreReportCellList;         // 当前更多战报列表
    public List<WarReport> curLianxuReportList;                         // 当前连续战报列表

    private PopUpViewComp comp;
    /// <summary>
    /// Handle of the delayed call that turns the gear buttons back on. The callback stops its own
    /// coroutine with this handle.
    /// </summary>
    private long btnEnable;

    /// <summary>
    /// Picks which fetch type onScrollToBottom requests for the next page. It is set only in
    /// onTableChanged, and setBattleType reads it to skip a refetch.
    /// </summary>
    private ReportType curReportType;                                   // 当前战报类型

    public List<BattleReportListCellComp> curBattleReplistCellList;  // 当前战报列表Cell

    /// <summary>
    /// Must be set through getCurDisplayMoreReport before displayMoreReport runs. That method finds
    /// the owning list cell by this report's warReportId.
    /// </summary>
    private WarReport curDisplayMoreRep;                                                        // 当前显示更多战报战报

    private WarReport curSelReport;                                                             // 当前选中分享战报

    /// <summary>
    /// Set by shareCurReport and sent unchanged by both channel buttons.
    /// </summary>
    private string shareReportId;                                                               // 分享战报ID
    /// <summary>
    /// Also used by shareSuc to recognise our own message when it comes back from the chat service.
    /// </summary>
    private string shareTitle;                                                                  // 分享战报Title

    #endregion

    #region UIView生命周期

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();

        // Binds the ui_ fields to their scene objects. Every later line dereferences those fields,
        // so this call must come first.
        AutoSetGoProperty(this);

        // Registers this instance with the controller, so fetch responses and guide code reach
        // this view through BattleReportCtr.view.
        SingletonEx<BattleReportCtr>.instance.view = this;

        this.RootObject.SetActive(true);

        // Renders the report canvas with the main UI camera owned by the common view.
        ui_BattleReportView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        // The siege tag starts hidden; setBattleType shows it only for union reports.
        ui_4Tag.gameObject.SetActive(false);

        panelTagIsDisplay = false;

        #region 界面多语言

        ui_TitleText.text = BeanFactory.getLanguageContent(10083);
        ui_ShareTitleTxt.text = BeanFactory.getLanguageContent(10360);
        ui_btnStarchanleText.text = BeanFactory.getLanguageContent(10361);
        ui_btnUnionChanleText.text = BeanFactory.getLanguageContent(10362);

        #endregion

        //战报面板
        curBattleReportInfoComp = new BattleReportInfoComponent();

        // All lists are created here before any callback is attached. The tab callbacks and the
        // controller's responses clear or append to them without null checks.
        curBattleReportCellList = new List<BattleReportCellComp>();

        curMoreReportCellList = new List<MoreBattleReportCellComp>();

        allReportList = new List<WarReport>();
        curAllReportList = new List<WarReport>();
        attackReportList = new List<WarReport>();
        defenceReportList = new List<WarReport>();
        siegeReportList = new List<WarReport>();
        lianxuReportDic = new Dictionary<long, WarReport>();

        curBattleReplistCellList = new List<BattleReportListCellComp>();

        curLianxuReportList = new List<WarReport>();

        comp = new PopUpViewComp();

        // Restores the last personal/union choice kept in the model. The index is set before
        // onZhanbaoTableChanged is attached, so this assignment does not run that handler through
        // the callback.
        if (SingletonEx<BattleReportCtr>.instance.Model.isPresonReport)
        {
            ui_ZhanbaoTag.CurrentIndex = 0;
        }
        else
        {
            ui_ZhanbaoTag.CurrentIndex = 1;
        }

        ui_ZhanbaoTag.AddChangeIndexCallback(onZhanbaoTableChanged);

		ui_PanelTag.AddChangeIndexCallback(onTableChanged);

        // During the newbie guide the list cannot be scrolled vertically, so the player cannot
        // drift away from the highlighted cell.
        if(SingletonEx<NewbieCtr>.instance.isGuideOpen)
        {
            ui_BattleReportListView.GetComponent<ScrollRect>().vertical = false;
        }

        // Guide step 49 shows the guide mask as soon as the screen loads.
        if(SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 49)
        {
            SingletonEx<NewbieCtr>.instance.displayMask(true);
        }
    }

    protected override void AddListener()
    {
        base.AddListener();

        // Each listener added here is removed in OnDestroy with the same method group.
        ui_QiehuanReportBtn.onClick.AddListener(qiehuanReport);
        ui_YiduButton.onClick.AddListener(biaojiYidu);
        ui_BackButton.onClick.AddListener(closeView);
        ui_QieHuanZhanbao.onClick.AddListener(onDisplayPanelTag);
        ui_QieHuanZhanbaoButton.onClick.AddListener(onDisplayPanelTag);
        ui_CloseForPlane.onClick.AddListener(closeSharePanel);
        ui_btnStarChanle.onClick.AddListener(shareReportInStarChanle);
        ui_btnUnionChanle.onClick.AddListener(shareReportInUnionChanle);
    }

	protected override void OnDestroy ()
	{
        base.OnDestroy();

        // Mirrors AddListener one to one.
        ui_QiehuanReportBtn.onClick.RemoveListener(qiehuanReport);
        ui_YiduButton.onClick.RemoveListener(biaojiYidu);
        ui_BackButton.onClick.RemoveListener(closeView);
        ui_QieHuanZhanbao.onClick.RemoveListener(onDisplayPanelTag);
        ui_QieHuanZhanbaoButton.onClick.RemoveListener(onDisplayPanelTag);
        ui_CloseForPlane.onClick.RemoveListener(closeSharePanel);
        ui_btnStarChanle.onClick.RemoveListener(shareReportInStarChanle);
        ui_btnUnionChanle.onClick.RemoveListener(shareReportInUnionChanle);
	}

    #endregion

    #region 功能函数
    //拉取新的数据
    public void onScrollToBottom()
    {
        // Detaches itself first, so repeated bottom events do not send duplicate requests.
        // displayReport attaches it again once the next page is laid out.
        ui_BattleReportListView.gameObject.GetComponent<UIScrollRectEx>().onScollBottom = null;
        // Pages by time: the time of the last report in the model is the cursor, and 15 is the
        // page size. With an empty model no request is sent and the callback stays detached.
        if (SingletonEx<BattleReportCtr>.instance.Model.battleReport.Count > 0)
        {
            WarReport lastReport = SingletonEx<BattleReportCtr>.instance.Model.battleReport[SingletonEx<BattleReportCtr>.instance.Model.battleReport.Count - 1];
            // Each ReportType maps to a fetch type 1 to 7, the same codes that onTableChanged uses
            // for the first page.
            switch (curReportType)
            {
                case ReportType.personAll:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(1, lastReport.time, 15);
                    break;
                case ReportType.personAtk:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(2, lastReport.time, 15);
                    break;
                case ReportType.personDfd:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(3, lastReport.time, 15);
                    break;
                case ReportType.unionAll:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(4, lastReport.time, 15);
                    break;
                case ReportType.unionAtk:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(5, lastReport.time, 15);
                    break;
                case ReportType.unionDfd:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(6, lastReport.time, 15);
                    break;
                case ReportType.unionGc:
                    SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(7, lastReport.time, 15);
                    break;
            }
        }
        else
        {
            return;
        }
    }
   
    /// <summary>
    /// 向上返回或者关闭界面
    /// </summary>
    private void closeView()
    {
        // Back from the detail view returns to the list and restores the list title. Only the list
        // view's back actually leaves the scene.
        if(ui_MiddleReportInfoPanel.gameObject.activeSelf==true)        //如果在战报详情界面
        {
            isDisPlayReporiInfo(false);
            ui_TitleText.text = BeanFactory.getLanguageContent(10083);

            //显示战报按钮
            SingletonEx<NewbieCtr>.instance.displayMask(true);
            SingletonEx<NewbieCtr>.instance.dispatchNextGuide("29");
        }
        else
        {
            if(SingletonEx<NewbieCtr>.instance.isGuideOpen)
            {
                // At guide steps 30 and 53, leaving the screen also shows the guide mask and
                // background and recentres the region map on the player's main city.
                if (SingletonEx<NewbieCtr>.instance.curIndex == 30 || SingletonEx<NewbieCtr>.instance.curIndex == 53)
                {
                   SingletonEx<NewbieCtr>.instance.displayMask(true);
                   SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
                   RegionMapManager.instance.toPositionToCoordinateForce(ToolsEx.pointToVec2(SingletonEx<DataMgr>.instance.getMainCity().coord), null);
                }
            }
            Singleton<SceneManagerEx>.instance.PopScene();
        }
    }

    /// <summary>
    /// 查看战报详情信息
    /// </summary>
    public void chaKanZhanbao(WarReport battleReportInfo)
    {
        // The mark-read button is shown when any report is unread, either in the model list or in
        // the expanded "more" cells. beRead == 0 means unread.
        bool isread = true;
        for (int i = 0; i < SingletonEx<BattleReportCtr>.instance.Model.battleReport.Count; i++)
        {
            if (SingletonEx<BattleReportCtr>.instance.Model.battleReport[i].beRead == 0)
            {
                isread = false;           
            }           
        }

        for (int i = 0; i < curMoreReportCellList.Count; i++)
        {
            if (curMoreReportCellList[i].battleReportData.beRead == 0)
            {
                isread = false;
            }
        }
        ui_YiduButton.gameObject.SetActive(!isread);

        // Kept as the selected report; the share flow itself takes its id and title through
        // shareCurReport.
        curSelReport = battleReportInfo;
        // Fills the detail panel with the report and the current user's id and name, then swaps
        // the panels.
        curBattleReportInfoComp.DoStart(ui_MiddleReportInfoPanel.gameObject, battleReportInfo, SingletonEx<DataMgr>.instance.user.userId, SingletonEx<DataMgr>.instance.user.userName);
        isDisPlayReporiInfo(true);
        ui_TitleText.text = BeanFactory.getLanguageContent(10084);

        //进入到战报详情，显示联盟信息界面
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
        {
            // At guide step 28 or 50, opening a detail raises global event 5000022 with the
            // current scene name.
            if(SingletonEx<NewbieCtr>.instance.curIndex==28|| SingletonEx<NewbieCtr>.instance.curIndex == 50)
            {
                SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000022, SceneEx.Current.SceneName);
            }                                
        }
    }

    /// <summary>
    /// 设置显示战报详情信息或者战报简介
    /// </summary>
    /// <param name="isChaKan"></param>
    private void isDisPlayReporiInfo(bool isChaKan)
    {
        // The two middle panels are always toggled opposite each other, so exactly one of them is
        // visible.
        ui_MiddleReportInfoPanel.gameObject.SetActive(isChaKan);
        ui_MiddleContentPlane.gameObject.SetActive(!isChaKan);
    }

    /// <summary>
    /// 标记已读
    /// </summary>
    private void biaojiYidu()
    {
        // Marks all reports read with argument 0 and hides the button right away, without waiting
        // for the server's reply.
        SingletonEx<BattleReportCtr>.instance.reqMarkReportRead(0);
        ui_YiduButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// 齿轮点击事件 
    /// </summary>
    private void onDisplayPanelTag()
    {
        // Both gear buttons are disabled for 0.5 s, the length of the rotation, so a second click
        // cannot start an overlapping tween.
        panelTagIsDisplay = !panelTagIsDisplay;
        ui_QieHuanZhanbao.enabled = false;
        ui_QieHuanZhanbaoButton.enabled = false;
        // Opening and closing rotate by equal amounts in opposite directions, so a full open-close
        // cycle brings the gear back to where it started.
        if (panelTagIsDisplay)
        {
            iTween.RotateBy(ui_QieHuanZhanbao.gameObject, new Vector3(0f, 0f, -0.5f), 0.5f);
        }
        else
        {
            iTween.RotateBy(ui_QieHuanZhanbao.gameObject, new Vector3(0f, 0f, 0.5f), 0.5f);
        }
        btnEnable = CoroutineManager.Singleton.delayedCall(0.5f, () =>
            {
                ui_QieHuanZhanbao.enabled = true;
                ui_QieHuanZhanbaoButton.enabled = true;
                CoroutineManager.Singleton.stopCoroutine(btnEnable);
            });

        // The tag background follows the toggled flag.
        ui_TagBgImage.gameObject.SetActive(panelTagIsDisplay);
    }

    /// <summary>
    /// Undoes the open rotation only when the dropdown is open. Callers run this before they set
    /// panelTagIsDisplay to false; reversing that order would leave the gear turned.
    /// </summary>
    private void panelTagTucked()
    {
        if (panelTagIsDisplay)
        {
            iTween.RotateBy(ui_QieHuanZhanbao.gameObject, new Vector3(0f, 0f, 0.5f), 0.5f);
        }
    }

    /// <summary>
    /// 切换战报
    /// </summary>
    private void qiehuanReport()
    {
        // Flips personal/union in the model and hides the list until new data arrives.
        // setBattleType then resets the kind tab to "all".
        SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = !SingletonEx<BattleReportCtr>.instance.Model.isPresonReport;

        ui_PanelTag.CurrentIndex = 0;
        ui_BattleReportListView.gameObject.SetActive(false);
        setBattleType();
    }

    public void setBattleType()
    {
        // Always falls back to the "all" tab whenever the scope changes.
        ui_PanelTag.CurrentIndex = 0;

        //设置Tag的颜色
        for (int i = 0; i < ui_PanelTag.transform.childCount; i++)
        {
            if (i == ui_PanelTag.CurrentIndex)
            {
                ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().Owner.LastTitle = ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>();

                ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().Label.color = ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().SelectedColor;

                ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().Back.sprite = ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().SelectedSprite;
            }
            else
            {
                ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().Label.color = ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().NormalColor;

                ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().Back.sprite = ui_PanelTag.transform.GetChild(i).gameObject.getComponent<ZUITitleChangeText>().NormalSprite;
            }
        }

        ui_BattleReportListView.gameObject.SetActive(false);

        //竖直面板size修改
        Vector2 TaSize = ui_TagBgImage.gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 ItSize = ui_4Tag.gameObject.GetComponent<RectTransform>().sizeDelta;
        if (SingletonEx<BattleReportCtr>.instance.Model.isPresonReport)
        {
            ui_TagBgImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(TaSize.x, ItSize.y * 3 + 16 + 40);
            ui_4Tag.gameObject.SetActive(false);
            ui_QiehuanText.text = BeanFactory.getLanguageContent(10043);

            // A new first page is requested only when the current type is not already this scope's
            // "all" type. Otherwise no fetch is made here.
            if (curReportType != ReportType.personAll)
            {
                onTableChanged(ui_PanelTag.CurrentIndex);
            }
        }
        else
        {
            ui_TagBgImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(TaSize.x, ItSize.y * 4 + 16 + 60);
            ui_4Tag.gameObject.SetActive(true);
            // The siege tag image is set to its non-grey state whenever union reports are shown.
            ToolsExEVDATO.ImageGreyToggle(ui_4Tag.gameObject.GetComponent<Image>(), false);
            ui_QiehuanText.text = BeanFactory.getLanguageContent(10044);

            if (curReportType != ReportType.unionAll)
            {
                onTableChanged(ui_PanelTag.CurrentIndex);
            }
        }
       
    }


    /// <summary>
    /// 过滤战报
    /// </summary>
    public void filterReport()
    {
        // Called with a fresh page: rebuilds the whole list from the model. The typed lists and
        // the dictionary are only cleared here.
        allReportList = SingletonEx<BattleReportCtr>.instance.Model.battleReport;

        curAllReportList.Clear();
        attackReportList.Clear();
        defenceReportList.Clear();
        siegeReportList.Clear();
        lianxuReportDic.Clear();

        bool isread = true;
      
        // Any unread report in the model keeps the mark-read button visible.
        for (int i = 0; i < allReportList.Count; i++)
        {
            WarReport report = allReportList[i];
            if(report.beRead==0)
            {
                isread = false;
            }
        }

        ui_YiduButton.gameObject.SetActive(!isread);
        refreshReport(allReportList);
    }

    /// <summary>
    /// 战报类型切换
    /// </summary>
    /// <param name="idx"></param>
    private void onZhanbaoTableChanged(int idx)
    {
        // Creates the model list if it is null, then empties it, so the next response starts from
        // nothing.
        if (SingletonEx<BattleReportCtr>.instance.Model.battleReport == null)
        {
            SingletonEx<BattleReportCtr>.instance.Model.battleReport = new List<WarReport>();
        }
        SingletonEx<BattleReportCtr>.instance.Model.battleReport.Clear();

        //进入此处后，将之前界面内容全部清除，重置战报数据模型
        for (int i = 0; i < ui_BattleReportListPanel.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_BattleReportListPanel.GetChild(i).gameObject);
        }

        // Clears the view-side lists too, so no cell wrapper keeps pointing at a destroyed object.
        allReportList.Clear();
        curLianxuReportList.Clear();
        curBattleReportCellList.Clear();
        curMoreReportCellList.Clear();

        // Tab 0 is personal and tab 1 is union; any other index keeps the current model flag.
        if(idx==0)          //个人战报
        {
            SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = true;
        }
        else if(idx==1)     //联盟战报
        {
            SingletonEx<BattleReportCtr>.instance.Model.isPresonReport = false;
        }
        // Closes the dropdown (rotation first, then the flag), then re-applies the scope through
        // setBattleType.
        panelTagTucked();

        panelTagIsDisplay = false;

        ui_TagBgImage.gameObject.SetActive(false);

        setBattleType();
    }


    /// <summary>
    /// 战报类型切换
    /// </summary>
    /// <param name="idx"></param>
    private void onTableChanged(int idx)
    {
        // Same reset as the scope change, except that the view's cell lists are not cleared here;
        // refreshReport rebuilds curBattleReplistCellList.
        if (SingletonEx<BattleReportCtr>.instance.Model.battleReport == null)
        {
            SingletonEx<BattleReportCtr>.instance.Model.battleReport = new List<WarReport>();
        }
        SingletonEx<BattleReportCtr>.instance.Model.battleReport.Clear();

        //进入此处后，将之前界面内容全部清除，重置战报数据模型
        for (int i = 0; i < ui_BattleReportListPanel.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_BattleReportListPanel.GetChild(i).gameObject);
        }

        // Index to fetch type: tab 0 gives 1 (personal) or 4 (union), tab 1 gives 2 or 5, tab 2
        // gives 3 or 6. A time cursor of 0 asks for the first page.
        if (idx == 0)           //全部
        {
            ui_ZhanbaoType.text = "全部";
            if(SingletonEx<BattleReportCtr>.instance.Model.isPresonReport)
            {
                curReportType = ReportType.personAll;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(1, 0, 15);        //1   个人全部战报

            }
            else
            {
                curReportType = ReportType.unionAll;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(4, 0, 15);        //4   联盟全部战报             
            }
        }
        else if (idx == 1)      //攻击
        {
            ui_ZhanbaoType.text = "攻击";
            if(SingletonEx<BattleReportCtr>.instance.Model.isPresonReport)
            {
                curReportType = ReportType.personAtk;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(2, 0, 15);        //2   个人攻击战报

            }
            else
            {
                curReportType = ReportType.unionAtk;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(5, 0, 15);        //5   联盟攻击战报
            }
        }
        else if (idx == 2)      //防御
        {
            ui_ZhanbaoType.text = "防御";
            if(SingletonEx<BattleReportCtr>.instance.Model.isPresonReport)
            {
                curReportType = ReportType.personDfd;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(3, 0, 15);      //3   个人防守战报
            }
            else
            {
                curReportType = ReportType.unionDfd;
                SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(6, 0, 15);      //6   联盟防守战报
            }           
        }
        else if (idx == 3)      //攻占
        {
            ui_ZhanbaoType.text = "攻城";
            curReportType = ReportType.unionGc;
            SingletonEx<BattleReportCtr>.instance.reqFetchWarReport(7, 0, 15);        //7   更新城市战报
        }
        // Every path closes the dropdown after the request is sent.
        panelTagTucked();

        panelTagIsDisplay = false;

        ui_TagBgImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新战报
    /// </summary>
    /// <param name="battleReportList"></param>
    private void refreshReport(List<WarReport> battleReportList)
    {
        // Same destroy-first-child loop as in the tab handlers: the panel is emptied before new
        // cells are cloned.
        for (int i = 0; i < ui_BattleReportListPanel.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_BattleReportListPanel.GetChild(i).gameObject);
        }
        curBattleReplistCellList.Clear();

        // Clones the hidden template cell once per report, parents it to the list panel with unit
        // scale and zero position, and keeps a BattleReportListCellComp wrapper in list order.
        for (int i = 0; i < battleReportList.Count; i++)
        {
            GameObject item = GameObject.Instantiate(ui_BattleReportListCell.gameObject) as GameObject;
            item.SetActive(true);
            item.transform.SetParent(ui_BattleReportListPanel);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
           
            BattleReportListCellComp comp = new BattleReportListCellComp();
            comp.DoStart(item, battleReportList[i]);
            curBattleReplistCellList.Add(comp);
        }
        displayReport();
    }

    /// <summary>
    /// 拉取更多战报
    /// </summary>
    /// <param name="battleReportList"></param>
    public void addReport(List<WarReport> battleReportList)
    {
        // Appends a page: existing cells stay, and only the reports in battleReportList get new
        // cells. The read state is still computed over the whole model list.
        allReportList = SingletonEx<BattleReportCtr>.instance.Model.battleReport;
        bool isread = true;

        for (int i = 0; i < allReportList.Count; i++)
        {
            WarReport report = allReportList[i];
            if (report.beRead == 0)
            {
                isread = false;
            }
        }
 
        ui_YiduButton.gameObject.SetActive(!isread);
        
        for (int i = 0; i < battleReportList.Count; i++)
        {
            GameObject item = GameObject.Instantiate(ui_BattleReportListCell.gameObject) as GameObject;
            item.SetActive(true);
            item.transform.SetParent(ui_BattleReportListPanel);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            BattleReportListCellComp comp = new BattleReportListCellComp();
            comp.DoStart(item, battleReportList[i]);
            curBattleReplistCellList.Add(comp);
        }

        displayReport();
    }

    /// <summary>
    /// 显示战报
    /// </summary>
    public void displayReport()
    {
        // The bottom callback is cleared before the relayout, which may touch the scroll bottom,
        // and is set again at the end only when paging applies.
        ui_BattleReportListView.gameObject.GetComponent<UIScrollRectEx>().onScollBottom=null;
        ui_BattleReportListView.gameObject.SetActive(true);
        UIScrollRectEx scorllExt = ui_BattleReportListView.gameObject.GetComponent<UIScrollRectEx>();
        // Saves the scroll offset before relayout and restores it afterwards, so appending a page
        // does not jump the list back to the top.
        float curOffset = scorllExt.GetOffset();
        scorllExt.EnableAllChildren();
        scorllExt.ReListChildern();
        scorllExt.Reposition(true, true);
        scorllExt.GotoOffset(curOffset);

        // Guide step 28 opens the first report automatically. This needs at least one entry in
        // curBattleReportCellList.
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 28)
        {
            SingletonEx<BattleReportCtr>.instance.view.curBattleReportCellList[0].chakanReport();
        }

        // Guide step 49 raises global event 5000021 once the list is shown.
        if(SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 49)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000021, SceneEx.Current.SceneName);
        }

        // When the content is shorter than the viewport, no bottom callback is attached, so an
        // under-filled list never asks for more pages.
        if (ui_BattleReportListPanel.gameObject.GetComponent<RectTransform>().sizeDelta.y < ui_BattleReportListView.gameObject.GetComponent<RectTransform>().rect.height)
        {
            return;
        }

        ui_BattleReportListView.gameObject.GetComponent<UIScrollRectEx>().onScollBottom = new UnityEngine.Events.UnityAction(onScrollToBottom);    
    }


    /// <summary>
    /// 获取当前点击的更多战报
    /// </summary>
    /// <param name="curReport"></param>
    public void getCurDisplayMoreReport(WarReport curReport)
    {
        // Stores the report whose "more" list was requested, so displayMoreReport can find its
        // cell when the response arrives.
        curDisplayMoreRep = curReport;
    }

    /// <summary>
    /// 显示更多战报
    /// </summary>
    /// <param name="moreReport"></param>
    public void displayMoreReport(List<WarReport> moreReport)
    {
        // Every list cell whose report id equals the stored report's id gets the consecutive
        // reports. A null curDisplayMoreRep would fail here, so getCurDisplayMoreReport must run
        // first.
        curLianxuReportList = moreReport;
        for (int i = 0; i < curBattleReplistCellList.Count; i++)
        {
            if (curDisplayMoreRep.warReportId == curBattleReplistCellList[i].curbattleReportInfo.warReportId)
            {
                curBattleReplistCellList[i].onDisplay(moreReport);
            }
        }
    }
    #endregion

    #region 战报分享

    /// <summary>
    /// Stores the id and title for the channel buttons and starts listening for incoming chat
    /// notices, so the panel can close once the shared message is seen.
    /// </summary>
    public void shareCurReport(string reportId, string title)
    {
        shareReportId = reportId;
        shareTitle = title;

        GlobalED.addListener(EventId.Chat_ReceiveNotice, shareSuc);
        ui_SharePanel.gameObject.SetActive(true);
        comp.DoStart(ui_ImageBG.gameObject);
    }
    /// <summary>
    /// 先关闭再进行处理
    /// </summary>
    private void closeSharePanel()
    {
        // The listener is removed before the close animation. PopUpViewComp calls popUpViewClose
        // back to hide the panel.
        GlobalED.removeListener(EventId.Chat_ReceiveNotice, shareSuc);
        comp.onCloseCurScene(popUpViewClose);
    }

    private void popUpViewClose()
    {
        ui_SharePanel.gameObject.SetActive(false);
    }

    private void shareReportInStarChanle()
    {
        // The star channel share has no precondition; the union one below needs a union.
        SingletonEx<ChatCtr>.instance.shareBattleReport(Message.ChannelType.star,shareTitle,shareReportId);
    }

    private void shareReportInUnionChanle()
    {
        // A unionId of 0 or less means the player has no union: a 2-second notice is shown and
        // nothing is sent.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10278), 2.0f, true);
            return;
        }
        SingletonEx<ChatCtr>.instance.shareBattleReport(Message.ChannelType.union, shareTitle, shareReportId);
    }


    private void shareSuc(BaseEvent evt)
    {
        // Only ChatItemData notices are checked. A message whose content equals shareTitle counts
        // as our share succeeding; it closes the panel, which also removes this listener, and then
        // shows a success notice.
        if (evt.Data != null && evt.Data is Message.ChatItemData)
        {
            Message.ChatItemData chatItem = evt.Data as Message.ChatItemData;
            if (shareTitle.Equals(chatItem.wordDate.content))
            {
                closeSharePanel();
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10365), 2.0f, true);
            }
        }
    }
    #endregion
}
