/*
 * Builds the city overview screen. On load it registers itself with CityViewCtr and sorts the
 * model's cities by map element type. Every display destroys the panels under ui_CityListPanel,
 * then instantiates a main-base CityInfoComp followed by four CityListComp category blocks.
 * Hero-list and building-upgrade events reload the data through refreshView. displayAllCity
 * re-lays out the scroll view while keeping its position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
public class CityView : UIView<CityView>
{
    public Transform ui_CityOverviewView;
    public Text ui_TitleText;
    public Button ui_BackButton;
    public UIScrollRectEx ui_CityListView;
    public Transform ui_CityListPanel;
    public Transform ui_CityListCellPanel;
    public Transform ui_CityInfoPanel;
    public Transform ui_CityCellPanel;

    /// <summary>
    /// Per-type buckets refilled on every displayView; an element type other than the five handled
    /// here is not shown.
    /// </summary>
    private List<CityTroopItem> cityList;
    private CityTroopItem mainCityItem;
    private List<CityTroopItem> bingzhanList;
    private List<CityTroopItem> fenchengList;
    private List<CityTroopItem> saosuoList;
    private List<CityTroopItem> baoleiList;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();

        this.AutoSetGoProperty(this);
        // Registered so CityViewCtr.reDisplayView can reach this view; OnDestroy clears it again.
        SingletonEx<CityViewCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_CityOverviewView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        cityList = new List<CityTroopItem>();
        bingzhanList = new List<CityTroopItem>();
        fenchengList = new List<CityTroopItem>();
        saosuoList = new List<CityTroopItem>();
        baoleiList = new List<CityTroopItem>();

        ui_TitleText.text = BeanFactory.getLanguageContent(10213);

        displayView();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui_BackButton.onClick.RemoveListener(closeView);
        // Unregisters exactly the handlers added in AddListener, so a destroyed view is no longer
        // refreshed by these events.
        GlobalED.removeListener(EventId.onUpdateHeroList, refreshView);
        GlobalED.removeListener(EventId.onBuildingUpgrade, refreshView);
        SingletonEx<CityViewCtr>.instance.view = null;
    }

    protected override void AddListener()
    {
        base.AddListener();
        ui_BackButton.onClick.AddListener(closeView);
        GlobalED.addListener(EventId.onUpdateHeroList, refreshView);
        GlobalED.addListener(EventId.onBuildingUpgrade, refreshView);
    }

    void closeView()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    public void refreshView(BaseEvent evt = null)
    {
        // Rebuilds the city data from a new CityTroopGroup and stores it in the shared model
        // before redrawing, so CityInfoComp.displayTroop reads the same list.
        CityTroopGroup troop = new CityTroopGroup(-1);
        SingletonEx<CityViewCtr>.instance.Model.curStarCities = troop.cityTroop;
        displayView();
    }

    void displayView()
    {
        cityList.Clear();
        fenchengList.Clear();
        bingzhanList.Clear();
        saosuoList.Clear();
        baoleiList.Clear();

        cityList = SingletonEx<CityViewCtr>.instance.Model.curStarCities;

        // The decrement and increment cancel, so i stays 0. DestroyImmediate removes the first
        // child at once, childCount drops, and the loop ends when the panel is empty.
        for(int i = 0; i < ui_CityListPanel.childCount; i--, ++i)
        {
            DestroyImmediate(ui_CityListPanel.GetChild(i).gameObject);
        }

        for (int i = 0; i < cityList.Count; ++i)
        {
            CityTroopItem item = cityList[i];
            EnumMapElementType etype = RegionMapManager.instance.GetMapElementTypeById(item.city.elementType);

            // Only one main base is kept; if several entries are ZhuJiDi, the last one wins.
            if (etype == EnumMapElementType.ZhuJiDi)
            {
                mainCityItem = item;
            }
            else if (etype == EnumMapElementType.FenJiDi)
            {
                fenchengList.Add(item);
            }
            else if (etype == EnumMapElementType.BingZhan)
            {
                bingzhanList.Add(item);
            }
            else if (etype == EnumMapElementType.ShaoSuo)
            {
                saosuoList.Add(item);
            }
            else if (etype == EnumMapElementType.BaoLei)
            {
                baoleiList.Add(item);
            }
        }
           
        //主基地
        GameObject obj_0 = GameObject.Instantiate(ui_CityInfoPanel.gameObject);
        // The main base panel is always the first child of ui_CityListPanel. The category blocks
        // follow in the order FenJiDi, BingZhan, ShaoSuo, BaoLei, chosen by i.
        obj_0.SetActive(true);
        obj_0.transform.SetParent(ui_CityListPanel);
        obj_0.transform.localScale = Vector3.one;
        obj_0.transform.localPosition = Vector3.zero;
        CityInfoComp info = new CityInfoComp();
        info.DoStart(obj_0, mainCityItem);
        for (int i = 0; i < 4; i++)
        {
            //其他城市分类
            GameObject obj = GameObject.Instantiate(ui_CityListCellPanel.gameObject);
            obj.SetActive(true);
            obj.transform.SetParent(ui_CityListPanel);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            CityListComp comp = new CityListComp();
            if (i == 0)
            {
                comp.DoStart(obj, fenchengList, EnumMapElementType.FenJiDi);
            }
            else if (i == 1)
            {
                comp.DoStart(obj, bingzhanList, EnumMapElementType.BingZhan);
            }
            else if (i == 2)
            {
                comp.DoStart(obj, saosuoList, EnumMapElementType.ShaoSuo);
            }
            else if (i == 3)
            {
                comp.DoStart(obj, baoleiList, EnumMapElementType.BaoLei);
            }
        }

        displayAllCity();
    }

    public void displayAllCity()
    {
        // Saves the scroll offset before relisting and restores it afterwards, so expanding or
        // collapsing a category does not jump the view.
        float child = ui_CityListView.GetOffset();

        ui_CityListView.EnableAllChildren();
        ui_CityListView.ReListChildern();
        ui_CityListView.Reposition(true, true);

        ui_CityListView.GotoOffset(child);
    }
}
