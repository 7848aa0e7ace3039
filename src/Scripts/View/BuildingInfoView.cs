/*
 * Shows one city building's detail panel: a 3D model rendered into a texture, level, descriptions,
 * resource needs, lock conditions, and the upgrade or dismantle state. OnLoadCompleted binds the
 * view to BuildingInfoCtr and subscribes refreshView to a global event. It then calls displayView,
 * which reads the controller's model and redraws every section in a fixed order. Buttons send
 * upgrade, complete, cancel and dismantle requests through BuildingInfoCtr. Server-driven changes
 * come back through refreshView and refreshRemoveBuilding. Per-second timers from TimeInfoMgr
 * drive the upgrade and dismantle countdowns, and OnDestroy stops them and releases the render
 * texture.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuildingInfoView : UIView<BuildingInfoView>
{
    #region
    public List<TimeCellComponent> timeCells;

    public Text ui_TitleText;

    public Transform ui_BuildingInfoInterfaceView;

    public Transform ui_TopPanel;

    public Transform ui_dismantleSureView;
    public Text ui_dismantleSureText;
    public Text ui_dismantleTipText;

    public Text ui_BuildingNumText;
    public ZUISmoothWithMouse ui_BuildModelImage;
    public RawImage ui_modelRawImage;
    public Camera ui_modelCamera;
    public Transform ui_modelPos;
    public Transform ui_BuildingInfoListView;

    public Transform ui_BuildingInfoPanel;

    public Transform ui_BuildingDesTitleBg;
    public Transform ui_BuildingDesBg;
    public Text ui_BuildingDes;


    public Transform ui_BuildingEffect1Panel;
    public Transform ui_BuildingEffect2Panel;


    public Transform ui_JiesuoEffectPanel;
    public Image ui_JiesuoIcon;
    public Text ui_JiesuoDes;
    public Text ui_JiesuoTidaojian;


    public Transform ui_ShengjixuqiuTitleBg;
    public Transform ui_ShengjitiaojianBg;
    public Transform ui_TiaojianCell;
    public Transform ui_tiaojianListView;
    public Transform ui_tiaojianPanel;


    public Transform ui_ShengjiInfo;
    public Transform ui_TimeCell;
    public Transform ui_RemainTimeListView;
    public Transform ui_RemainTimePanel;
    public Text ui_TimeText;


    public Transform ui_lockTip;
    public UIScrollRectEx ui_LockConditionListView;
    public Transform ui_LockConditionPanel;
    public Transform ui_lockCondition;
    public Text ui_lockConditionTitle;


    public Transform ui_MoneyIcon;
    public Text ui_MoneyNum;
    public Button ui_ShengjiButton;
    public Text ui_ShengjiText;


    public Transform ui_UpgradingPanel;
    public Button ui_CancelButton;
    public Button ui_RemoveButton;
    
    public Text ui_RemovingText;
    public Text ui_RemoveText;
    public Text ui_CancelText;

    public Text ui_CurLvText;
    public Text ui_NextLvText;

    public Button ui_BackButton; 
    #endregion
       
    /// <summary>
    /// Id of the upgrade countdown timer; stopAllTimer stops it.
    /// </summary>
    private long timeId;
    /// <summary>
    /// Seconds already elapsed in the running upgrade; updateTime adds one per tick.
    /// </summary>
    private int throughTime;
    private long remainTime;//ms
    private long totalTime;//ms

    /// <summary>
    /// Instant-completion cost last computed by displayMoney; onShengji compares it with the user's
    /// token without recomputing it.
    /// </summary>
    private int num;
    /// <summary>
    /// Rebuilt on each displayResCondition call, mapping each of four resource types to a
    /// "need/have" string produced by panduanRes.
    /// </summary>
    private Dictionary<resType, string> limitRes;

    /// <summary>
    /// Set by displayView from level against levelCap; several display methods and onShengji branch
    /// on it.
    /// </summary>
    private bool isMaxLv = false;

    private t_buildingBean curbuildingBean;
    /// <summary>
    /// Bean for buildingId + 1, assigned only when the current level is below the cap; at max level
    /// it keeps whatever an earlier refresh stored.
    /// </summary>
    private t_buildingBean nextLvBuildingBean;
    /// <summary>
    /// Upgrade event copied from the controller model; null means no upgrade is running, which
    /// selects the idle layout in displayShengjiJiesuo.
    /// </summary>
    private CityBuildEvent curbuildEvent = null;
    /// <summary>
    /// Map event matching this city's star and coordinates; its type decides whether the remove
    /// button starts or cancels a dismantle.
    /// </summary>
    public MapBuildEvent curMapBuildEvt = null;

    /// <summary>
    /// Dismantle countdown state, kept apart from the upgrade timer so stopAllTimer leaves it
    /// running; it is stopped separately in OnDestroy and refreshRemoveBuilding.
    /// </summary>
    private long removetimeId;
    private int removethroughTime;
    private int removeremainTime;
    private long removetotalTime;

    private City curCity;
    /// <summary>
    /// Cleared by panduanRes when any resource need exceeds the stock, and reset to true only at
    /// the start of displayView.
    /// </summary>
    private bool resIsSatisfy = true;

    /// <summary>
    /// Registers this view on the controller so controller code can reach it. It points the canvas
    /// at the main UI camera and sets fixed button texts. curCity must be loaded before
    /// displayView, because displayView and okDismantle read it.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<BuildingInfoCtr>.instance.view = this;
        RootObject.SetActive(true);
        Canvas canvas = ui_BuildingInfoInterfaceView.gameObject.getComponent<Canvas>();
        canvas.worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        SecComComponent secondTimer = new SecComComponent();//把世界时间统一

        timeCells = new List<TimeCellComponent>();

        ui_CancelText.text = BeanFactory.getLanguageContent(10060);
        ui_RemoveText.text = BeanFactory.getLanguageContent(30020);
        ui_dismantleSureText.text = BeanFactory.getLanguageContent(10382);
        ui_dismantleTipText.text = BeanFactory.getLanguageContent(30128);
        ui_RemovingText.text = string.Empty;
        curCity = SingletonEx<DataMgr>.instance.getCityById(SingletonEx<BuildingInfoCtr>.instance.Model.cityId);

        // refreshView stays subscribed until OnDestroy removes the same handler.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101329, refreshView);

        displayView();
    }

    /// <summary>
    /// Undoes AddListener and the event subscription. It also stops both countdowns and frees the
    /// temporary render texture that displayBuildModel obtained.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101329, refreshView);
        ui_ShengjiButton.onClick.RemoveListener(onShengji);
        ui_CancelButton.onClick.RemoveListener(cancelUpgrade);
        ui_RemoveButton.onClick.RemoveListener(removeBuilding);
        ui_BackButton.onClick.RemoveListener(OnClose);

        stopAllTimer();
        Singleton<TimeInfoMgr>.instance.StopTimer(removetimeId);
        RenderTexture.ReleaseTemporary(ui_modelRawImage.texture as RenderTexture);
    }

    protected override void AddListener()
    {
        base.AddListener();
        ui_ShengjiButton.onClick.AddListener(onShengji);
        ui_CancelButton.onClick.AddListener(cancelUpgrade);
        ui_RemoveButton.onClick.AddListener(removeBuilding);
        ui_BackButton.onClick.AddListener(OnClose);
        
    }

    public void OnClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    /// <summary>
    /// Triggered by the remove button; the actual request is sent from okDismantle.
    /// </summary>
    private void removeBuilding()
    {
        showDismantleSureView();
    }

    /// <summary>
    /// When a dismantle is already running, this skips the confirmation popup and goes straight to
    /// okDismantle, which then sends a cancel. Otherwise okDismantle is passed as the confirm
    /// callback of a two-button popup.
    /// </summary>
    private void showDismantleSureView()
    {
        if (curMapBuildEvt != null && curMapBuildEvt.type == MapBuildEvtType.dismantle)
        {
            okDismantle();
            return;
        }
        string title= BeanFactory.getLanguageContent(10066);
        SingletonEx<CommonCtr>.instance.ShowThirdView<Transform>(title, ui_dismantleSureView, PopupType.DoubleBtn, null, okDismantle);
    }

    /// <summary>
    /// Looks up the map event again at call time rather than trusting curMapBuildEvt. With no event
    /// it sends a dismantle request with uid 0. With a dismantle event it sends a cancel carrying
    /// that event's uId. An event of any other type sends nothing.
    /// </summary>
    public void okDismantle()
    {

        long uid = 0;
        MapBuildEvent evt = SingletonEx<DataMgr>.instance.getMapBuildEvt(curCity.starId, curCity.coord);
        if (evt != null) {
            uid = evt.uId;
        }
        curMapBuildEvt = evt;
        if (curMapBuildEvt == null)
        {
            SingletonEx<BuildingInfoCtr>.instance.removeBuilding(curCity.starId, curCity.coord, SingletonEx<DataMgr>.instance.user.userId, 130000, MapBuildHandleType.handledismantle,string.Empty, uid);
        }
        else if (curMapBuildEvt.type == MapBuildEvtType.dismantle)
        {
            SingletonEx<BuildingInfoCtr>.instance.removeBuilding(curCity.starId, curCity.coord, SingletonEx<DataMgr>.instance.user.userId, 130000, MapBuildHandleType.handlecancel, string.Empty, uid);
        }

    }

    //游戏关闭之后，清除所有计时
    public void stopAllTimer()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        for (int i = 0; i < timeCells.Count; i++)
        {
            timeCells[i].stopTimer();
        }
    }

    /// <summary>
    /// Full redraw. resIsSatisfy is reset first so that displayResCondition can recompute it.
    /// displayResCondition must run before displayShengjiJiesuo, which greys the button from that
    /// flag. isMaxLv and nextLvBuildingBean must be set before any display call reads them.
    /// </summary>
    private void displayView()
    {
        resIsSatisfy = true;
        // Scans every map build event for one on this city's star and coordinates. If several
        // match, the last one visited stays in curMapBuildEvt.
        foreach (MapBuildEvent tempEvt in SingletonEx<DataMgr>.instance.eventModel.mapBuildEventDic.Values)
        {

            City city = SingletonEx<DataMgr>.instance.getCityById(SingletonEx<BuildingInfoCtr>.instance.Model.cityId);
            if (tempEvt != null && tempEvt.starId == city.starId && ToolsEx.isEqualCoord(city.coord, tempEvt.point))
            {
                curMapBuildEvt = tempEvt;
                refreshRemoveBuilding(tempEvt);
            }

        }
        curbuildingBean = BeanFactory.getBuildingInfoBean(SingletonEx<BuildingInfoCtr>.instance.Model.buildingId);
        curbuildEvent = SingletonEx<BuildingInfoCtr>.instance.Model.curBuildingEvent;

        if (curbuildingBean.level >= curbuildingBean.levelCap)//满级
        {
            isMaxLv = true;
        }
        else
        {
            isMaxLv = false;
            // The next level's id is taken as the current id plus one, for example 60003 becoming
            // 60004.
            nextLvBuildingBean = BeanFactory.getBuildingInfoBean(SingletonEx<BuildingInfoCtr>.instance.Model.buildingId + 1);
        }

        displayBuildModel();
        displayLvAndImage();
        displayGongnengAndDes();
        displayManjiBuff();
        displayResCondition();
        displayShengjiJiesuo();

        // The remove button is switched only here. With no running upgrade on a FenJiDi element,
        // it shows when t_id / 100 is 600 (for example 60005 / 100 = 600). On other element types
        // it keeps its current visibility. During an upgrade it is always hidden.
        if (curCity != null && curbuildEvent == null)
        {
            EnumMapElementType type = RegionMapManager.instance.GetMapElementTypeById(curCity.elementType);
            if (type == EnumMapElementType.FenJiDi)
            {
                //分基地
                if ((curbuildingBean.t_id / 100) == 600)
                {
                    //分基地建筑
                    ui_RemoveButton.gameObject.SetActive(true);
                }
                else
                {
                    ui_RemoveButton.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            ui_RemoveButton.gameObject.SetActive(false);
        }

        // The list is re-laid out after sections toggle on or off, and the saved offset is
        // restored so the view does not jump back to the top.
        UIScrollRectEx list = ui_BuildingInfoListView.gameObject.GetComponent<UIScrollRectEx>();
        float curOffset = list.GetOffset();
        list.ReListChildern();
        list.Reposition(false,true);
        list.GotoOffset(curOffset);//保持滚动条偏移位置
        ui_BuildingInfoListView.gameObject.getComponent<ScrollRect>().vertical = false;

    }

    /// <summary>
    /// Handles the global event registered in OnLoadCompleted. It re-enables the upgrade button
    /// first, which querenShengji and onShengji disable while a request is pending, and it does so
    /// even for events that are then ignored.
    /// </summary>
    private void refreshView(BaseEvent evt)
    {
        ui_ShengjiButton.enabled = true;
        if (evt.Data == null || !(evt.Data is CityBuildEvent))
        {
            return;
        }
        if (evt.Data is CityBuildEvent)
        {
            CityBuildEvent tempevt = evt.Data as CityBuildEvent;
            // Accepts only events for this city whose building id shares the same hundreds group.
            // For example, 60003 and 60004 both give 600, so an upgrade that changes the id still
            // matches.
            if (tempevt.cityId == SingletonEx<BuildingInfoCtr>.instance.Model.cityId && tempevt.curCityBuildCId / 100 == SingletonEx<BuildingInfoCtr>.instance.Model.buildingId / 100)
            {
                // Stores the id from the event so the redraw loads the new level's bean.
                SingletonEx<BuildingInfoCtr>.instance.Model.buildingId = tempevt.curCityBuildCId;
                if (tempevt.type == CityBuildEvtType.cityBuildEnd)
                {
                    // On completion both timers and the stored event are cleared, so displayView
                    // falls into the idle layout.
                    stopAllTimer();
                    SingletonEx<BuildingInfoCtr>.instance.Model.curBuildingEvent = null;
                }
                if (tempevt.type == CityBuildEvtType.cityBuildupgrading)
                {
                    SingletonEx<BuildingInfoCtr>.instance.Model.curBuildingEvent = tempevt;
                }
                displayView();
            }
        }
    }

    /// <summary>
    /// A dismantle event starts a per-second countdown and hides the upgrade button and time text.
    /// An end event only acts when a dismantle was being shown; it restores that UI. If the city no
    /// longer exists in DataMgr, it also closes this view and calls back on two other controllers.
    /// </summary>
    public void refreshRemoveBuilding(MapBuildEvent evt)
    {

        if (evt.type == MapBuildEvtType.dismantle)
        {
            curMapBuildEvt = evt;
            ui_RemovingText.gameObject.SetActive(true);
            ui_RemoveText.text = BeanFactory.getLanguageContent(10181);
            removetotalTime = curMapBuildEvt.endTime - curMapBuildEvt.startTime;
            // The cast applies to the millisecond difference before dividing. For example, 125,400
            // ms left gives 125 seconds.
            removeremainTime = (int)(curMapBuildEvt.endTime - TimeUtils.currentMilliseconds(false)) / 1000;//秒
            // The previous timer is stopped first so two countdowns never tick updateRemoveTime
            // together.
            Singleton<TimeInfoMgr>.instance.StopTimer(removetimeId);
            removetimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1, updateRemoveTime, removeremainTime, string.Empty);
            ui_ShengjiButton.gameObject.SetActive(false);
            ui_TimeText.gameObject.SetActive(false);
       }
                
        else if (evt.type == MapBuildEvtType.end)
        {
            if (curMapBuildEvt != null && curMapBuildEvt.type == MapBuildEvtType.dismantle)
            {

                Singleton<TimeInfoMgr>.instance.StopTimer(removetimeId);
                ui_RemovingText.gameObject.SetActive(false);
                ui_RemoveText.text = BeanFactory.getLanguageContent(30020);

                ui_RemovingText.text = string.Empty;

                ui_ShengjiButton.gameObject.SetActive(true);
                ui_TimeText.gameObject.SetActive(true);

                City city = SingletonEx<DataMgr>.instance.getCityById(curCity.uId);

                if (city == null)
                {
                    OnClose();
                    SingletonEx<BuildingTreeCtr>.instance.onBack();
                    SingletonEx<BuildingInterfaceCtr>.instance.onBack();
                }
            }
        }
    }

    /// <summary>
    /// The count is decremented before display, so from 125 the first tick shows 124. When it drops
    /// below zero the timer stops and the text is hidden.
    /// </summary>
    private void updateRemoveTime()
    {
        removeremainTime--;
        if (removeremainTime >= 0)
        {
           
            ui_RemovingText.text = BeanFactory.getLanguageContent(30064) + "  " + ToolsEx.CoverttoCountdown(removeremainTime);
        }
        else
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(removetimeId);
            ui_RemovingText.gameObject.SetActive(false);
                
        }
    }

    /// <summary>
    /// The counter reads level over cap, for example "3/10".
    /// </summary>
    private void displayLvAndImage()
    {
        ui_TitleText.text = curbuildingBean.name;
        ui_BuildingNumText.text = curbuildingBean.level.ToString() + "/" + curbuildingBean.levelCap.ToString();
    }


    /// <summary>
    /// The i--, i++ pair leaves i at 0, so each pass destroys the first child until childCount
    /// reaches 0. DestroyImmediate is needed because it shrinks childCount at once.
    /// </summary>
    private void displayBuildModel()
    {
       
        for (int i = 0; i < ui_modelPos.childCount;i--,i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_modelPos.GetChild(i).gameObject);
        }
        ui_BuildModelImage.Target = null;
        if (curbuildingBean!=null&&!string.IsNullOrEmpty(curbuildingBean.model))
        {


            //Img
            if (ui_modelRawImage.texture == null)
            {
                RenderTexture tex = RenderTexture.GetTemporary(406, 504, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
                tex.name = "buildRender";
                ui_modelRawImage.texture = tex;
                ui_modelCamera.targetTexture = tex;
            }

            GameObject tempModel = Res.Singleton.InstantiateModel(curbuildingBean.model);
            // If the model cannot be instantiated, the method returns leaving the image target
            // null and the previous model already destroyed.
            if (tempModel == null)
            {
                return;
            }

            // The offsets are stored as strings on the bean; float.Parse throws on a value that is
            // not a number.
            float offsetX = float.Parse(curbuildingBean.offsetX_UI);
            float offsetY = float.Parse(curbuildingBean.offsetY_UI);
            float offsetZ = float.Parse(curbuildingBean.offsetZ_UI);

            tempModel.transform.SetParent(ui_modelPos, false);
            tempModel.transform.localScale = new Vector3(400, 400, 400);
            tempModel.transform.localPosition = new Vector3(offsetX, offsetY, offsetZ);



        }
    }

    /// <summary>
    /// Each of the two effect panels is shown only when its functionDesc is non-empty. A fresh
    /// BuildingEffectComp fills it on every redraw.
    /// </summary>
    private void displayGongnengAndDes()
    {
        ui_BuildingDes.text = curbuildingBean.desc;
        if (!StringExtension.isNullOrEmpty(curbuildingBean.functionDesc1))
        {
            ui_BuildingEffect1Panel.gameObject.SetActive(true);
            BuildingEffectComp BuildingInfoEffectComp1 = new BuildingEffectComp();
            BuildingInfoEffectComp1.DoStart(ui_BuildingEffect1Panel.gameObject,curbuildingBean.functionDesc1, curbuildingBean.numberDesc11, curbuildingBean.numberDesc12);
        }
        else
        {
            ui_BuildingEffect1Panel.gameObject.SetActive(false);
        }

        if (!StringExtension.isNullOrEmpty(curbuildingBean.functionDesc2))
        {
            ui_BuildingEffect2Panel.gameObject.SetActive(true);
            BuildingEffectComp BuildingInfoEffectComp2 = new BuildingEffectComp();
            BuildingInfoEffectComp2.DoStart(ui_BuildingEffect2Panel.gameObject, curbuildingBean.functionDesc2, curbuildingBean.numberDesc21, curbuildingBean.numberDesc22);
        }
        else
        {
            ui_BuildingEffect2Panel.gameObject.SetActive(false);
        }

        ui_BuildingDesTitleBg.gameObject.SetActive(true);
        ui_BuildingDesBg.gameObject.SetActive(true);
    }

    /// <summary>
    /// The max-level panel exists only when maxDesc is set. It is drawn in full colour at max level
    /// and greyed with gray rich-text tags below it.
    /// </summary>
    private void displayManjiBuff()
    {
        if (!StringExtension.isNullOrEmpty(curbuildingBean.maxDesc))
        {
            ui_JiesuoEffectPanel.gameObject.SetActive(true);
            if (isMaxLv)
            {
                ToolsExEVDATO.ImageGreyToggle(ui_JiesuoIcon, false);
                ui_JiesuoDes.text = BeanFactory.getLanguageContent(10030);
                ui_JiesuoTidaojian.text = curbuildingBean.maxDesc;
            }
            else
            {
                ToolsExEVDATO.ImageGreyToggle(ui_JiesuoIcon, true);
                ui_JiesuoTidaojian.text = "<color=gray>" + curbuildingBean.maxDesc + "</color>";
                ui_JiesuoDes.text = "<color=gray>" + BeanFactory.getLanguageContent(10031) + "</color>";
            }

        }
        else
        {
            ui_JiesuoEffectPanel.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Hidden at max level. Otherwise it builds the four resource rows for the next level and,
    /// through panduanRes, may clear resIsSatisfy.
    /// </summary>
    private void displayResCondition()
    {


        if (isMaxLv)
        {
            ui_ShengjixuqiuTitleBg.gameObject.SetActive(false);
            ui_ShengjitiaojianBg.gameObject.SetActive(false);
        }
        else
        {
            ui_ShengjixuqiuTitleBg.gameObject.SetActive(true);
            ui_ShengjitiaojianBg.gameObject.SetActive(true);

            limitRes = new Dictionary<resType, string>();
            // Each entry pairs a next-level requirement with a user stock field exactly as written
            // here.
            limitRes[resType.titanium] = panduanRes(nextLvBuildingBean.titanium, SingletonEx<DataMgr>.instance.user.steel);
            limitRes[resType.crystal] = panduanRes(nextLvBuildingBean.crystal, SingletonEx<DataMgr>.instance.user.crystal);
            limitRes[resType.H2] = panduanRes(nextLvBuildingBean.H2, SingletonEx<DataMgr>.instance.user.H);
            limitRes[resType.water] = panduanRes(nextLvBuildingBean.water, SingletonEx<DataMgr>.instance.user.water);

            List<resType> tempKeys = new List<resType>(limitRes.Keys);

            // Same zero-index loop as in displayBuildModel; it clears rows left from the last
            // redraw before new ones are added.
            for (int j = 0; j < ui_tiaojianPanel.childCount; j--, j++)
            {
                UnityEngine.Object.DestroyImmediate(ui_tiaojianPanel.GetChild(j).gameObject);
            }

            // The bound of 4 depends on exactly four keys having been inserted above.
            for (int i = 0; i < 4; i++)
            {
                string[] resstr = limitRes[tempKeys[i]].Split('/');
                // resstr[0] is the requirement part of the string. A zero need arrives as "---"
                // and still gets a row, a positive need gets a row, and a negative need gets none.
                if (resstr[0].Equals("---") || Convert.ToInt32(resstr[0]) > 0)
                {
                    GameObject tempcostitem = GameObject.Instantiate(ui_TiaojianCell.gameObject);
                    tempcostitem.SetActive(true);
                    tempcostitem.transform.SetParent(ui_tiaojianPanel);
                    tempcostitem.transform.localScale = Vector3.one;
                    tempcostitem.transform.localPosition = Vector3.zero;
                    UpgradeNeedrResCellComp tempcostcomp = new UpgradeNeedrResCellComp();
                    tempcostcomp.DoStart(tempcostitem, tempKeys[i], limitRes[tempKeys[i]]); //刷新数据
                }
            }

            UIScrollRectEx list = ui_tiaojianListView.gameObject.GetComponent<UIScrollRectEx>();
            float curOffset = list.GetOffset();
            list.ReListChildern();
            list.Reposition(true);
            list.GotoOffset(curOffset);//保持滚动条偏移位置
            ui_tiaojianListView.gameObject.getComponent<ScrollRect>().horizontal = false;
            ui_tiaojianListView.gameObject.getComponent<Mask>().enabled = false;
        }


    }



    /// <summary>
    /// Idle layout (no upgrade event) covers three cases: locked, max level, or upgradable.
    /// Otherwise it shows the running-upgrade layout with ten progress cells, a countdown and the
    /// instant-completion cost.
    /// </summary>
    private void displayShengjiJiesuo()
    {
        ui_ShengjiInfo.gameObject.SetActive(true);
        if ((curbuildEvent == null))//升级不在进行中时候的显示
        {
            ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), false);
            ui_RemainTimeListView.gameObject.SetActive(false);
            ui_UpgradingPanel.gameObject.SetActive(false);
            ui_CancelButton.gameObject.SetActive(false);
            ui_tiaojianListView.gameObject.SetActive(true);
            ui_MoneyIcon.gameObject.SetActive(false);
            for (int i = 0; i < ui_RemainTimePanel.childCount; i--, i++)
            {
                UnityEngine.Object.DestroyImmediate(ui_RemainTimePanel.GetChild(i).gameObject);
            }

            ui_ShengjiText.text = BeanFactory.getLanguageContent(10058);

            // When locked, the button is hidden and a row is instantiated for each building id
            // returned by getConditionIds.
            if (SingletonEx<BuildingInfoCtr>.instance.Model.isLock)
            {
                // When locked, the time shown is the current bean's time, not the next level's.
                ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + ToolsEx.CoverttoCountdown(curbuildingBean.time);
                ui_ShengjiButton.gameObject.SetActive(false);


                ui_lockTip.gameObject.SetActive(true);
                ui_LockConditionListView.gameObject.SetActive(true);
                ui_lockCondition.gameObject.SetActive(true);
                ui_lockConditionTitle.text = BeanFactory.getLanguageContent(10034) + ": ";
                ZUITools.FixTextBoundsToItsContent(ui_lockConditionTitle, true, false, 0f);
                List<int> conditionIds = new List<int>(getConditionIds(curbuildingBean.t_id));
                for (int i = 0; i < conditionIds.Count; i++)
                {
                    t_buildingBean tempConditionBean = BeanFactory.getBuildingInfoBean(conditionIds[i]);
                    GameObject tempcostitem = GameObject.Instantiate(ui_lockCondition.gameObject);
                    tempcostitem.SetActive(true);
                    tempcostitem.transform.SetParent(ui_LockConditionPanel);
                    tempcostitem.transform.localScale = Vector3.one;
                    tempcostitem.transform.localPosition = Vector3.zero;
                    LockConditionComp tempcostcomp = new LockConditionComp();
                    tempcostcomp.DoStart(tempcostitem, tempConditionBean); //刷新数据
                }


                float curOffset = ui_LockConditionListView.GetOffset();
                ui_LockConditionListView.ReListChildern();
                ui_LockConditionListView.Reposition(true);
                ui_LockConditionListView.GotoOffset(curOffset);//保持滚动条偏移位置
                ui_LockConditionListView.gameObject.getComponent<ScrollRect>().horizontal = false;

            }
            else if (isMaxLv)
            {
                ui_ShengjiButton.gameObject.SetActive(false);
                ui_TimeText.text = BeanFactory.getLanguageContent(10035);
            }
            else
            {

                ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + ToolsEx.CoverttoCountdown(nextLvBuildingBean.time);

                // The button is only greyed here, not disabled; onShengji checks resIsSatisfy
                // again and shows a notice.
                if (!resIsSatisfy)
                {
                    ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), true);
                }
                else
                {
                    ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), false);
                }
            }



        }
        else//升级进行中显示
        {
            // This branch reads nextLvBuildingBean, so it relies on a running upgrade never being
            // at max level.
            ui_CurLvText.text = "Lv. " + curbuildingBean.level;
            ui_NextLvText.text = "Lv. " + (nextLvBuildingBean.level);
            ui_UpgradingPanel.gameObject.SetActive(true);
            ui_CancelButton.gameObject.SetActive(true);
            ui_tiaojianListView.gameObject.SetActive(false);
            ui_ShengjiText.text = BeanFactory.getLanguageContent(10059);
            ui_RemainTimeListView.gameObject.SetActive(true);
            ui_MoneyIcon.gameObject.SetActive(true);
            ui_MoneyNum.text = string.Empty;
            long tempTime = 0;
            // totalTime and remainTime are in milliseconds, and throughTime is in seconds. For
            // example, a 600,000 ms upgrade with 450,000 ms left gives throughTime 150.
            totalTime = curbuildEvent.endTime - curbuildEvent.startTime;
            remainTime = curbuildEvent.endTime - TimeUtils.currentMilliseconds(false);
            throughTime = (int)(totalTime - remainTime) / 1000;//秒
            // One tenth of the total per cell. For 600,000 ms, cell i starts at 60,000 × i.
            tempTime = totalTime / 10;

            ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + ToolsEx.CoverttoCountdown((int)(remainTime / 1000));
            // Old cell timers are stopped and the list emptied before new cells are made, so
            // stopAllTimer never reaches destroyed cells.
            stopAllTimer();
            timeCells.Clear();
            for (int i = 0; i < ui_RemainTimePanel.childCount; i--, i++)
            {
                UnityEngine.Object.DestroyImmediate(ui_RemainTimePanel.GetChild(i).gameObject);
            }
            //battery刷新
            for (int i = 0; i < 10; i++)
            {
                GameObject tempTimeCell = GameObject.Instantiate(ui_TimeCell.gameObject);
                tempTimeCell.SetActive(true);
                tempTimeCell.transform.SetParent(ui_RemainTimePanel);
                tempTimeCell.transform.localScale = Vector3.one;
                tempTimeCell.transform.localPosition = Vector3.zero;
                TimeCellComponent tempAutoComponent = new TimeCellComponent();
                tempAutoComponent.DoStart(tempTimeCell.transform, tempTime * i, tempTime, throughTime);
                timeCells.Add(tempAutoComponent);
            }



            // Registers updateTime with the remaining whole seconds as the count.
            timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1, updateTime, (int)remainTime / 1000, string.Empty);

            ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + ToolsEx.CoverttoCountdown((int)remainTime / 1000);

            // Fills in the instant-completion cost right away instead of waiting for the first
            // tick.
            displayMoney();


        }
        UIScrollRectEx list = ui_RemainTimeListView.gameObject.GetComponent<UIScrollRectEx>();
        float tempOffset = list.GetOffset();
        list.ReListChildern();
        list.Reposition(true);
        list.GotoOffset(tempOffset);//保持滚动条偏移位置
    }


    /// <summary>
    /// Builds a "need/have" string. For example, need 500 and have 300 gives "500/300" and clears
    /// resIsSatisfy, while need 0 gives "---/300". The flag is never set back to true here.
    /// </summary>
    private string panduanRes(int needNum, int curNum)
    {
        
        string tempStr = string.Empty;
        if (needNum == 0)
        {
            tempStr = "---/" + curNum;
        }
        else if (needNum > curNum)
        {
            tempStr = needNum.ToString() + "/" + curNum;
            resIsSatisfy = false;
        }
        else
        {
            tempStr = needNum.ToString() + "/" + curNum;
        }
        
        return tempStr;
    }

    /// <summary>
    /// Splits the bean's unlockCondition on ';' into building ids. For example, "60101;60201" gives
    /// [60101, 60201]. An empty string gives an empty list. Any piece that is not a number,
    /// including an empty piece from a trailing ';', makes Convert.ToInt32 throw.
    /// </summary>
    private List<int> getConditionIds(int buildingId)
    {
        List<int> result = new List<int>();
        t_buildingBean tempBean = BeanFactory.getBuildingInfoBean(buildingId);
        string unlockCondition = tempBean.unlockCondition;
        if (!StringExtension.isNullOrEmpty(unlockCondition))
        {
            string[] tempUnlockConditionAry = unlockCondition.Split(';');
            foreach (string tempCdtStr in tempUnlockConditionAry)
            {
                int tempCdt = Convert.ToInt32(tempCdtStr);
                result.Add(tempCdt);
            }
        }
        return result;
    }

    /// <summary>
    /// Counts elapsed seconds rather than rereading the clock. For example, with a total of 600 s
    /// and throughTime 100 it shows 500. Past the total it shows zeros and stops the timer. The
    /// cost is refreshed on every tick.
    /// </summary>
    private void updateTime()
    {
        throughTime += 1;
        if (throughTime > totalTime / 1000)
        {
            ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + "00:00:00";
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        }
        else
        {
            ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + ToolsEx.CoverttoCountdown((int)(totalTime / 1000 - throughTime));
        }
        displayMoney();

    }

    /// <summary>
    /// Converts the remaining seconds into a cost through getUpgradeNeedMoney and stores it in num.
    /// If the user's token is below it, the figure is tinted red and the button greyed.
    /// </summary>
    private void displayMoney()
    {
        int tempNum = 0;

        tempNum = (int)(totalTime / 1000 - throughTime);

        //秒马上完成
        num = ToolsEx.getUpgradeNeedMoney(tempNum);
        if (num > SingletonEx<DataMgr>.instance.user.token)
        {
            ui_MoneyNum.text = "<color=#FF0707>" + num.ToString() + "</color>";
            ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), true);
        }
        else
        {
            ui_MoneyNum.text = num.ToString();
            ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), false);
        }
    }

    /// <summary>
    /// Shows a two-button confirmation whose message includes the value of anything bean 44 divided
    /// by 100; querenCancel runs on confirm.
    /// </summary>
    private void cancelUpgrade()
    {


        t_anythingBean retreat_cost_percent = BeanFactory.getAnythingBean(44);
        string title = BeanFactory.getLanguageContent(10066);
        string msg = string.Format(BeanFactory.getLanguageContent(10141),retreat_cost_percent.value/100);
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, msg, PopupType.DoubleBtn, null, querenCancel);
    }

    private void querenCancel()
    {
        SingletonEx<BuildingInfoCtr>.instance.upgradeBuild(CityBuildHandleType.cityBuildCancel);
    }

    /// <summary>
    /// During an upgrade, the button completes it instantly if num is affordable. Otherwise it
    /// upgrades for free while the city's free count is below anything bean 42's value. Past that
    /// it charges a price, unless the paid count has reached anything bean 43's value.
    /// </summary>
    private void onShengji()
    {
        if (curbuildEvent != null)//升级中继续完成
        {
            //新手引导 加速
            SingletonEx<NewbieCtr>.instance.dispatchNextGuide("66");

            //升级中
            if (num > SingletonEx<DataMgr>.instance.user.token)
            {
                // The button stays enabled on this path because no request is sent.
                ui_ShengjiButton.enabled = true;
                SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10064), PopupType.SingleBtn, null, onDisplayShop);
            }
            else
            {
                // Disabled so a second tap cannot send another request; refreshView re-enables it.
                ui_ShengjiButton.enabled = false;
                SingletonEx<BuildingInfoCtr>.instance.upgradeBuild(CityBuildHandleType.cityBuildComplete);
            }

        }
        else
        {

            if (isMaxLv || SingletonEx<BuildingInfoCtr>.instance.Model.isLock)//满级或者未解锁，不走
            {
                return;
            }
            if (!resIsSatisfy)//资源不足
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10032), 2f, true);
            }
            else
            {
                //新手引导 升级
                SingletonEx<NewbieCtr>.instance.dispatchNextGuide("64");
                
                int freeNum = SingletonEx<DataMgr>.instance.getCurCityBuildEventFreeNum(SingletonEx<BuildingInfoCtr>.instance.Model.cityId);
                int notFreeNum = SingletonEx<DataMgr>.instance.getCurCityBuildEventNotFreeNum(SingletonEx<BuildingInfoCtr>.instance.Model.cityId);
                if (freeNum < BeanFactory.getAnythingBean(42).value)//免费
                {
                    querenShengji();
                }
                else
                {
                    if (notFreeNum >= BeanFactory.getAnythingBean(43).value)
                    {
                        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10065), PopupType.SingleBtn, null);
                    }
                    else//不免费
                    {
                        // The price bean id grows with the paid count. For example, a count of 0
                        // reads id 49 and a count of 1 reads id 50.
                        int id = 49 + notFreeNum;
                        int costNum = BeanFactory.getAnythingBean(id).value;
                        string msg = string.Format(BeanFactory.getLanguageContent(10067), costNum.ToString());
                        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), msg, PopupType.DoubleBtn, null, () =>
                        {
                            //判断水晶数量
                            if (costNum > SingletonEx<DataMgr>.instance.user.Coin)
                            {
                                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20056), 2f, true);
                            }
                            else
                            {
                                querenShengji();
                            }
                        }
                        );
                    }
                }
                
            }
        }

    }

    /// <summary>
    /// Disables the button until refreshView receives the server's event, then asks the controller
    /// to start the upgrade.
    /// </summary>
    private void querenShengji()
    {
        ui_ShengjiButton.enabled = false;
        SingletonEx<BuildingInfoCtr>.instance.upgradeBuild(CityBuildHandleType.cityBuildUpgrade);
    }

    private void onDisplayShop()
    {
    }
}
