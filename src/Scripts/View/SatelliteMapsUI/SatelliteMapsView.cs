/*
 * Runs a satellite map screen with two panels: an overview of thirteen star images with position
 * markers, and a detail panel for one star that lists its cities and lets the player move a pin.
 * OnLoadCompleted registers the view with SatelliteMapsCtr and fills the labels. It then picks the
 * panel to open from the guide state and a JSON record in PlayerPrefs under "StelliteMap", and
 * finally calls reqMoonMap with displaySatellView as its callback. Conversions between map
 * coordinates and panel positions share smallSize, Xscale and Yscale, so setScaleValue or
 * setXingxiScaleValue must run first for the panel being drawn. Pointer and drag input turns into
 * map coordinates sent to the controller, which calls back setCurPos, setCurXingxiPos or
 * setCurTagPos.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using DG.Tweening;
using UnityEngine.EventSystems;

public class SatelliteMapsView : UIView<SatelliteMapsView>
{
    public Transform ui_SatelliteMapsView;
    public Button ui_SatelliteMaps;

    public Text ui_titleText;
    public Button ui_MyLocaBtn;
    public Text ui_MyLocaText;
    public Transform ui_MyLocImage;

    public Button ui_UnionLocaBtn;
    public Text ui_UnionLocaText;
    public Transform ui_UnionLocImage;
    public Button ui_okButton;
    public InputField ui_xInput;
    public InputField ui_yInput;
    public Transform ui_bgImage;
    public Transform ui_LocBg;
    public Transform ui_UnionLocScrollView;
    public Transform ui_UnionLocContent;
    public Transform ui_UnionLocCell;
    public Transform ui_LocScrollView;
    public Transform ui_LocContent;
    public Transform ui_LocCell;
    public Text ui_NoLocText;
    public Transform ui_XingqiuPanel;
    public Text ui_ZhujidiText;
    public Text ui_DingjiyaosaiText;
    public Text ui_GuanqiaText;
    public Text ui_OwnYaosaiText;
    public Transform ui_starMap1;
    public Transform ui_starMap2;
    public Transform ui_starMap3;
    public Transform ui_starMap4;
    public Transform ui_starMap5;
    public Transform ui_starMap6;
    public Transform ui_starMap7;
    public Transform ui_starMap8;
    public Transform ui_starMap9;
    public Transform ui_starMap10;
    public Transform ui_starMap11;
    public Transform ui_starMap12;
    public Transform ui_starMap13;
    public Transform ui_XingqiuPosContent;
    public Image ui_XingqiuCurPos;
    public Transform ui_XingxiPanel;
    public Text ui_YueqianText;
    public Text ui_DuanchuanText;
    public Text ui_MapBianyuanText;
    public Text ui_GYaosaiText;
    public Text ui_ZYaosaiText;
    public Text ui_DYaosaiText;
    public Button ui_BackToxingqiuBtn;
    public Button ui_ZoomBtn;
    public Text ui_MapText;
    public Text ui_CityText;
    public Text ui_XingqiuNameText;
    public Transform ui_MapInfoPanel;
    public Image ui_StarBg;
    public Image ui_StarInfo;
    public Text ui_ShoufuCityName;
    public Transform ui_StartCellPanel;
    public Transform ui_YueqianzhanPanel;
    public Transform ui_MapTileListContent;

    /// <summary>
    /// Rebuilt from scratch on every displayXingqiu call, one entry per star panel.
    /// </summary>
    private List<XingqiuNameComp> xingqiulist;
    public ZUITable ui_XingxiTag;
    public Transform ui_MapTag;
    public Transform ui_CityTag;

    /// <summary>
    /// Subtracted from the touch point in onPointerDownHandle so the pin lands up and to the left
    /// of the finger instead of under it; DragPosImg uses the same (60, -60) as a literal.
    /// </summary>
    private Vector3 fingerOffset = new Vector3(60, -60, 0);
    /// <summary>
    /// Serialized to PlayerPrefs under "StelliteMap"; a starId of -1 (or any value up to 0) means
    /// the overview should open next time.
    /// </summary>
    private selectStarId selectStar = new selectStarId();
    /// <summary>
    /// Position in this list matches the index handed to NpcCityName.DoStart in displayXingxi,
    /// which is what lets displayCurNpcCity select a cell by index.
    /// </summary>
    private List<NpcCityName> npcCityCmpList;
    public XingQiuMapComp objBtn;
    /// <summary>
    /// Hidden pin parented under ui_StarInfo; its local position is in star-image space.
    /// </summary>
    public Image curXingxiLoc;
    /// <summary>
    /// Visible pin parented under ui_MapInfoPanel; keeping it at the same world position as
    /// curXingxiLoc converts a point between the star image's and the map panel's local spaces.
    /// </summary>
    public GameObject curXingxiLocTemp;
    StarInfo curStarInfo;
    List<UnionMarkPosComp> unionMarkPosCompList;
    List<MinePowerPosComp> minePowerPosCompList;
    private PopUpViewComp comp;
	Point curPoint;
    /// <summary>
    /// Per-axis factor set in displayXingxiData and used only by xingxismallMapToRegionMap.
    /// </summary>
    Vector2 smallMapScale;
	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // Registers this view with the controller so the controller's callbacks can reach the
        // public display and position methods below.
        SingletonEx<SatelliteMapsCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        // The same main UI camera is later passed to every screen-to-local conversion, so the
        // canvas and those conversions agree.
        ui_SatelliteMapsView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        // These lists must exist before displayPosList and setMarkSelectBg use them.
        npcCityCmpList = new List<NpcCityName>();
        unionMarkPosCompList = new List<UnionMarkPosComp>();
        minePowerPosCompList = new List<MinePowerPosComp>();
        
        // Each label text is looked up in the language table by its numeric id.
        ui_titleText.text = BeanFactory.getLanguageContent(10338);
        ui_MyLocaText.text = BeanFactory.getLanguageContent(10339);
        ui_UnionLocaText.text = BeanFactory.getLanguageContent(10340);
        ui_ZhujidiText.text = BeanFactory.getLanguageContent(10342);
        ui_DingjiyaosaiText.text = BeanFactory.getLanguageContent(10343);
        ui_GuanqiaText.text = BeanFactory.getLanguageContent(10344);
        ui_OwnYaosaiText.text = BeanFactory.getLanguageContent(10345);
        // The OK button's caption lives on a child named "Text".
        ui_okButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(10341);
        ui_YueqianText.text = BeanFactory.getLanguageContent(10346);
        ui_DuanchuanText.text = BeanFactory.getLanguageContent(10347);
        ui_MapBianyuanText.text = BeanFactory.getLanguageContent(10348);
        ui_GYaosaiText.text = BeanFactory.getLanguageContent(10349);
        ui_ZYaosaiText.text = BeanFactory.getLanguageContent(10350);
        ui_DYaosaiText.text = BeanFactory.getLanguageContent(10351);
        ui_MapText.text = BeanFactory.getLanguageContent(10352);
        ui_CityText.text = BeanFactory.getLanguageContent(10353);
        ui_NoLocText.text = BeanFactory.getLanguageContent(10371);
        // Gives curStarInfo a non-null default before any star has been opened.
        curStarInfo = new StarInfo();
        
        ui_XingxiTag.AddChangeIndexCallback(onTableChanged);
        
        // comp drives the close animation that onClose starts.
        comp = new PopUpViewComp();
        comp.DoStart(ui_bgImage.gameObject);

        // Installs an empty model so displayXingqiuData and displayXingxiData have lists to read
        // before any server data arrives.
        SingletonEx<SatelliteMapsCtr>.instance.Model = new SatelliteMapsModel(new List<NPCBelongInfo>(), new List<Point>());
        displayPosList();

        // While the guide runs, the saved selection is dropped and the overview always opens.
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
        {
            if (PlayerPrefs.HasKey("StelliteMap"))
            {
                PlayerPrefs.DeleteKey("StelliteMap");
            }

            openSateShowMap();
        }
        else
        {
            selectStar = new selectStarId();
            // First visit: store a starId of -1 so later loads take the saved-record branch, then
            // open the overview.
            if (!PlayerPrefs.HasKey("StelliteMap"))
            {
                selectStar.starId = -1;
                string json2 = JsonUtility.ToJson(selectStar);
                PlayerPrefs.SetString("StelliteMap", json2);

                openSateShowMap();
            }
            else
            {
                string json = PlayerPrefs.GetString("StelliteMap");
                selectStarId temp = JsonUtility.FromJson<selectStarId>(json);
                // A saved id only decides between overview and detail; the star actually shown is
                // the one that contains the current map center, looked up below.
                if (temp.starId <= 0)
                {
                    openSateShowMap();
                }
                else
                {
                    Vector2 curCenterPos = RegionMapManager.instance.CurrCenterPos;
                    StarInfo starInfo = SingletonEx<PlaceSelectCtr>.instance.getStarInfoById(RegionMapManager.instance.getStarIdByCoord(curCenterPos));
                    // With no StarInfo from PlaceSelectCtr, a minimal one is built from the
                    // coordinate lookup; star id 14 is handled like "no selection" and resets the
                    // record to -1.
                    if (starInfo == null)
                    {
                        starInfo = new StarInfo();
                        starInfo.starId = RegionMapManager.instance.getStarIdByCoord(curCenterPos);
                        starInfo.bronPointInfo = new VLimit();
                        if (starInfo.starId == 14)
                        {
                            selectStar.starId = -1;
                            string json2 = JsonUtility.ToJson(selectStar);
                            PlayerPrefs.SetString("StelliteMap", json2);

                            openSateShowMap();
                        }
                        else
                        {
                            curStarInfo = starInfo;
                            openSateShowxingxi();
                        }
                    }
                    else
                    {
                        curStarInfo = starInfo;
                        openSateShowxingxi();
                    }
                }
            }
        }
        // The map data request passes displaySatellView as its callback, so the panels are drawn
        // again from the controller's model.
        SingletonEx<SatelliteMapsCtr>.instance.reqMoonMap(displaySatellView);  
	}

    /// <summary>
    /// Tab 0 shows the city tag and tab 1 the map tag; any other index leaves both as they are.
    /// </summary>
    void onTableChanged(int curIndex)
    {
        if (curIndex == 0)
        {
            ui_MapTag.gameObject.SetActive(false);
            ui_CityTag.gameObject.SetActive(true);
        }
        else if (curIndex == 1)
        {
            ui_MapTag.gameObject.SetActive(true);
            ui_CityTag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the overview at once, without tweens; setScaleValue has to run before displayAllStar
    /// because regionMapToSamllMap reads Xscale and Yscale.
    /// </summary>
    private void openSateShowMap()
    {
        setScaleValue();
        displayAllStar();
        ui_XingqiuPanel.gameObject.GetComponent<CanvasGroup>().alpha = 1;
        ui_XingxiPanel.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        ui_XingxiPanel.gameObject.SetActive(false);
		
        curPoint = new Point();
        // The center coordinate is truncated to int before it goes to the controller.
        curPoint.x = (int)RegionMapManager.instance.CurrentCenterCoord.x;
        curPoint.y = (int)RegionMapManager.instance.CurrentCenterCoord.y;
        SingletonEx<SatelliteMapsCtr>.instance.setCurPoint(curPoint);
    }

    /// <summary>
    /// displayXingxi calls displayStar, which switches the scale fields to the detail panel, so
    /// displayXingxiData has to come after it.
    /// </summary>
    private void openSateShowxingxi()
    {
        ui_XingxiPanel.gameObject.SetActive(true);
        ui_XingqiuPanel.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        ui_XingxiPanel.gameObject.GetComponent<CanvasGroup>().alpha = 1;
        displayXingxi(curStarInfo);
        displayXingxiData();
    }

	/// <summary>
	/// Each listener added here is removed in OnDestroy.
	/// </summary>
	protected override void AddListener ()
	{
		base.AddListener ();
        ui_okButton.onClick.AddListener(onOkBtn);
        ui_SatelliteMaps.onClick.AddListener(onClose);
        ui_MyLocaBtn.onClick.AddListener(onMyLoc);
        ui_UnionLocaBtn.onClick.AddListener(onUnionLoc);
        ui_BackToxingqiuBtn.onClick.AddListener(backToXingqiu);
	}

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui_okButton.onClick.RemoveListener(onOkBtn);
        ui_SatelliteMaps.onClick.RemoveListener(onClose);
        ui_MyLocaBtn.onClick.RemoveListener(onMyLoc);
        ui_UnionLocaBtn.onClick.RemoveListener(onUnionLoc);
        ui_BackToxingqiuBtn.onClick.RemoveListener(backToXingqiu);
    }

    void onClose()
    {
        // The scene is popped only in popUpViewClose, after PopUpViewComp has run its close step.
        comp.onCloseCurScene(popUpViewClose);
    }

    void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_SatelliteMaps);
    }

    /// <summary>
    /// int.TryParse sets its out value to 0 on failure, so empty or non-numeric input is read as
    /// coordinate 0 rather than rejected.
    /// </summary>
    void onOkBtn()
    {
        int x = 0;
        int y = 0;
        int.TryParse(ui_xInput.text, out x);
        int.TryParse(ui_yInput.text, out y);
        Vector3 temp = new Vector3(x, y, 0);
        int starTmWidth = (int)RegionMapManager.instance.mapCoordSize.x;
        int starTmHeight = (int)RegionMapManager.instance.mapCoordSize.y;
        // Both sizes are overwritten with 1500, so the accepted range is 0 to 1499 on each axis;
        // for example x = 1500 shows notice 30123 and the screen stays open.
        starTmWidth = 1500;
        starTmHeight = 1500;
        if (0<=x && x < starTmHeight  &&  0<=y && y<starTmHeight)
        {
            // A valid coordinate moves the region map there and shows its tile menu, then closes
            // this screen.
            RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(temp);
            onClose();
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(30123, 2);
        }
    }

    void onMyLoc()
    {
        displayLocView(true);
        changeBtnImage();
    }

    void onUnionLoc()
    {
        displayLocView(false);
        changeBtnImage();
    }

    /// <summary>
    /// Three states: only my list open, only the union list open, or neither. The open list's
    /// button gets white text and the "ditu_zhankaianniu" sprite, and the others get RGB (50, 255,
    /// 254) text and the "ditu_zhankaianniu2" sprite.
    /// </summary>
    void changeBtnImage()
    {
        if (ui_LocScrollView.gameObject.activeSelf == true && ui_UnionLocScrollView.gameObject.activeSelf == false)
        {
            ui_MyLocaText.color = Color.white;
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MyLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu");

            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_UnionLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu2");
            ui_UnionLocaText.color = new Color(50 / 255f, 255 / 255f, 254 / 255f);
        }
        else if (ui_LocScrollView.gameObject.activeSelf == false && ui_UnionLocScrollView.gameObject.activeSelf == true)
        {
            ui_MyLocaText.color = new Color(50 / 255f, 255 / 255f, 254 / 255f);
            ui_UnionLocaText.color = Color.white;

            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MyLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu2");
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_UnionLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu");
        }
        else
        {
            ui_MyLocaText.color = new Color(50 / 255f, 255 / 255f, 254 / 255f);
            ui_UnionLocaText.color = new Color(50 / 255f, 255 / 255f, 254 / 255f);

            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MyLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu2");
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_UnionLocaBtn.gameObject.GetComponent<Image>(), "ditu_zhankaianniu2");
        }
    }

    /// <summary>
    /// Clears the detail panel's generated content and returns to the overview at the coordinate
    /// currently in the input fields.
    /// </summary>
    void backToXingqiu()
    {
        for (int i = 0; i < ui_StarInfo.transform.childCount;i++ )
        {
            UnityEngine.Object.DestroyImmediate(ui_StarInfo.transform.GetChild(i).gameObject);
        }

        // Child 0 of ui_MapInfoPanel is kept. After each DestroyImmediate the later children shift
        // down one index, so i-- makes the loop check the same index again.
        for (int i = 0; i < ui_MapInfoPanel.childCount;i++)
        {
            if (i>0)
            {
                UnityEngine.Object.DestroyImmediate(ui_MapInfoPanel.GetChild(i).gameObject);
                i--;
            }
        }

        // i-- after every destroy keeps the index at 0 until the container is empty.
        for (int i = 0; i < ui_MapTileListContent.childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_MapTileListContent.GetChild(i).gameObject);
            i--;
        }
        
        // The scale fields are switched back to the overview before setCurPos converts the
        // coordinate.
        setScaleValue();
        Point curPos = new Point();
        int posX = 0;
        int posY = 0;
        // setCurTagPos writes the target coordinate into these fields before calling this method,
        // which is how that coordinate gets here.
        int.TryParse(ui_xInput.text, out posX);
        int.TryParse(ui_yInput.text, out posY);
        curPos.x = posX;
        curPos.y = posY;
        setCurPos(curPos);
        // Saving -1 makes the next load open the overview.
        selectStar.starId = -1;
        string json2 = JsonUtility.ToJson(selectStar);
        PlayerPrefs.SetString("StelliteMap", json2);
        displayView(true);
    }

    /// <summary>
    /// Called when map data arrives. It always redraws the overview, and redraws the detail markers
    /// only if that panel is active. In that case the scale fields end up set for the detail panel.
    /// </summary>
    public void displaySatellView()
    {
        setScaleValue();
        displayAllStar();
        if (ui_XingxiPanel.gameObject.activeSelf)
        {
            setXingxiScaleValue();
            displayXingxiData();
        }
        curPoint = new Point();
        curPoint.x = (int)RegionMapManager.instance.CurrentCenterCoord.x;
        curPoint.y = (int)RegionMapManager.instance.CurrentCenterCoord.y;
        SingletonEx<SatelliteMapsCtr>.instance.setCurPoint(curPoint);
    }

    /// <summary>
    /// Activates the detail panel first, so the activeSelf checks in later position updates see it
    /// as visible.
    /// </summary>
    public void displayCurXingxi(StarInfo info)
    {
        displayView(false);
        displayXingxi(info);      
        displayXingxiData();
    } 

    public void displayXingxi(StarInfo info)
    {
        // curStarInfo is updated even if the early return below fires.
        curStarInfo = info;
        t_starDesBean starData = BeanFactory.getStarDesBean(info.starId);
        if (starData == null) return;
       
        ui_XingqiuNameText.text = starData.name;
        displayStar(info);
        // Index 1 triggers onTableChanged, which shows the map tag.
        ui_XingxiTag.SetCurrentIndex(1);
        // getCurStarCity always fills both keys, so these lookups cannot miss, though either list
        // may be empty.
        Dictionary<string, List<t_npcCityInfoBean>> cityyueqianList = getCurStarCity(info.starId);
        List<t_npcCityInfoBean> cityList = cityyueqianList["city"];
        List<t_npcCityInfoBean> yueqianList = cityyueqianList["yueqian"];

        // i-- keeps the index at 0 because DestroyImmediate removes the child at once.
        for (int i = 0; i < ui_MapTileListContent.childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_MapTileListContent.GetChild(i).gameObject);
            i--;
        }
        npcCityCmpList.Clear();
        for (int i = 0; i < cityList.Count; i++)
        {
            t_npcCityInfoBean cityInfo = cityList[i];
            // Any city with executiveLevel 13 or higher writes the capital label. If several
            // qualify, the last one wins, and if none do, the previous text stays.
            if (cityInfo.executiveLevel >= 13)
            {
                ui_ShoufuCityName.text = BeanFactory.getLanguageContent(10354) + "\n " + cityInfo.name;
            }
            GameObject cityInfoTemp = UnityEngine.Object.Instantiate(ui_StartCellPanel.gameObject);
            cityInfoTemp.transform.SetParent(ui_MapTileListContent);
            cityInfoTemp.transform.localPosition = Vector3.zero;
            cityInfoTemp.transform.localScale = Vector3.one;
            NpcCityName tempComp = new NpcCityName();
            // Cities take indices 0 to count-1.
            tempComp.DoStart(cityInfoTemp, cityInfo,i);
            npcCityCmpList.Add(tempComp);
            cityInfoTemp.SetActive(true);
        }

        // The section header is added even when the second list is empty.
        GameObject yueqinai = UnityEngine.Object.Instantiate(ui_YueqianzhanPanel.gameObject);
        yueqinai.transform.SetParent(ui_MapTileListContent);
        yueqinai.transform.localPosition = Vector3.zero;
        yueqinai.transform.localScale = Vector3.one;
        yueqinai.transform.FindChild("YueqianzhanTitle").GetComponent<Text>().text = BeanFactory.getLanguageContent(11200012);
        yueqinai.SetActive(true);
        for (int i = 0; i < yueqianList.Count; i++)
        {
            t_npcCityInfoBean cityInfo = yueqianList[i];
            GameObject cityInfoTemp = UnityEngine.Object.Instantiate(ui_StartCellPanel.gameObject);
            cityInfoTemp.transform.SetParent(ui_MapTileListContent);
            cityInfoTemp.transform.localPosition = Vector3.zero;
            cityInfoTemp.transform.localScale = Vector3.one;
            NpcCityName tempComp = new NpcCityName();
            // Indices continue after the cities: with 3 cities and 2 entries here, these get 3 and
            // 4, matching their positions in npcCityCmpList.
            tempComp.DoStart(cityInfoTemp, cityInfo, (i+cityList.Count));
            npcCityCmpList.Add(tempComp);
            cityInfoTemp.SetActive(true);
        }
    }

    /// <summary>
    /// Splits the star's NPC cities by cityType: 1 goes to "city" and 2 to "yueqian"; any other
    /// type is dropped.
    /// </summary>
    private Dictionary<string, List<t_npcCityInfoBean>> getCurStarCity(int starId)
    {
        List<t_npcCityInfoBean> tempList = ToolsEx.getCurStarCities(starId);
        List<t_npcCityInfoBean> cityList = new List<t_npcCityInfoBean>();
        List<t_npcCityInfoBean> yueqianList = new List<t_npcCityInfoBean>();
        Dictionary<string, List<t_npcCityInfoBean>> tempDic = new Dictionary<string, List<t_npcCityInfoBean>>();
        for (int i = 0; i < tempList.Count;i++ )
        {
            t_npcCityInfoBean npcCity = tempList[i];
            if (npcCity.cityType == 1)
            {
                cityList.Add(npcCity);
            }
            if (npcCity.cityType == 2)
            {
                yueqianList.Add(npcCity);
            }
        }
        tempDic.Add("city", cityList);
        tempDic.Add("yueqian", yueqianList);
        return tempDic;
    }

    /// <summary>
    /// Adds markers for positions on the current star only. Markers are appended, never removed
    /// here; displayStar and backToXingqiu do the clearing.
    /// </summary>
    private void displayXingxiData()
    {
        smallMapScale = ToolsEx.getSmallMapScale(ui_MapInfoPanel.GetComponent<RectTransform>().sizeDelta);
        List<MapPosData> starList = SingletonEx<SatelliteMapsCtr>.instance.Model.posDataList;
        foreach (MapPosData starPos in starList)
        {
            if (starPos.starId == curStarInfo.starId)
            {
                Vector2 adjustPos = xingxismallMapToRegionMap(starPos.X, starPos.Y, ui_MapInfoPanel.GetComponent<RectTransform>().sizeDelta);
               
                Image imgComp = new GameObject().AddComponent<Image>();
               
                // The name is the numeric sum of the three values, e.g. star 3 at (10, 20) gives
                // "33".
                imgComp.name = (starPos.starId + starPos.X + starPos.Y) + "";
                SingletonTemplate<Res>.Singleton.SetImageSprite(imgComp, starPos.icon);

                // Color shows ownership: red for enemy, yellow for friend, white for everything
                // else.
                if (starPos.bType == EnumBelongType.enemy)
                {
                    imgComp.color = Color.red;
                }
                else if (starPos.bType == EnumBelongType.friend)
                {
                    imgComp.color = Color.yellow;
                }
                else
                {
                    imgComp.color = Color.white;
                }
                imgComp.transform.SetParent(ui_MapInfoPanel);
                // SetNativeSize runs after the sprite is set, so the marker takes the sprite's
                // pixel size.
                imgComp.SetNativeSize();
                imgComp.transform.localScale = Vector3.one;
                imgComp.transform.localPosition = new Vector3(adjustPos.x, adjustPos.y, 0);
                imgComp.gameObject.AddComponent<IgnoreRaycast>();
            }
        }

        // Every city cell refreshes its status once the markers are placed.
        for (int i = 0; i < npcCityCmpList.Count; i++)
        {
            NpcCityName comp = npcCityCmpList[i];
            comp.refreshNpcStatus();
        }
    }

    /// <summary>
    /// Maps a map coordinate to a position relative to the panel's center: scale each axis, then
    /// shift by half the panel size. With a scale of 0.2 and a 300x300 panel, (750, 750) becomes
    /// (150, 150) - (150, 150) = (0, 0).
    /// </summary>
    private Vector2 xingxismallMapToRegionMap(float x, float y, Vector2 smallMapSize)
    {
        Vector2 temp=new Vector2();
        temp.x = x * smallMapScale.x;
        temp.y = y * smallMapScale.y;
        temp.x = temp.x - smallMapSize.x * 0.5f;
        temp.y = temp.y - smallMapSize.y * 0.5f;
        return temp;
    }

    /// <summary>
    /// Lays out the detail panel for one star, rebuilds both pins, and tells the controller where
    /// the pin starts.
    /// </summary>
    private void displayStar(StarInfo info)
    {
        setXingxiScaleValue();
        t_starDesBean starData=BeanFactory.getStarDesBean(info.starId);
        // The coordinate string holds three "x,y" pairs joined by '+': star background position,
        // star image position, then map panel position.
        string xingxiRect = starData.coordinate;
        string[] xingRectArr = xingxiRect.split('+');
        string[] starBgArr = xingRectArr[0].split(',');
        string[] starSelect = xingRectArr[1].split(',');
        string[] moapRectArr = xingRectArr[2].split(',');
        ui_StarBg.gameObject.SetActive(true);
        ui_MapInfoPanel.localPosition = new Vector3(System.Convert.ToSingle(moapRectArr[0]), System.Convert.ToSingle(moapRectArr[1]), ui_MapInfoPanel.localPosition.z);

        // Returns two sprite names joined by '+': background first, then star image.
        string starBgAndSelect = ToolsEx.getStarBgAndSelect(info.starId);
        string[] starImgArr = starBgAndSelect.split('+');
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_StarBg, starImgArr[0]);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_StarInfo, starImgArr[1]);
        ui_StarBg.SetNativeSize();
        ui_StarInfo.SetNativeSize();
        ui_StarBg.transform.localPosition = new Vector3(System.Convert.ToSingle(starBgArr[0]), System.Convert.ToSingle(starBgArr[1]), ui_StarBg.transform.localPosition.z);
        ui_StarInfo.transform.localPosition = new Vector3(System.Convert.ToSingle(starSelect[0]), System.Convert.ToSingle(starSelect[1]), ui_StarInfo.transform.localPosition.z);
        // The StarMapLocation component routes pointer-down and drag on the star image to the two
        // handlers below.
        StarMapLocation comp = ui_StarInfo.gameObject.getOrAddComponent<StarMapLocation>();
        comp.dostart();
        comp.OnDragHandle = this.OnDragHandle;
        comp.onPointerDownHandle = this.onPointerDownHandle;

        // As in backToXingqiu, child 0 of ui_MapInfoPanel survives, and i-- retries the index
        // after each destroy.
        for (int i = 0; i < ui_MapInfoPanel.childCount;i++ )
        {
            if (i > 0)
            {
                UnityEngine.Object.DestroyImmediate(ui_MapInfoPanel.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < ui_StarInfo.transform.childCount;i++ )
        {
            UnityEngine.Object.DestroyImmediate(ui_StarInfo.transform.GetChild(i).gameObject);
        }
       
        curXingxiLoc = new GameObject().AddComponent<Image>();
        curXingxiLoc.gameObject.SetActive(false);
        curXingxiLoc.name = "starLocation";
        SingletonTemplate<Res>.Singleton.SetImageSprite(curXingxiLoc, "zjm_dingwei");
        curXingxiLoc.transform.SetParent(ui_StarInfo.transform);
        curXingxiLoc.SetNativeSize();
        curXingxiLoc.transform.localScale = Vector3.one;
        curXingxiLoc.transform.localPosition = Vector3.zero;
        // A pivot at (0.5, 0.2) anchors the pin near its lower end, so the tip rather than the
        // middle marks the point.
        curXingxiLoc.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);
        curXingxiLoc.transform.SetSiblingIndex(ui_MapInfoPanel.childCount - 1);

        curXingxiLocTemp = new GameObject();
        curXingxiLocTemp.gameObject.SetActive(true);
        Image tempImg = curXingxiLocTemp.AddComponent<Image>();
        SingletonTemplate<Res>.Singleton.SetImageSprite(tempImg, "zjm_dingwei");
        curXingxiLocTemp.transform.SetParent(ui_MapInfoPanel);
        curXingxiLocTemp.GetComponent<Image>().SetNativeSize();
        curXingxiLocTemp.transform.localScale = Vector3.one;
        curXingxiLocTemp.transform.localPosition = Vector3.zero;     
        curXingxiLocTemp.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);

        Point curPos = new Point();
        Vector2 curCenterPos= RegionMapManager.instance.CurrCenterPos;
        // If the map center lies on another star, the pin starts at that star's shoufu position
        // from the controller. If there is none, the method returns without updating the
        // controller's points.
        if (RegionMapManager.instance.getStarIdByCoord(curCenterPos) != info.starId)
        {
            MapPosData tempShoufu = SingletonEx<SatelliteMapsCtr>.instance.getShoufu(info.starId);
            if (tempShoufu != null)
            {
                curPos.x = tempShoufu.X;
                curPos.y = tempShoufu.Y;
            }
            else
            {
                return;
            }
        }
        else
        {
            // On the same star the center coordinate is truncated to int.
            curPos.x = (int)curCenterPos.x;
            curPos.y = (int)curCenterPos.y;
        }
        SingletonEx<SatelliteMapsCtr>.instance.setCurXingxiPoint(curPos);
        SingletonEx<SatelliteMapsCtr>.instance.setCurPoint(curPos);
    }

    /// <summary>
    /// Forwards a position to the controller's dragCurPosImg.
    /// </summary>
    private void onDragHandle(Vector2 pos)
    {
        SingletonEx<SatelliteMapsCtr>.instance.dragCurPosImg(pos);
    }
    private void onPointerDownHandle(PointerEventData pointer)
    {
        Vector2 localPos;
        // Converts the touch from screen space into ui_StarInfo's local space. Touches that cannot
        // be mapped are ignored.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_StarInfo.transform as RectTransform, pointer.position, SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI, out localPos))
        {
            // For example, a touch at local (100, 50) puts the pin at (40, 110).
            Vector3 targetPos=new Vector3(localPos.x,localPos.y,0)- fingerOffset;
            setUnitStarArrowLocation(targetPos);
        }
    }

    /// <summary>
    /// Turns the drag delta into a local delta by converting both the screen origin and the delta
    /// as points and subtracting. This cancels the rect's own offset but keeps camera and scale
    /// effects.
    /// </summary>
    private void OnDragHandle(PointerEventData pointer)
    {
        Camera uiCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        Vector2 zeroLocalPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_StarInfo.rectTransform, Vector2.zero, uiCamera, out zeroLocalPos);
        Vector2 deltaLocalPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_StarInfo.rectTransform, pointer.delta, uiCamera, out deltaLocalPos);
        Vector2 moveOffset = deltaLocalPos - zeroLocalPos;
        // The new pin position is relative, so it starts from the pin's current local position;
        // setUnitStarArrowLocation rejects moves outside the view.
        Vector3 arrowPos = getUnitStarArrowLocalpos();
        arrowPos += new Vector3(moveOffset.x, moveOffset.y, 0);
        setUnitStarArrowLocation(arrowPos);
    }

    private void displayView(bool isXingqiu)
    {
        if (isXingqiu)
        {
            // Overview fades in over 0.5 s while the detail panel fades out. The detail panel is
            // deactivated only when the overview fade completes, and the overview itself is never
            // deactivated, only made transparent.
            ui_XingqiuPanel.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(()=> {
                ui_XingxiPanel.gameObject.SetActive(false);
            });
            ui_XingxiPanel.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
        }
        else
        {
            // The detail panel has to be active before its fade can be seen; the overview is
            // hidden instantly.
            ui_XingxiPanel.gameObject.SetActive(true);     
            ui_XingqiuPanel.gameObject.GetComponent<CanvasGroup>().alpha = 0;	 
            ui_XingxiPanel.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f);					      
        }
    }

    /// <summary>
    /// Toggles the side location list. true means my positions and false means union marks.
    /// </summary>
    private void displayLocView(bool isDisplay)
    {
        Vector2 bgImgSize = ui_bgImage.gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 locBgSize = ui_LocBg.gameObject.GetComponent<RectTransform>().sizeDelta;
        if (isDisplay)
        {
            // The empty-list text depends on whether the chosen content has any children.
            ui_NoLocText.gameObject.SetActive(ui_LocContent.childCount <= 0 ? true : false);
            // If the other list is already open, the lists are swapped and the arrow icons turn
            // half a turn each way, with no sliding; the return skips the slide below.
            if (ui_UnionLocScrollView.gameObject.activeSelf)
            {
                ui_LocScrollView.gameObject.SetActive(true);
                ui_UnionLocScrollView.gameObject.SetActive(false);
                iTween.RotateBy(ui_MyLocImage.gameObject, new Vector3(0, 0, 0.5f), 0.5f);
                iTween.RotateBy(ui_UnionLocImage.gameObject, new Vector3(0, 0, -0.5f), 0.5f);
                return;
            }
            else
            {
                iTween.RotateBy(ui_MyLocImage.gameObject, new Vector3(0, 0, -0.5f), 0.5f);
            }
        }
        else
        {
            ui_NoLocText.gameObject.SetActive(ui_UnionLocContent.childCount <= 0 ? true : false);
            if (ui_LocScrollView.gameObject.activeSelf)
            {
                ui_LocScrollView.gameObject.SetActive(false);
                ui_UnionLocScrollView.gameObject.SetActive(true);
                iTween.RotateBy(ui_MyLocImage.gameObject, new Vector3(0, 0, -0.5f), 0.5f); 
                iTween.RotateBy(ui_UnionLocImage.gameObject, new Vector3(0, 0, 0.5f), 0.5f); 
                return;
            }
            else
            {
                iTween.RotateBy(ui_UnionLocImage.gameObject, new Vector3(0, 0, -0.5f), 0.5f); 
            }
        }
        // DOComplete finishes any running slide first, so the positions read next are final;
        // without it a quick second click would start from a point mid-slide.
        ui_LocBg.DOComplete();
        ui_bgImage.DOComplete();

        // Open panel: hide it at once and slide the background right and the list left by half the
        // list width, e.g. 200 units for a 400-wide list.
        if (ui_LocBg.gameObject.activeSelf)
        {        
            ui_LocBg.gameObject.SetActive(false);     
            ui_LocScrollView.gameObject.SetActive(false);
            ui_UnionLocScrollView.gameObject.SetActive(false);
            float bgImgX = ui_bgImage.transform.localPosition.x;
            bgImgX = bgImgX + locBgSize.x * 0.5f;
            ui_bgImage.DOLocalMoveX(bgImgX, 0.2f);
            float locBgX = ui_LocBg.transform.localPosition.x;
            locBgX = locBgX - locBgSize.x * 0.5f;
            ui_LocBg.DOLocalMoveX(locBgX, 0.2f);         
        }
        else
        {
            // Closed panel: show the chosen list, slide the other way, and make the list
            // background visible only when its slide finishes.
            ui_LocScrollView.gameObject.SetActive(isDisplay);
            ui_UnionLocScrollView.gameObject.SetActive(!isDisplay);
            float bgImgX = ui_bgImage.transform.localPosition.x;
            bgImgX = bgImgX - locBgSize.x * 0.5f;
            ui_bgImage.DOLocalMoveX(bgImgX, 0.2f);
            float locBgX = ui_LocBg.transform.localPosition.x;
            locBgX = locBgX + locBgSize.x * 0.5f;
            ui_LocBg.DOLocalMoveX(locBgX, 0.2f).OnComplete(() => {
                ui_LocBg.gameObject.SetActive(true);
            });
        }
    }

    /// <summary>
    /// idx must be the index given to the cell in displayXingxi. Only that cell is marked selected
    /// and all others are cleared.
    /// </summary>
    public void displayCurNpcCity(t_npcCityInfoBean bean, int idx)
    {
        Point curPos = new Point();
        curPos.x = bean.coordX;
        curPos.y = bean.coordY;
        curPos.starId = bean.starId;
        setCurXingxiPos(curPos);
        for (int i = 0; i < npcCityCmpList.Count;i++ )
        {
            if (i==idx)
            {
                npcCityCmpList[i].refreshCitySelectStatus(true);
            }
            else
            {
                npcCityCmpList[i].refreshCitySelectStatus(false);
            }
        }
    }

    private void displayAllStar()
    {
        displayXingqiu();
        displayXingqiuData();
    }

    private void displayXingqiu()
    {
        xingqiulist = new List<XingqiuNameComp>();
        xingqiulist.Clear();
        // Star panels 1 to 13 map one-to-one onto ui_starMap1 to ui_starMap13, each started with
        // its own number.
        for (int i = 1; i < 14;i++)
        {         
            XingqiuNameComp comp = new XingqiuNameComp();
           
            if (i == 1)
            {
                comp.doStart(ui_starMap1.gameObject, i);
            }
            else if (i == 2)
            {
                comp.doStart(ui_starMap2.gameObject, i);
            }
            else if (i == 3)
            {
                comp.doStart(ui_starMap3.gameObject, i);
            }
            else if (i == 4)
            {
                comp.doStart(ui_starMap4.gameObject, i);
            }
            else if (i == 5)
            {
                comp.doStart(ui_starMap5.gameObject, i);
            }
            else if (i == 6)
            {
                comp.doStart(ui_starMap6.gameObject, i);
            }
            else if (i == 7)
            {
                comp.doStart(ui_starMap7.gameObject, i);
            }
            else if (i == 8)
            {
                comp.doStart(ui_starMap8.gameObject, i);
            }
            else if (i == 9)
            {
                comp.doStart(ui_starMap9.gameObject, i);
            }
            else if (i == 10)
            {
                comp.doStart(ui_starMap10.gameObject, i);
            }
            else if (i == 11)
            {
                comp.doStart(ui_starMap11.gameObject, i);
            }
            else if (i == 12)
            {
                comp.doStart(ui_starMap12.gameObject, i);
            }
            else if (i == 13)
            {
                comp.doStart(ui_starMap13.gameObject, i);
            }
            else
            {
                continue;
            }
            xingqiulist.Add(comp);
        }
    }

    private void displayXingqiuData()
    {
        // The i--, i++ pair leaves i at 0, so the loop keeps destroying the first child until only
        // the last one remains. The end of this method moves ui_XingqiuCurPos to the last index,
        // so it is the child kept on the next call.
        for (int i = 0; i < ui_XingqiuPosContent.childCount - 1; i--, i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_XingqiuPosContent.GetChild(i).gameObject);
        }
        List<MapPosData> starList = SingletonEx<SatelliteMapsCtr>.instance.Model.getMapPos(0);

        foreach (MapPosData starPos in starList)
        {
            // Uses the overview scale fields, so setScaleValue must have run first.
            Vector2 adjustPos = regionMapToSamllMap(starPos.X, starPos.Y);
            Image imgComp = new GameObject().AddComponent<Image>();
      
            imgComp.name = (starPos.starId + starPos.X + starPos.Y) + "";
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgComp, starPos.icon);

            if (starPos.bType == EnumBelongType.enemy)
            {
                imgComp.color = Color.red;
            }
            else if (starPos.bType == EnumBelongType.friend)
            {
                imgComp.color = Color.yellow;
            }
            else
            {
                imgComp.color = Color.white;
            }
            imgComp.transform.SetParent(ui_XingqiuPosContent);
            imgComp.SetNativeSize();
            imgComp.transform.localScale = Vector3.one;
            imgComp.transform.localPosition = new Vector3(adjustPos.x, adjustPos.y, 0);
            imgComp.gameObject.AddComponent<IgnoreRaycast>();
        }
        // Keeps the current-position marker drawn above the new markers.
        ui_XingqiuCurPos.transform.SetSiblingIndex(ui_XingqiuPosContent.childCount - 1);
    }

    /// <summary>
    /// Inverse of regionMapToSamllMap: shift by half the panel size, divide by the scale, truncate
    /// toward zero. With a 300-wide panel over 1500 map units (Xscale 0.2), x = 0 gives (0 + 150) /
    /// 0.2 = 750.
    /// </summary>
    private Point smallMapToRegionMap(float x,float y)
    {
        Point tempPos=new Point();
        x = x + smallSize.x * 0.5f;
        y = y + smallSize.y * 0.5f;
        tempPos.x = (int)(x / Xscale);
        tempPos.y = (int)(y / Yscale);
        return tempPos;
    }

    /// <summary>
    /// Shared by both panels. Which panel they describe depends on whether setScaleValue or
    /// setXingxiScaleValue ran last.
    /// </summary>
    Vector2 smallSize;
    Vector2 regionSize;
    float Xscale;
    float Yscale;
    /// <summary>
    /// Maps a map coordinate to a position centered on the panel, e.g. with Xscale 0.2 and width
    /// 300, x = 750 gives 150 - 150 = 0.
    /// </summary>
    private Vector2 regionMapToSamllMap(int x,int y)
    {
        Vector2 adjustPos=new Vector2();
        adjustPos.x = x * Xscale;
        adjustPos.y = y * Yscale;
        adjustPos.x = adjustPos.x - smallSize.x * 0.5f;
        adjustPos.y = adjustPos.y - smallSize.y * 0.5f;
        return adjustPos;
    }
    
    /// <summary>
    /// Sets the conversion fields for the overview content rect.
    /// </summary>
    private void setScaleValue()
    {
        smallSize = ui_XingqiuPosContent.GetComponent<RectTransform>().sizeDelta;
        regionSize = RegionMapManager.instance.mapCoordSize;
        Xscale = (float)smallSize.x / (float)regionSize.x;
        Yscale = (float)smallSize.y / (float)regionSize.y;
    }

    /// <summary>
    /// Sets the same fields for the detail map panel instead.
    /// </summary>
    private void setXingxiScaleValue()
    {
        smallSize = ui_MapInfoPanel.GetComponent<RectTransform>().sizeDelta;
        regionSize = RegionMapManager.instance.mapCoordSize;
        Xscale = (float)smallSize.x / (float)regionSize.x;
        Yscale = (float)smallSize.y / (float)regionSize.y;
    }

    public void setCurPos(Point regionPos)
    {
        Vector2 adjustPos = regionMapToSamllMap(regionPos.x, regionPos.y);
        // Subtracting (7, -7) shifts the marker 7 units left and 7 up from the converted point.
        Vector2 tempAdjust = new Vector2(7, -7);
        ui_XingqiuCurPos.transform.localPosition = adjustPos-tempAdjust;
        // Writing the input fields is what onOkBtn and backToXingqiu later read back.
        ui_xInput.text = regionPos.x + "";
        ui_yInput.text = regionPos.y + "";
    }

    public void setCurXingxiPos(Point regionPos)
    {
        
        // The pin moves only while the detail panel is active; the clamp below applies to the text
        // fields only, not to the pin.
        Vector2 adjustPos = regionMapToSamllMap(regionPos.x, regionPos.y);
        if (ui_XingxiPanel.gameObject.activeSelf)
        {
            setXingxiLocPostion(adjustPos);
        }
        regionPos.x = Mathf.Clamp(regionPos.x, 0, 1499);
        regionPos.y = Mathf.Clamp(regionPos.y, 0, 1499);
        ui_xInput.text = regionPos.x + "";
        ui_yInput.text = regionPos.y + "";
    }

    /// <summary>
    /// On the detail panel, a point on the saved star moves the pin there. A point on another star
    /// is written to the inputs and backToXingqiu returns to the overview at it. Either way the
    /// matching list entries are highlighted.
    /// </summary>
    public void setCurTagPos(Point regionPos)
    {
        if (ui_XingxiPanel.gameObject.activeSelf)
        {
            string json = PlayerPrefs.GetString("StelliteMap");
            selectStarId curStar = JsonUtility.FromJson<selectStarId>(json);
            if (regionPos.starId == curStar.starId)
            {
                setCurXingxiPos(regionPos);
            }
            else
            {
                ui_xInput.text = regionPos.x + "";
                ui_yInput.text = regionPos.y + "";
                backToXingqiu();
            }
        }
        else
        {
            setCurPos(regionPos);
        }
        setMarkSelectBg(regionPos);
    }

    /// <summary>
    /// Every union mark and owned-city entry receives the point, so each one can update its own
    /// selection background.
    /// </summary>
    private void setMarkSelectBg(Point point)
    {
        if (unionMarkPosCompList != null && unionMarkPosCompList.Count > 0)
        {
            foreach (UnionMarkPosComp comp in unionMarkPosCompList)
            {
                comp.setSelectBg(point);
            }
        }
        if (minePowerPosCompList != null && minePowerPosCompList.Count > 0)
        {
            foreach (MinePowerPosComp comp in minePowerPosCompList)
            {
                comp.setSelectBg(point);
            }
        }
    }

    /// <summary>
    /// Places the visible pin in map-panel space, then copies its world position to the hidden pin
    /// so both stay aligned. Both pins must already have been created by displayStar.
    /// </summary>
    private void setXingxiLocPostion(Vector3 localPos)
    {       
        curXingxiLocTemp.transform.localPosition = localPos;
        curXingxiLoc.transform.position = curXingxiLocTemp.transform.position;
    }

    /// <summary>
    /// Returns zero when no pin has been created yet.
    /// </summary>
    public Vector3 getUnitStarArrowLocalpos()
    {
        if (curXingxiLoc != null)
        {
            return curXingxiLoc.transform.localPosition;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Reverse of setXingxiLocPostion: position the hidden pin, copy its world position to the
    /// visible one, then convert the visible one's local position with the detail scale and send it
    /// to the controller. Points outside the view change nothing.
    /// </summary>
    public void setUnitStarArrowLocation(Vector2 localPos)
    {
        StarMapLocation comp = ui_StarInfo.GetComponent<StarMapLocation>();
        bool isHave=comp.isLocalPosInView(localPos);
        if (isHave)
        {
            curXingxiLoc.transform.localPosition = localPos;
            curXingxiLocTemp.transform.position = curXingxiLoc.transform.position;
            Vector3 temLocalPos = curXingxiLocTemp.transform.localPosition;
            Point posPos = smallMapToRegionMap(temLocalPos.x, temLocalPos.y);
            SingletonEx<SatelliteMapsCtr>.instance.setCurXingxiPoint(posPos);
        }
    }

    /// <summary>
    /// Overview drag: screen point to content-local, the same (60, -60) finger offset, clamp to the
    /// panel, then convert to a map coordinate.
    /// </summary>
    public void DragPosImg(Vector2 screenPos)
    {
        Vector2 localpos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_XingqiuPosContent.transform as RectTransform, screenPos, SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI, out localpos))
        {
            Vector2 tempAdjust = new Vector2(60, -60);
            localpos = localpos - tempAdjust;
            // For example, on a 300x300 panel over 1500 units, local (-200, 30) clamps x to -150
            // and gives map (0, 900).
            localpos.x = Mathf.Clamp(localpos.x, -smallSize.x * 0.5f, smallSize.x * 0.5f);
            localpos.y = Mathf.Clamp(localpos.y, -smallSize.y * 0.5f, smallSize.y * 0.5f);
            Point pointPos = smallMapToRegionMap(localpos.x, localpos.y);
            SingletonEx<SatelliteMapsCtr>.instance.setCurPoint(pointPos);
        }
    }

    private void displayPosList()
    {
        displayMinePowerPosList();
        displayUnionMarkPosList();
    }

    private void displayMinePowerPosList()
    {
        // i stays at 0 and every child is destroyed. ui_LocCell therefore cannot be a child of
        // ui_LocContent, since it has to survive to be copied below.
        for (int i = 0; i < ui_LocContent.childCount; i--, i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_LocContent.GetChild(i).gameObject);
        }
        minePowerPosCompList = new List<MinePowerPosComp>();
        // One cell for each city returned by DataMgr, each backed by a MinePowerPosComp that
        // setMarkSelectBg later updates.
        List<City> tempList = SingletonEx<DataMgr>.instance.getAllCity();
        foreach (City city in tempList)
        {
            GameObject loc = UnityEngine.Object.Instantiate(ui_LocCell.gameObject);
            loc.SetActive(true);
            loc.transform.SetParent(ui_LocContent);
            loc.transform.localScale = Vector3.one;
            loc.transform.localPosition = Vector3.zero;
            MinePowerPosComp comp = new MinePowerPosComp();
            comp.DoStart(loc, city);
            minePowerPosCompList.Add(comp);
        }
    }

    private void displayUnionMarkPosList()
    {
        // Same clearing pattern as the owned-city list: every child of ui_UnionLocContent is
        // removed.
        for (int i = 0; i < ui_UnionLocContent.childCount; i--, i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_UnionLocContent.GetChild(i).gameObject);
        }
        unionMarkPosCompList = new List<UnionMarkPosComp>();
        // One cell for each mark in the player's union mark list.
        List<UnionMarkInfo> tempList = SingletonEx<DataMgr>.instance.user.myUnion.markInfoList;
        foreach (UnionMarkInfo mark in tempList)
        {
            GameObject loc = UnityEngine.Object.Instantiate(ui_UnionLocCell.gameObject);
            loc.SetActive(true);
            loc.transform.SetParent(ui_UnionLocContent);
            loc.transform.localScale = Vector3.one;
            loc.transform.localPosition = Vector3.zero;
            UnionMarkPosComp comp = new UnionMarkPosComp();
            comp.DoStart(loc, mark);
            unionMarkPosCompList.Add(comp);
        }
    }
}
