/*
 * Shows the detail screen for one city on the region map. The city shown is always
 * curStarCities[curIndex] from BuildingInterfaceCtr's Model. OnLoadCompleted registers the view
 * with its controller, fills the resource bar, bottom stats, city-button strip, troop list, build
 * queue and the timed button, and then fades the panels in. AddListener wires the buttons and
 * three global events that redraw parts of the screen. Switching city changes Model.curIndex and
 * slides a second clone of the troop list in from the right, swapping the two clones when the
 * slide ends. Fading out ends by popping the scene, and a one-second timer counts down the user's
 * redeemDeadline.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.game.module.fight.vo;
using com.game.module.test;
using Message;
using DG.Tweening;
using Data.Beans;

/// <summary>
/// Every method reads the current city through Model.curStarCities[Model.curIndex], so that list
/// must be non-empty and the index in range, or the indexing throws. OnLoadCompleted calls
/// AutoSetGoProperty(this) before it touches any public ui_ field.
/// </summary>
public class BuildingInterfaceView : UIView<BuildingInterfaceView>
{
    public Transform ui_BuildingInterfaceView;
    /// <summary>
    /// Replaced by a new DuilieListComponent on every disPlayQuene call, which happens each time
    /// displayView runs.
    /// </summary>
    public DuilieListComponent queneListCom;

    public Transform ui_PanelDown;
    public MainCityShrinkFunction ui_DownBarBg;
    public Transform ui_DownListView;
    public Text ui_NaijiuNum;
    public Text ui_BingliNum;
    public Text ui_YubeibingNum;
    public Image ui_NaijiuIcon;
    public Image ui_BingliIcon;
    public Image ui_YubeibingIcon;
    public Transform ui_NaijiuImage;
    public Transform ui_BingliImage;
    public Transform ui_YubeibingImage;


    public Transform ui_TroopItem;
    public Transform ui_TroopsContent;
    public Transform ui_TroopsScrollView;    

    public Button ui_AddMoneyButton;
    public Button ui_ZonglanButton;
    
    public Text ui_GoldText;
    public Text ui_MoneyText;
    public Text ui_ZonglanText;

    public Transform ui_PanelQueue;

    public Image ui_SteelIcon;
    public Image ui_CrystalIcon;
    public Image ui_HydrogenIcon;
    public Image ui_WaterIcon;


    public Transform ui_PanelTop;
    public Text ui_SteelText;
    public Text ui_CrystalText;
    public Text ui_HydrogenText;
    public Text ui_WaterText;

    public Button ui_BackButton;
    public Button ui_ResourceButton;

    public Button ui_MissionButton;
    public Transform ui_MissionTip;
    public Text ui_MissionTipNum;


    public Button ui_FrameButton;

    public Transform ui_PanelMiddle;
    public Text ui_BuildingName;
    public Text ui_BuildingInfoText;
    public Button ui_NextButton;
    public Button ui_LastButton;
    public Button ui_NameButton;
    public Button ui_ShuomingButton;
    public Button ui_BuildingInfoButton;
    public Button ui_ShuhuiBtn;
    public Text ui_ShuihuiText;
    public Text ui_FreeRestTime;
    public Text ui_DingweiText;

    public Transform ui_CityButton;
    public Transform ui_CitysScrollContent;
    public UIScrollRectEx ui_CitysScrollView;
    public Transform ui_PanelCityOverview;
    public Button ui_BackToMainButton;

    public Transform ui_PanelCity;
    public Transform ui_PanelJingji;
    public Transform ui_PanelBudui;
    public Transform ui_PanelBianzhi;
    public Transform ui_PanelChengfang;

    public UIScrollRectEx ui_PanelCtyList;
    public UIScrollRectEx ui_PanelJingjiList;
    public UIScrollRectEx ui_PanelBuduiList;
    public UIScrollRectEx ui_PanelBianzhiList;
    public UIScrollRectEx ui_PanelChengfangList;

    public Transform ui_PanelCityContent;
    public Text ui_KuojianText;
    public Text ui_MainCityText;
    public Text ui_NaijiuText;

    public Transform ui_PanelJingjiContent;
    public Text ui_JingjiText;
    public Text ui_CangkuText;
    public Text ui_SteelChanliangText;
    public Text ui_CrystalChanliangText;
    public Text ui_HChanliangText;
    public Text ui_WaterChanliangText;
    public Text ui_TaxText;

    public Transform ui_PanelBuduiContent;
    public Text ui_BuduiText;
    public Text ui_BuduiNumText;
    public Text ui_BingliNunText;
    public Text ui_ZhengbingDuilieText;

    public Transform ui_PanelBianzhiContent;
    public Text ui_BianzhiText;
    public Text ui_BianzhiNumText;
    public Text ui_XingqiujiudianLvText;
    public Text ui_XingjijiudianLvText;

    public Transform ui_PanelChengfangContent;
    public Text ui_ChengfangText;
    public Text ui_chengquNaijiuText;
    public Text ui_ShouchengBingliText;

    public Transform ui_ShuhuiPanel;

    /// <summary>
    /// Visible clone of ui_TroopsScrollView, created lazily in displayTroopView; the template
    /// itself stays as the source of scale and rest position. MoveTroopList swaps this reference
    /// with TempTroopsList when its slide tween completes.
    /// </summary>
    GameObject CurTroopsList = null;
    /// <summary>
    /// Off-screen clone, parked one panel width to the right of the rest position until the next
    /// slide.
    /// </summary>
    GameObject TempTroopsList = null;
    /// <summary>
    /// Assigned only in OnLoadCompleted and refreshCurCity; EnterYaoSai reads the city from here,
    /// not from Model.curIndex.
    /// </summary>
    private CityTroopItem tempCityInfo;
    /// <summary>
    /// Component of the troop list built most recently by displayTroopView or MoveTroopList;
    /// updateTroopListComp refreshes this one.
    /// </summary>
    TroopsListComponent curCityTroopListComp;
    /// <summary>
    /// Entry i is built for curStarCities[i] in displayMiddlePanel, so displayCurCity can pick the
    /// selected city by list index.
    /// </summary>
    List<CityButtonComponent> cityButtonList;    
    ShuhuiComp shuhuiComp;

    /// <summary>
    /// Id returned by TimeInfoMgr.AddTimer for the countdown; it is stopped before any new timer
    /// starts so that only one countdown ticks.
    /// </summary>
    private long shuhuiTimeId;
    /// <summary>
    /// Whole seconds left before redeemDeadline; e.g. a deadline 90,500 ms ahead gives 90 by
    /// integer division, and each tick subtracts 1.
    /// </summary>
    long remainTime;
    /// <summary>
    /// The order matters: displayMiddlePanel creates cityButtonList, CurTroopsList and
    /// curCityTroopListComp, and MoveTroopList, displayCurCity and updateTroopListComp all need
    /// them. The view is stored on BuildingInterfaceCtr so other code can call back into it. The
    /// four resource icons take icon ids 1 to 4 in the order steel, crystal, hydrogen, water.
    /// fadeView(false) fades the four panel groups to full opacity.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<BuildingInterfaceCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_BuildingInterfaceView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        ui_DownListView.gameObject.GetComponent<ScrollRect>().horizontal = false;
        ui_MainCityText.text = BeanFactory.getLanguageContent(10239);
        ui_JingjiText.text = BeanFactory.getLanguageContent(10240);
        ui_BuduiText.text = BeanFactory.getLanguageContent(10241);
        ui_BianzhiText.text = BeanFactory.getLanguageContent(10242);
        ui_ChengfangText.text = BeanFactory.getLanguageContent(10243);

        
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SteelIcon, BeanFactory.getIconNameBeanById(1).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_CrystalIcon, BeanFactory.getIconNameBeanById(2).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HydrogenIcon, BeanFactory.getIconNameBeanById(3).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_WaterIcon, BeanFactory.getIconNameBeanById(4).pic);


        shuhuiComp = new ShuhuiComp();
        shuhuiComp.DoStart(ui_ShuhuiPanel.gameObject);

        displayTaskCompNum();
        displayView();
        displayMiddlePanel();
        tempCityInfo = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_NameButton.image, "chuzheng_tishitiao");
        fadeView(false);
    }
    /// <summary>
    /// Only ten buttons are wired here. The back-to-main button and the overview panel start hidden
    /// until OnZonglan opens the overview. The three ED listeners redraw the resource bar, the
    /// troop list with the bottom stats, and the finished-task badge.
    /// </summary>
    protected override void AddListener()
    {
        base.AddListener();
        ui_BackButton.onClick.AddListener(onBack);        
        ui_ResourceButton.onClick.AddListener(OnResource);
        ui_NameButton.onClick.AddListener(OnShuoming);
        ui_ShuomingButton.onClick.AddListener(OnShuoming);
        ui_BuildingInfoButton.onClick.AddListener(OnBuildingInfo);
        ui_AddMoneyButton.onClick.AddListener(OnAddMoney);
        ui_ZonglanButton.onClick.AddListener(OnZonglan);
        ui_BackToMainButton.onClick.AddListener(OnbackMain);
        ui_MissionButton.onClick.AddListener(OnMission);
        ui_ShuhuiBtn.onClick.AddListener(onShuhui);

        ui_BackToMainButton.gameObject.SetActive(false);
        ui_PanelCityOverview.gameObject.SetActive(false);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101330, updateRes);        
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101332, updateTroopListComp);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101352, refreshTaskCompNum);
        

    }

    /// <summary>
    /// Removes the global ED listeners so later events do not call into a destroyed view.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui_BackToMainButton.onClick.RemoveListener(OnbackMain);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101330, updateRes);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101332, updateTroopListComp);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101352, refreshTaskCompNum);
        ui_ShuhuiBtn.onClick.RemoveListener(onShuhui);
        ui_MissionButton.onClick.RemoveListener(OnMission);
    }

    /// <summary>
    /// Stops the countdown and hides the button. The component is notified only if its panel is
    /// currently open.
    /// </summary>
    public void refreshShuhui()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(shuhuiTimeId);
        ui_ShuhuiBtn.gameObject.SetActive(false);
        if (ui_ShuhuiPanel.gameObject.activeSelf)
        {
            shuhuiComp.onShuhuiSuc();
        }

    }

    /// <summary>
    /// If the deadline is still ahead, opens the panel through shuhuiComp. Otherwise it sends a
    /// free request with four entries in the fixed order steel, crystal, H, water, each with num 0.
    /// </summary>
    private void onShuhui()
    {
        if (SingletonEx<DataMgr>.instance.user.redeemDeadline - TimeUtils.currentMilliseconds(false) > 0)
        {
            shuhuiComp.displayView();
        }
        else
        {
            List<ExchangeData> exchangeData = new List<ExchangeData>();
            for (int i = 0; i < 4; i++)
            {
                ExchangeData temp = new ExchangeData();
                temp.num = 0;
                if (i == 0)
                {
                    temp.type = EnumResourceType.steel;
                }
                else if (i == 1)
                {                    
                    temp.type = EnumResourceType.crystal;
                }
                else if (i == 2)
                {                    
                    temp.type = EnumResourceType.H;
                }
                else if (i == 3)
                {
                    
                    temp.type = EnumResourceType.water;
                }
                exchangeData.Add(temp);
            }

            SingletonEx<ReqCtr>.instance.reqShuhui(EnumShuhuiType.free, exchangeData);
        }
    }

    /// <summary>
    /// Forwards one resource type to the panel component.
    /// </summary>
    public void refreshShuhui(EnumResourceType type)
    {
        shuhuiComp.refreshView(type);
    }


    private void OnMission()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Task, typeof(SceneNormal));
    }

    /// <summary>
    /// ED callback for event 101352; the event argument is not used.
    /// </summary>
    private void refreshTaskCompNum(BaseEvent evt)
    {
        displayTaskCompNum();
    }

    /// <summary>
    /// Counts finished tasks in taskListDic; e.g. three finished tasks show "3" on a visible badge,
    /// and zero hides the badge.
    /// </summary>
    private void displayTaskCompNum()
    {
        int num = 0;
        foreach (TaskInfo temp in SingletonEx<DataMgr>.instance.taskListDic.Values)
        {
            if (temp.isFinished)
            {
                num++;
            }
        }
            

        if (num > 0)
        {
            ui_MissionTipNum.text = num.ToString();
            ui_MissionTip.gameObject.SetActive(true);
        }
        else
        {
            ui_MissionTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The default null lets this be called directly as well as from the ED event.
    /// </summary>
    private void updateRes(BaseEvent basevent = null)
    {
        displayUpPanel();
    }

    /// <summary>
    /// Redraws the current list and the bottom stats, whose strength total depends on troop state.
    /// It then resets ArmyConfigCtr's curCityTroops to the filtered troops of the current city.
    /// </summary>
    private void updateTroopListComp(BaseEvent basevent = null)
    {
        curCityTroopListComp.refreshTroopList();
        displayDownView();
        SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops = SingletonEx<ArmyConfigCtr>.instance.filterCityArmy(SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].troops);
    }

    /// <summary>
    /// fadeView(true) pops this scene when the top panel finishes fading; at the same time the main
    /// interface fades back in and the map camera zooms out.
    /// </summary>
    public void onBack()
    {
        fadeView(true);
        SingletonEx<MainInterfaceCtr>.instance.view.fadeView(false);
        RegionMapManager.instance.toZoomout();
    }

    private void OnResource()
    {
        Debug.LogError("资源");        
    }

    /// <summary>
    /// Moves only while a next city exists; e.g. with 3 cities and curIndex 2, 3 &lt; 3 fails and
    /// nothing happens.
    /// </summary>
    private void OnNext()
    {
        if (SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex + 1 < SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities.Count)
        {
            SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex++;
            MoveTroopList();
        }
    }

    /// <summary>
    /// Stops at index 0, so the first city never wraps to the last.
    /// </summary>
    private void OnLast()
    {
        if (SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex > 0)
        {
            SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex--;
            MoveTroopList();
        }
    }

    /// <summary>
    /// Returning early on the same index avoids replaying the one-second slide and the fades.
    /// tempCityInfo is set before the slide so EnterYaoSai sees the new city.
    /// </summary>
    public void refreshCurCity(int curCityIndex)
    {
        if (curCityIndex == SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex)
        {
            return;
        }
        SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex = curCityIndex;
        tempCityInfo = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];

        displayCurCity(curCityIndex);
        MoveTroopList();
    }

    /// <summary>
    /// Linear search by city uId that calls refreshCurCity for each match; with no match nothing
    /// changes and nothing is returned.
    /// </summary>
    public void getCurCityIdx(int troopCityId)
    {
        for (int i = 0; i < SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities.Count; i++)
        {
            CityTroopItem temp = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[i];
            if (temp.city.uId == troopCityId)
            {
                refreshCurCity(i);
            }
        }
    }

    /// <summary>
    /// Highlights exactly the button whose index equals curCityIndex and clears the rest.
    /// </summary>
    private void displayCurCity(int curCityIndex)
    {
        for (int i = 0; i < cityButtonList.Count; i++)
        {
            if (i == curCityIndex)
            {
                cityButtonList[i].refreshCitySelectStatus(true);
            }
            else
            {
                cityButtonList[i].refreshCitySelectStatus(false);
            }
        }
    }

    /// <summary>
    /// Slides the new city's troop list in from the right over one second. Example: with panel
    /// width 1280 and rest x of -40, the clone starts at x 1240 and tweens to 0, while the current
    /// list tweens to -1280. The swap and re-parking of the old list happen only in the OnComplete
    /// callback, so CurTroopsList keeps its old role during the tween. The map camera moves to the
    /// city's coordinate, and displayView plus fadeOutAndIn refresh the other panels during the
    /// slide.
    /// </summary>
    private void MoveTroopList()
    {
            
            Vector3 troopScrooPos = ui_TroopsScrollView.transform.localPosition;
            if (TempTroopsList == null)
            {
                TempTroopsList = GameObject.Instantiate(ui_TroopsScrollView.gameObject) as GameObject;
                TempTroopsList.transform.SetParent(ui_PanelDown);
            }
            TempTroopsList.transform.localScale = ui_TroopsScrollView.transform.localScale;
            TempTroopsList.transform.localPosition = new Vector3(ui_PanelDown.gameObject.GetComponent<RectTransform>().rect.width + troopScrooPos.x , troopScrooPos.y, troopScrooPos.z);

            TroopsListComponent troopListComp = new TroopsListComponent();
            troopListComp.DoStart(TempTroopsList.transform, ui_TroopItem, SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex]);
            curCityTroopListComp = troopListComp;
            TempTroopsList.SetActive(true);
            CityTroopItem tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];
            Vector2 pos = tempCity.city.coord.pointToVec2();
            RegionMapManager.instance.toPositionToCoordinate(pos, null);
            CurTroopsList.gameObject.GetComponent<RectTransform>().DOLocalMoveX(-ui_PanelDown.gameObject.GetComponent<RectTransform>().rect.width, 1.0f).OnComplete(() =>
            {
                GameObject temp = CurTroopsList;
                CurTroopsList = TempTroopsList;
                TempTroopsList = temp;
                TempTroopsList.transform.localPosition = new Vector3(ui_PanelDown.gameObject.GetComponent<RectTransform>().rect.width + troopScrooPos.x, troopScrooPos.y, troopScrooPos.z);
            });

            TempTroopsList.gameObject.GetComponent<RectTransform>().DOLocalMoveX(0, 1.0f);
            displayView();
            fadeOutAndIn();
    }

    /// <summary>
    /// Picks a title id from the map element type, with ShaoSuo and BaoLei sharing one id. Any
    /// other type returns without showing a tip; the content id 19815009 is the same for all five.
    /// </summary>
    private void OnShuoming()
    {
        Message.City tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].city;
        EnumMapElementType tempMapElemType = RegionMapManager.instance.GetMapElementTypeById(tempCity.elementType);
        int titleId = 0;
        switch (tempMapElemType)
        {
            case EnumMapElementType.ZhuJiDi:
                titleId = 19815001;

                break;
            case EnumMapElementType.FenJiDi:
                titleId = 19815011;

                break;
            case EnumMapElementType.BingZhan:
                titleId = 19815010;

                break;
            case EnumMapElementType.ShaoSuo:
                titleId = 19815012;

                break;
            case EnumMapElementType.BaoLei:
                titleId = 19815012;

                break;
            default:
                return;
        }
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, titleId);
    }

    /// <summary>
    /// ZhuJiDi and FenJiDi cities hand their buildingList and City to BuildingTreeCtr's model
    /// before the scene is pushed, so that scene can read them. Every other type opens the
    /// map-build detail scene through EnterYaoSai.
    /// </summary>
    private void OnBuildingInfo()
    {        
        Message.City tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].city;
        EnumMapElementType tempMapElemType = RegionMapManager.instance.GetMapElementTypeById(tempCity.elementType);
        if (tempMapElemType == EnumMapElementType.ZhuJiDi || tempMapElemType == EnumMapElementType.FenJiDi)
        {
            SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].city.buildingList;
            SingletonEx<BuildingTreeCtr>.instance.Model.city = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].city;
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BuildingTree, typeof(SceneNormal));
        }
        else
        {
            EnterYaoSai();
        }        
    }

    /// <summary>
    /// Sets MapBuildInfoCtr's model before pushing the scene that reads it.
    /// </summary>
    private void EnterYaoSai()
    {        
        int starId = tempCityInfo.city.starId;
        Vector2 coord = tempCityInfo.city.coord.pointToVec2();
        SingletonEx<MapBuildInfoCtr>.instance.setModel(starId, coord, MapBuildInfoHandleType.detailInfo, MapBuildType.YaoSai);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_MapBuildInfoView, typeof(SceneNormal));
    }

    private void OnAddMoney()
    {
    }

    /// <summary>
    /// Fills the overview texts before laying out the sub-panels, because replayPanel sizes each
    /// panel from its filled content. Only ZhuJiDi and FenJiDi cities get the four extra panels;
    /// other types show only the durability line against the guard bean's durability. The panel is
    /// activated before fadeOverView(false) fades it in.
    /// </summary>
    private void OnZonglan()
    {
        ui_PanelCityOverview.gameObject.SetActive(true);
        CityTroopItem tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];
        EnumMapElementType tempMapElemType = RegionMapManager.instance.GetMapElementTypeById(tempCity.city.elementType);
        int curValue = SingletonEx<DataMgr>.instance.getMapTileDurability(tempCity.city.starId, tempCity.city.coord);
        t_guardBean tempGuardBean = BeanFactory.getGuardBean(tempCity.city.elementType);
        Message.CityBuff tempCityBuff = SingletonEx<DataMgr>.instance.getCityBuff(tempCity.city.uId);
        
        if (tempMapElemType == EnumMapElementType.ZhuJiDi || tempMapElemType == EnumMapElementType.FenJiDi)
        {
            // Total durability adds the buff's centerDurability to the guard bean's durability,
            // each counting 0 when absent; e.g. current 800, guard 1000 and buff 200 give
            // "800/1200".
            int totalName = 0;
            if (tempGuardBean != null)
            {
                totalName = tempGuardBean.durability;
            }

            int totalValue = (tempCityBuff != null ? tempCityBuff.centerDurability : 0) + totalName;
            ui_NaijiuText.text = BeanFactory.getLanguageContent(10028) + " " + curValue + "/" + totalValue;
            
            if (tempCityBuff != null)
            {
                ui_chengquNaijiuText.text = BeanFactory.getLanguageContent(10244) + "<color=white>  +" + tempCityBuff.cityDurability + "</color>";
                ui_ShouchengBingliText.text = BeanFactory.getLanguageContent(10245) + "<color=white>  " + tempCityBuff.defenseTroops + "</color>";
            }
            else
            {
                ui_chengquNaijiuText.text = BeanFactory.getLanguageContent(10244) + "<color=white>  +" + 0 + "</color>";
                ui_ShouchengBingliText.text = BeanFactory.getLanguageContent(10245) + "<color=white>  " + 0 + "</color>";
            }
            int lvNum = 0;
            // cId / 100 picks the building family; e.g. cId 60412 gives 604 and updates
            // ui_CangkuText. Each family fills its own text from numberDesc11, and the two level
            // texts are hidden when the bean's level is 0.
            for (int i = 0; i < tempCity.city.buildingList.Count; i++)
            {
                Building tempBuild = tempCity.city.buildingList[i];
                
                t_buildingBean tempBuildingBean = BeanFactory.getBuildingInfoBean(tempBuild.cId);

                if (tempBuild.cId / 100 == 604)
                {
                    ui_CangkuText.text = BeanFactory.getLanguageContent(10246) + "<color=white>  " + tempBuildingBean.numberDesc11 + "</color>";
                }
                if (tempBuild.cId / 100 == 605)
                {
                    ui_SteelChanliangText.text = BeanFactory.getLanguageContent(10247) + "<color=white>  " + tempBuildingBean.numberDesc11 + "</color>";
                }
                if (tempBuild.cId / 100 == 606)
                {
                    ui_CrystalChanliangText.text = BeanFactory.getLanguageContent(10248) + "<color=white>  " + tempBuildingBean.numberDesc11 + "</color>";
                }
                if (tempBuild.cId / 100 == 608)
                {
                    ui_HChanliangText.text = BeanFactory.getLanguageContent(10249) + "<color=white>  " + tempBuildingBean.numberDesc11 + "</color>";
                }
                if (tempBuild.cId / 100 == 609)
                {
                    ui_WaterChanliangText.text = BeanFactory.getLanguageContent(10250) + "<color=white>  " + tempBuildingBean.numberDesc11 + "</color>";
                }
                if (tempBuild.cId / 100 == 610)
                {
                    if (tempBuildingBean.level > 0)
                    {
                        lvNum++;
                        ui_XingqiujiudianLvText.gameObject.SetActive(true);
                        ui_XingqiujiudianLvText.text = tempBuildingBean.name + "<color=white>  Lv" + tempBuildingBean.level + "</color>";
                    }
                    else
                    {
                        ui_XingqiujiudianLvText.gameObject.SetActive(false);
                    }
                }
                if (tempBuild.cId / 100 == 616)
                {
                    if (tempBuildingBean.level > 0)
                    {
                        lvNum++;
                        ui_XingjijiudianLvText.gameObject.SetActive(true);
                        ui_XingjijiudianLvText.text = tempBuildingBean.name + "<color=white>  Lv" + tempBuildingBean.level + "</color>";
                    }
                    else
                    {
                        ui_XingjijiudianLvText.gameObject.SetActive(false);
                    }
                }
            }

            ui_BianzhiNumText.text = BeanFactory.getLanguageContent(10255) + "<color=white>  " + (tempCityBuff != null ? tempCityBuff.forward.ToString() : "0") + "</color>";
            Message.TaxViewInfo taxInfo = SingletonEx<DataMgr>.instance.taxViewInfo;
            // Tax count adds taxed cities and taxed NPCs from taxViewInfo; e.g. 2 + 3 shows 5.
            int num = taxInfo.curTaxCityNum + taxInfo.curTaxNPCNum;
            ui_TaxText.text = BeanFactory.getLanguageContent(10251) + "<color=white>  " + num + "</color>";
           
            int troopNum = tempCityBuff != null ? tempCityBuff.troopsCount : 0;
            // Counts only troops with showHeroData set, against the buff's troopsCount; e.g. 2 of
            // 4 troops with a hero and troopsCount 6 show "2/6".
            int troopUserNum = 0;
            for (int i = 0; i < tempCity.troops.Count; i++)
            {
                TroopItem temp = tempCity.troops[i];
                if (temp.showHeroData != null)
                {
                    troopUserNum++;
                }
            }
            ui_BuduiNumText.text = BeanFactory.getLanguageContent(10252) + "<color=white>  " + troopUserNum + "/" + troopNum + "</color>";
            ui_BingliNunText.text = BeanFactory.getLanguageContent(10253) + "<color=white> " + jisuanbingli().ToString() + "</color>";
            
            // Shows the number of draft events for this city against the buff's draftQueue, which
            // is 0 without a buff.
            ui_ZhengbingDuilieText.text = BeanFactory.getLanguageContent(10254) + "<color=white> " + SingletonEx<DataMgr>.instance.getCityDraftEventCount(tempCity.city.uId).Count + "/" + (tempCityBuff != null ? tempCityBuff.draftQueue.ToString() : "0") + "</color>";

            displayRelatePanel(true);
            displayPanelJingji();
            displayPanelBudui();
            displayPanelBianzhi();
            displayPanelChengfang();
        }
        else
        {            
            displayRelatePanel(false);            
            ui_NaijiuText.text = BeanFactory.getLanguageContent(10028) + " " + curValue + "/" + tempGuardBean.durability;
        }

        
        ui_PanelCity.gameObject.SetActive(true);
        displayPanelCity();
        fadeOverView(false);
    }

    private void displayPanelCity()
    {
        replayPanel(ui_PanelCtyList , ui_PanelCityContent ,ui_PanelCity);
    }

    private void displayPanelJingji()
    {
        replayPanel(ui_PanelJingjiList, ui_PanelJingjiContent, ui_PanelJingji);
    }

    private void displayPanelBudui()
    {
        replayPanel(ui_PanelBuduiList, ui_PanelBuduiContent, ui_PanelBudui);
    }

    private void displayPanelBianzhi()
    {
        replayPanel(ui_PanelBianzhiList, ui_PanelBianzhiContent, ui_PanelBianzhi);
    }

    private void displayPanelChengfang()
    {
        replayPanel(ui_PanelChengfangList, ui_PanelChengfangContent, ui_PanelChengfang);
    }



    /// <summary>
    /// Vertical scrolling is turned off and the children re-listed while the current scroll offset
    /// is kept. The list is resized to the content size, and the panel keeps its width while taking
    /// the content height plus 8.1; e.g. content 300x420 makes the list 300x420 and the panel
    /// height 428.1.
    /// </summary>
    private void replayPanel(UIScrollRectEx scrollList, Transform contentTra, Transform panelTra)
    {
        scrollList.gameObject.GetComponent<ScrollRect>().vertical = false;
        float offset = scrollList.GetOffset();
        scrollList.ReListChildern();
        scrollList.Reposition(true, true);
        scrollList.GotoOffset(offset);

        Vector2 contentSize = contentTra.gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 listViewSize = scrollList.gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 panelSize = panelTra.gameObject.GetComponent<RectTransform>().sizeDelta;

        scrollList.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(contentSize.x, contentSize.y);
        panelTra.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(panelSize.x, contentSize.y + 8.1f);

        scrollList.EnableAllChildren();
    }

    /// <summary>
    /// ui_KuojianText is hidden whatever isDisplay is.
    /// </summary>
    private void displayRelatePanel(bool isDisplay)
    {
        ui_PanelBianzhi.gameObject.SetActive(isDisplay);
        ui_PanelJingji.gameObject.SetActive(isDisplay);
        ui_PanelBudui.gameObject.SetActive(isDisplay);
        ui_PanelChengfang.gameObject.SetActive(isDisplay);
        ui_KuojianText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fades the overview out; the main panels come back once that fade completes.
    /// </summary>
    private void OnbackMain()
    {
        fadeOverView(true);
    }

    /// <summary>
    /// Redraws everything that depends on the current city except the city-button strip and the
    /// troop list, which MoveTroopList and displayTroopView handle.
    /// </summary>
    private void displayView()
    {
        displayUpPanel();
        displayDownView();
        disPlayQuene();
        disTroopInfo();
        displayShuhui();
    }

    /// <summary>
    /// Any running countdown is stopped first, so calling this again never leaves two timers. The
    /// button shows only for a ZhuJiDi city while DataMgr.isOccupied() holds. The countdown runs
    /// only while redeemDeadline is still ahead. The timer calls displayTime every second until
    /// displayTime, refreshShuhui or the next call here stops it.
    /// </summary>
    private void displayShuhui()
    {
        CityTroopItem tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];
        EnumMapElementType tempMapElemType = RegionMapManager.instance.GetMapElementTypeById(tempCity.city.elementType);
        Singleton<TimeInfoMgr>.instance.StopTimer(shuhuiTimeId);
        if (tempMapElemType == EnumMapElementType.ZhuJiDi)
        {            
            
            if (SingletonEx<DataMgr>.instance.isOccupied())
            {
                ui_ShuhuiBtn.gameObject.SetActive(true);
                
                if (SingletonEx<DataMgr>.instance.user.redeemDeadline - TimeUtils.currentMilliseconds(false) > 0)
                {
                    ui_ShuihuiText.text = BeanFactory.getLanguageContent( 10331);
                    ui_FreeRestTime.gameObject.SetActive(true);
                    remainTime = (SingletonEx<DataMgr>.instance.user.redeemDeadline - TimeUtils.currentMilliseconds(false)) / 1000;

                    
                    shuhuiTimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, displayTime, -1, string.Empty);


                }
                else
                {
                    ui_ShuihuiText.text = BeanFactory.getLanguageContent(10335);
                    ui_FreeRestTime.gameObject.SetActive(false);
                }
            }
            else
            {                
                ui_ShuhuiBtn.gameObject.SetActive(false);
            }            
        }
        else
        {
            ui_ShuhuiBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Decrements before drawing, so a start of 90 first shows 89. A null text, which also covers a
    /// destroyed Unity object, stops the timer. At 0 or below the label shows zeros, the timer
    /// stops and the button text switches to the expired wording.
    /// </summary>
    private void displayTime()
    {
        remainTime = remainTime - 1;
        if (ui_FreeRestTime == null)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(shuhuiTimeId);
        }
        else if (remainTime > 0)
        {
            ui_FreeRestTime.text = BeanFactory.getLanguageContent(10311) + ": <color=white>" + ToolsEx.CoverttoCountdownWithDay((int)remainTime) + "</color>";    
        }
        else
        {
            ui_FreeRestTime.text = BeanFactory.getLanguageContent(10311) + "<color=white>00:00:00</color>";            
            Singleton<TimeInfoMgr>.instance.StopTimer(shuhuiTimeId);
            ui_ShuihuiText.text = BeanFactory.getLanguageContent(10335);
            ui_FreeRestTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the template item that the troop lists clone from.
    /// </summary>
    public void disTroopInfo()
    {
        ui_TroopItem.gameObject.SetActive(false);  
    }

    /// <summary>
    /// true: the overview fades out over 1 s, is deactivated, and then the four main panels fade
    /// in. false: the four panels fade out, and once the top panel is done the overview fades in
    /// and only then shows its back button.
    /// </summary>
    private void fadeOverView(bool isFade)
    {
        if (isFade)
        {
            ui_PanelCityOverview.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f).OnComplete(() =>
            {
                ui_BackToMainButton.gameObject.SetActive(false);
                ui_PanelCityOverview.gameObject.SetActive(false);
                ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
                ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
                ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
                ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            });
        }
        else
        {
            ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f);
            ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f);
            ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f);
            ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f).OnComplete(() =>
            {
                ui_PanelCityOverview.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f).OnComplete(() => {
                    ui_BackToMainButton.gameObject.SetActive(true);
                });
            });
        }
        
    }

    /// <summary>
    /// Pops the scene stack; fadeView(true) calls this when its top-panel fade completes.
    /// </summary>
    public void closeView()
    {
           Singleton<SceneManagerEx>.instance.PopScene();
    }


    /// <summary>
    /// Killing the running tweens first stops a fade-in and a fade-out from fighting over alpha.
    /// ui_FrameButton stays active during the transition. When fading out, newbie guide step 17
    /// forces the camera to the main city's outer coordinate, and step 40 moves the guide on after
    /// the scene closes. The map camera is also moved to CurMapCameraH over 0.5 s, keeping its x
    /// and z. When fading in, ui_FrameButton is hidden only after the top panel reaches full
    /// opacity.
    /// </summary>
    private void fadeView(bool isFade)
    {
        ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOKill();
        ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOKill();
        ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOKill();
        ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOKill();
        ui_FrameButton.gameObject.SetActive(true);
        if (isFade)
        {
            if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
            {
                SingletonEx<NewbieCtr>.instance.displayMask(true);
            }            
            if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 17)
            {
                RegionMapManager.instance.toPositionToCoordinateForce(SingletonEx<DataMgr>.instance.getMaincityWaiweiYX().coord.pointToVec2(), null);
            }  
            ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f);
            ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f);
            ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.1f);
            
            ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 1f).OnComplete(() =>
            {
                closeView();

                if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 40)
                {
                    SingletonEx<NewbieCtr>.instance.dispatchNextGuide("47");
                }
            });


            Vector3 tempPos;
            Vector3 cameraV3 = RegionMapManager.instance.mapCamera.transform.position;
            tempPos = new Vector3(cameraV3.x, RegionMapManager.instance.CurMapCameraH, RegionMapManager.instance.mapCamera.transform.position.z);
            RegionMapManager.instance.mapCamera.transform.DOLocalMove(tempPos , 0.5f).OnComplete(() =>
            {               
            });
        }
        else
        {
            ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 1f).OnComplete(() =>
            {
                ui_FrameButton.gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Each of the four groups dips to 0 over 0.5 s and returns over 0.5 s, a one-second blink that
    /// matches the one-second troop-list slide.
    /// </summary>
    private void fadeOutAndIn()
    {
        ui_DownBarBg.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() =>
        {

            ui_DownBarBg.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        });
        ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() =>
        {

            ui_PanelMiddle.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        });
        ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() =>
        {

            ui_PanelQueue.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        });
        ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() =>
        {

            ui_PanelTop.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        });        
    }

    /// <summary>
    /// Builds one button per city with its index, so cityButtonList lines up with curStarCities.
    /// </summary>
    private void displayMiddlePanel()
    {
        ui_DingweiText.text = "建筑列表";
        int cityCount = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities.Count;
        int curIndex = SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex;
        cityButtonList = new List<CityButtonComponent>();

        // The i--, i++ pair cancels out, so i stays 0. DestroyImmediate removes the first child at
        // once, and the loop repeats until childCount is 0.
        for (int i = 0; i < ui_CitysScrollContent.childCount; i--, i++ )
        {
            
            GameObject.DestroyImmediate(ui_CitysScrollContent.GetChild(i).gameObject);
        }

        for (int i = 0; i < SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities.Count; i++)
        {
            GameObject temp = GameObject.Instantiate(ui_CityButton.gameObject) as GameObject;
            temp.SetActive(true);
            temp.transform.SetParent(ui_CitysScrollContent);
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = Vector3.zero;

            CityButtonComponent cityBtnCom = new CityButtonComponent();
            cityBtnCom.DoStart(temp, SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[i], i);
            cityButtonList.Add(cityBtnCom);
        }

        // Keeps the old scroll offset through the re-list, then scrolls so the current city's
        // button is in view.
        float offset = ui_CitysScrollView.GetOffset();
        ui_CitysScrollView.ReListChildern();
        ui_CitysScrollView.Reposition(true, true);
        ui_CitysScrollView.GotoOffset(offset);
        ui_CitysScrollView.goToIndex(SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex);
        displayCurCity(SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex);
        displayTroopView();
    }


    /// <summary>
    /// Each line shows a label and the hourly rise, then, after a line break, the amount in the
    /// color from getResLimitColor, whose tag the following "&lt;/color&gt;" closes. The amount is
    /// shown over warehouse in K/T/M form. All four resources use the same warehouse cap.
    /// </summary>
    public void displayUpPanel()
    {
        ui_SteelText.text = "<color=#96ebf8>" + BeanFactory.getLanguageContent(10046) + "</color> <color=#e3fffe> +" + SingletonEx<DataMgr>.instance.user.steelRise + "/h</color> \n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.steel) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.steel) + "</color> <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";
        ui_CrystalText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10047) + "</color> <color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.crystalRise + "/h</color> \n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.crystal) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.crystal) + "</color> <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";
        ui_HydrogenText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10048) + "</color> <color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.HRise + "/h</color> \n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.H) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.H) + "</color> <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";
        ui_WaterText.text = "<color=#96ebf8ff>" + BeanFactory.getLanguageContent(10049) + "</color> <color=#e3fffeff> +" + SingletonEx<DataMgr>.instance.user.waterRise + "/h</color> \n" + ToolsEx.getResLimitColor(SingletonEx<DataMgr>.instance.user.water) + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.water) + "</color> <color=#e3fffe>/" + ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.warehouse) + "</color> ";
    }


    /// <summary>
    /// Reserve troops show only for ZhuJiDi and FenJiDi; durability uses the same sum as OnZonglan.
    /// fixTxtsSize must run before the sizes are read. Each background then gets its text width
    /// plus icon width plus 6, at the icon's height; e.g. text 120 and icon 40 give a width of 166.
    /// </summary>
    public void displayDownView()
    {
        ui_GoldText.text = SingletonEx<DataMgr>.instance.user.Coin.intTransformStringKTM();
        ui_MoneyText.text = SingletonEx<DataMgr>.instance.user.token.intTransformStringKTM();
                
        CityTroopItem tempCity = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex];
        Message.CityBuff tempCityBuff = SingletonEx<DataMgr>.instance.getCityBuff(tempCity.city.uId);

        ui_BuildingName.text = tempCity.city.getCityName();

        EnumMapElementType tempMapElemType = RegionMapManager.instance.GetMapElementTypeById(tempCity.city.elementType);
        int curValue = SingletonEx<DataMgr>.instance.getMapTileDurability(tempCity.city.starId, tempCity.city.coord);
        t_guardBean tempGuardBean = BeanFactory.getGuardBean(tempCity.city.elementType);
        if (tempMapElemType == EnumMapElementType.ZhuJiDi || tempMapElemType == EnumMapElementType.FenJiDi)
        {
            ui_YubeibingImage.gameObject.SetActive(true);
            ui_YubeibingNum.text = BeanFactory.getLanguageContent(10025) + SingletonEx<DataMgr>.instance.getCityRecruitNum(tempCity.city) + "/" +
                (tempCityBuff != null ? tempCityBuff.reserveLimit.ToString() : "0");
            ui_BuildingInfoText.text = BeanFactory.getLanguageContent(10026);



            int totalName = 0;
            if (tempGuardBean != null)
            {
                totalName = tempGuardBean.durability;
            }
            
            int totalValue = (tempCityBuff != null ? tempCityBuff.centerDurability : 0) + totalName;
            ui_NaijiuNum.text = BeanFactory.getLanguageContent(10028) + " " + curValue + "/" + totalValue;
            
        }
        else
        {
            ui_YubeibingImage.gameObject.SetActive(false);
            ui_BuildingInfoText.text = BeanFactory.getLanguageContent(10027);
            ui_NaijiuNum.text = BeanFactory.getLanguageContent(10028) + " " + curValue + "/" + tempGuardBean.durability;
        }

        ui_BingliNum.text = BeanFactory.getLanguageContent(10029) + " " + jisuanbingli().ToString();
        fixTxtsSize();
        Vector2 yubeNumTxtSize = ui_YubeibingNum.rectTransform.sizeDelta;
        Vector2 bingliNumTxtSize = ui_BingliNum.rectTransform.sizeDelta;
        Vector2 NaijiNumTxtSize = ui_NaijiuNum.rectTransform.sizeDelta;

        Vector2 yubeIconSize = ui_YubeibingIcon.rectTransform.sizeDelta;
        Vector2 bingliIconSize = ui_BingliIcon.rectTransform.sizeDelta;
        Vector2 naijiIconSize = ui_NaijiuIcon.rectTransform.sizeDelta;

        ui_YubeibingImage.gameObject.getComponent<RectTransform>().sizeDelta = new Vector2(yubeNumTxtSize.x + yubeIconSize.x + 6f, yubeIconSize.y);
        ui_BingliImage.gameObject.getComponent<RectTransform>().sizeDelta = new Vector2(bingliNumTxtSize.x + bingliIconSize.x + 6f, bingliIconSize.y);
        ui_NaijiuImage.gameObject.getComponent<RectTransform>().sizeDelta = new Vector2(naijiIconSize.x + NaijiNumTxtSize.x + 6f, naijiIconSize.y);

        // Re-lists the bottom list while keeping its scroll offset.
        UIScrollRectEx scrollRectEx = ui_DownListView.gameObject.GetComponent<UIScrollRectEx>();
        float offset = scrollRectEx.GetOffset();
        scrollRectEx.ReListChildern();
        scrollRectEx.Reposition(true, true);
        scrollRectEx.GotoOffset(offset);
    }

    /// <summary>
    /// Reuses the clone if it exists and resets it to the template's scale and position. A new
    /// TroopsListComponent is built for the current city each call.
    /// </summary>
    public void displayTroopView()
    {
        if (CurTroopsList == null)
        {
            CurTroopsList = GameObject.Instantiate(ui_TroopsScrollView.gameObject) as GameObject;
            CurTroopsList.transform.SetParent(ui_PanelDown);
        }
        CurTroopsList.transform.localScale = ui_TroopsScrollView.transform.localScale;
        CurTroopsList.transform.localPosition = ui_TroopsScrollView.transform.localPosition;
        TroopsListComponent troopListComp = new TroopsListComponent();
        troopListComp.DoStart(CurTroopsList.transform, ui_TroopItem, SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex]);
        curCityTroopListComp = troopListComp;
        CurTroopsList.SetActive(true);
    }

    /// <summary>
    /// Loads the build events whose city id is the current city's uId and hands them to a fresh
    /// queue component.
    /// </summary>
    public void disPlayQuene()
    {

        List<CityBuildEvent> queneData = SingletonEx<DataMgr>.instance.getCityBuildEventByCityId(SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].city.uId);
        queneListCom = new DuilieListComponent();

        queneListCom.DoStart(ui_PanelQueue.gameObject ,queneData);
    }

    /// <summary>
    /// Shrinks or grows each stat text to fit its content before displayDownView reads the widths.
    /// </summary>
    private void fixTxtsSize()
    {
        ZUITools.FixTextBoundsToItsContent(ui_YubeibingNum, true, false, 0f);
        ZUITools.FixTextBoundsToItsContent(ui_BingliNum, true, false, 0f);
        ZUITools.FixTextBoundsToItsContent(ui_NaijiuNum, true, false, 0f);
    }

    /// <summary>
    /// Sums totalSoldier over getValidTroops, skipping troops whose birthplace status is dispath;
    /// e.g. troops of 500, 300 (dispath) and 200 give 700.
    /// </summary>
    private int jisuanbingli()
    {
        List<TroopItem> tempArmyList = new List<TroopItem>();
        tempArmyList = SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].getValidTroops();
        int count = 0;
        for (int i = 0; i < tempArmyList.Count; i++)
        {            
            TroopItem tempArmy = tempArmyList[i];
            if (tempArmy.getStatus( TroopStatusDisplayType.birthplace) != HeroStatusType.dispath)
            {
                count = count + tempArmy.totalSoldier;
            }
        }
        return count;
    }
}
