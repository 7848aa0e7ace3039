/*
 * Fills one city's info panel: name, coordinates, troop strength, defending troops, reserve
 * soldiers, durability, and the troops stationed there. Main and branch bases (ZhuJiDi, FenJiDi)
 * get the facilities button and full numbers. Other types show a reserve of 0 and only the guard
 * bean's durability cap. Before building the troop list, it hands the city list and this city's
 * index to BuildingInterfaceCtr. The skip button moves the map to the city and swaps in the
 * building interface scene with freshly built city data.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class CityInfoComp : ComponentEx
{
    public Image ui_PlayerIcon;
    public Image ui_LocationIcon;
    public Image ui_BingliIcon;
    public Image ui_YubeibingIcon;
    public Image ui_ShouchengIcon;
    public Image ui_NaijiuIcon;
    public Button ui_SheshiButton;
    public Button ui_SkipButton;
    public Button ui_CityInfo;
    public Text ui_CityNameText;
    public Text ui_LocationText;
    public Text ui_BingliText;
    public Text ui_YubeibingText;
    public Text ui_ShouchengText;
    public Text ui_NaijiuText;
    public Transform ui_TroopsScrollView;
    public Transform ui_TroopItem;

    private CityTroopItem curCityInfo;

    public void DoStart(GameObject go, CityTroopItem cityInfo)
    {
        this.AutoSetGoProperty(this,go);

        curCityInfo = cityInfo;

        // Listeners are cleared before being added, so a panel set up again by DoStart does not
        // open scenes twice per click.
        ui_SheshiButton.onClick.RemoveAllListeners();
        ui_SkipButton.onClick.RemoveAllListeners();
        ui_CityInfo.onClick.RemoveAllListeners();

        ui_SheshiButton.onClick.AddListener(openBuildingTree);
        ui_SkipButton.onClick.AddListener(openBuildingInterface);
        // Tapping the city info area does the same as the facilities button. displayView disables
        // it for city types without a building tree.
        ui_CityInfo.onClick.AddListener(openBuildingTree);

        displayView();
        displayTroop();

        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_PlayerIcon, BeanFactory.getIconNameBeanById(8).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_LocationIcon, BeanFactory.getIconNameBeanById(61).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_BingliIcon, BeanFactory.getIconNameBeanById(62).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_YubeibingIcon, BeanFactory.getIconNameBeanById(21).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ShouchengIcon, BeanFactory.getIconNameBeanById(63).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_NaijiuIcon, BeanFactory.getIconNameBeanById(64).pic);
     }

    void displayView()
    {
        EnumMapElementType ctype = RegionMapManager.instance.GetMapElementTypeById(curCityInfo.city.elementType);

        ui_CityNameText.text = ToolsEx.getCityName(curCityInfo.city);
        ui_LocationText.text = "(" + curCityInfo.city.coord.x + "," + curCityInfo.city.coord.y + ")";
        // Shows the label in rich-text color, then the strength summed by CityViewCtr.jisuanbingli
        // for troops that are not dispatched.
        ui_BingliText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10029) + "</color>  " + SingletonEx<CityViewCtr>.instance.jisuanbingli(curCityInfo).ToString();

        CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(curCityInfo.city.uId);
        int curNaijiu = SingletonEx<DataMgr>.instance.getMapTileDurability(curCityInfo.city.starId, curCityInfo.city.coord);
        t_guardBean bean = BeanFactory.getGuardBean(curCityInfo.city.elementType);

        // Without a city buff record, the defending troop count shows as 0.
        if (buff != null)
        {
            ui_ShouchengText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10221) + "</color>  " + buff.defenseTroops;
        }
        else
        {
            ui_ShouchengText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10221) + "</color>  0";
        }

        if (ctype == EnumMapElementType.ZhuJiDi || ctype == EnumMapElementType.FenJiDi)
        {
            ui_SheshiButton.gameObject.SetActive(true);
            ui_CityInfo.enabled = true;

            // Shows recruited over limit, for example 120/500; the limit falls back to 0 when
            // there is no buff.
            ui_YubeibingText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10025) + "</color>  " + SingletonEx<DataMgr>.instance.getCityRecruitNum(curCityInfo.city) + "/" + ((buff != null) ? buff.reserveLimit.ToString() : "0");
            int design = 0;
            if (bean != null)
            {
                design = bean.durability;
            }
            // Maximum durability is the buff's centerDurability plus the guard bean's base
            // durability. For example, 800 + 200 with 750 left on the tile shows as 750/1000.
            int nJ = (buff != null ? buff.centerDurability : 0) + design;
            ui_NaijiuText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10028) + "</color>  " + curNaijiu + "/" + nJ;
        }
        else
        {
            ui_SheshiButton.gameObject.SetActive(false);
            ui_CityInfo.enabled = false;

            ui_YubeibingText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10025) + "</color>  " + 0;
            // Non-base cities use only the guard bean's durability as the maximum, or 0 when no
            // bean exists.
            ui_NaijiuText.text = "<color=#32FFFE>" + BeanFactory.getLanguageContent(10028) + "</color>  " + curNaijiu + "/"  + (bean != null ? bean.durability : 0);
        }     
    } 

    void displayTroop()
    {
        // Passes the same list instance to BuildingInterfaceCtr and points curIndex at this city
        // by uId. If no uId matches, curIndex keeps its previous value.
        SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities = SingletonEx<CityViewCtr>.instance.Model.curStarCities;

        for (int i = 0; i < SingletonEx<CityViewCtr>.instance.Model.curStarCities.Count;++i)
        {
            if (curCityInfo.city.uId == SingletonEx<CityViewCtr>.instance.Model.curStarCities[i].city.uId)
            {
                SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex = i;
                break;
            }
        }

        TroopsListComponent troopsListComponent = new TroopsListComponent();
        troopsListComponent.DoStart(ui_TroopsScrollView.transform, ui_TroopItem, curCityInfo);
    }

    void openBuildingTree()
    {
        var city = curCityInfo.city;
        EnumMapElementType ctype = RegionMapManager.instance.GetMapElementTypeById(city.elementType);

        // Only base types have a building tree; for any other type the click does nothing.
        if (ctype == EnumMapElementType.ZhuJiDi ||ctype == EnumMapElementType.FenJiDi)
        {
            SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList = curCityInfo.city.buildingList;
            SingletonEx<BuildingTreeCtr>.instance.Model.city = curCityInfo.city;
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BuildingTree, typeof(SceneNormal));
        }
    }

    void EnterYaoSai()
    {
        int starId = curCityInfo.city.starId;
        Vector2 coord = ToolsEx.pointToVec2(curCityInfo.city.coord);
        SingletonEx<MapBuildInfoCtr>.instance.setModel(starId, coord, MapBuildInfoHandleType.detailInfo, MapBuildType.YaoSai);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_MapBuildInfoView, typeof(SceneNormal));
    }

    void openBuildingInterface()
    {
        SingletonEx<MainInterfaceCtr>.instance.view.fadeView(true);

        // The scene switch waits until the map has moved to the city's coordinates. The callback
        // then rebuilds the city list from a new CityTroopGroup instead of reusing the view's
        // model.
        RegionMapManager.instance.toMoveToCoordinate(new Vector2(curCityInfo.city.coord.x, curCityInfo.city.coord.y), () =>
        {          
            CityTroopGroup troop = new CityTroopGroup(-1);
            SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities = troop.cityTroop;

            int count = troop.cityTroop.Count;
            for (int i = 0; i < count; ++i)
            {
                if (curCityInfo.city.uId == troop.cityTroop[i].city.uId)
                {
                    SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex = i;
                    break;
                }
            }

            // Swaps out the current scene instead of pushing onto it, then zooms the map in on the
            // target.
            Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_BuildingInterface, typeof(SceneNormal));

            RegionMapManager.instance.toZoomIn();

        }, 0.5f, 0f);
    }
}
