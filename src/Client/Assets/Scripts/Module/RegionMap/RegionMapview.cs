/*
 * Drives the region map screen: it registers itself with RegionMapviewCtr on load, and in
 * origin_Start it builds the main interface sub-view and a hidden predicted march-path line, loads
 * the standalone "regionmap" scene once, and points the 3D and 2D canvases at the right cameras.
 * It also finds the terrain's ground layers and adds a click handler, scroll behaviour and tile
 * menu. Other code then parents objects through addToLayer or addTo3DLayer and fetches selection
 * effects, which are created on first use, through getTroopSelect. origin_Start must have run
 * before the march-path methods, addTo3DLayer or OnExitStackTop, because it assigns the objects
 * they use.
 */
using System;
using UnityEngine;
using Cherry.K3DButtonEx;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cherry;
using UnityEngine.Events;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

/// <summary>
/// 大地图 v
/// </summary>
public partial class RegionMapview : UIView<RegionMapview>
{
    public MapTile curTile;
    public Transform ui_MainInterfaceView;
    public MainInterfaceView mainUI;
 public Transform ui_RegionMapMono;
 public Transform uf_Main_Camera;
    public Transform ui_MapTile;
    public Transform ui_infoTile;
    public Transform ui_SmallMap;
    public Transform ui_mapMark;
    public Transform uf_tile3D;// 3D地块
    public Transform uf_groundLayer;
    public Transform ui_groundLayer;
    public Transform ui_tileInfoTagLayer;
    /// <summary>
    /// Backing fields for the three selection effects; they stay null until the matching getter
    /// first runs, and resetTroopSelect only touches the ones already created.
    /// </summary>
    GameObject mTroopSelectedOwn;
    GameObject mTroopSelectedUnion;
    GameObject mTroopSelectedOther;
    /// <summary>
    /// Creates the effect on first read by passing the text of a config bean to InstantiateCEffect,
    /// then reuses that same instance on every later read.
    /// </summary>
    GameObject ue_TroopSelectedOwn
    {
        get
        {
            if (mTroopSelectedOwn == null)
            {
                mTroopSelectedOwn = SingletonTemplate<Res>.Singleton.InstantiateCEffect(BeanFactory.getAnythingBean(179).text);
                // The 0.1 local lift is applied again by resetTroopSelect after each reparent.
                mTroopSelectedOwn.transform.setLocalY(0.1f);
            }
            return mTroopSelectedOwn;
        }
    }
    public GameObject ue_TroopSelectedUnion
    {
        get
        {
            if (mTroopSelectedUnion == null)
            {
                mTroopSelectedUnion = SingletonTemplate<Res>.Singleton.InstantiateCEffect(BeanFactory.getAnythingBean(180).text);
                mTroopSelectedUnion.transform.setLocalY(0.1f);
            }
            return mTroopSelectedUnion;
        }
    }
    public GameObject ue_TroopSelectedOther
    {
        get
        {
            if (mTroopSelectedOther == null)
            {
                mTroopSelectedOther = SingletonTemplate<Res>.Singleton.InstantiateCEffect(BeanFactory.getAnythingBean(181).text);
                mTroopSelectedOther.transform.setLocalY(0.1f);
            }
            return mTroopSelectedOther;
        }
    }
    public Transform ui_MapUI3D;

    public Transform ui_marchPathItem; //大地图路线用的预设
    public Transform ui_marchPathLayer;
    public Transform ui_marchFlagLayer;
    public Transform ui_marchEventHandleLayer;
    public Transform ui_marchCountDownLayer;
    public Transform ui_marchEventNumLayer; //显示出兵数量
    public Transform ui_mapMenulayer = null;

    #region field
    public Transform ui_curMarchTroopPos;
    public Image ui_marchFlag;
    public Transform ui_marchEvtTile;
    private int ID = 1;
    public Transform ui_MarchInfo;
    public LineRenderer uf_preMarchPath;
    public Image ue_avoidFight;
    #endregion


    #region  2.5D
    /// <summary>
    /// 相机临时的transform
    /// </summary>
   public Transform uf_tempMapCamera;
    /// <summary>
    /// 3D材质发需要显示的层
    /// </summary>
    public EnumMapLayer[] ui3DLayers = new EnumMapLayer[] { };
    public UnityEngine.Transform uf_mapCameraPos;
    #endregion
    // Scroll 
    public RegionMapScrollMono mapScroll;
    public Canvas ui_RegionMap;
    public Transform ui_menuLayer;
    public MapTileMenu tileMenu;
    public GameObject ux_t4m_scene = null;
    public MapClickHandler ux_maptest;

    public Camera uf_MainCamera3D;
    /// <summary>
    /// Set to true in origin_Start; only this class can change it.
    /// </summary>
    public bool IsFirstCheckEvent { get; private set; }
    /// <summary>
    /// The controller's view reference is set before base.OnLoadCompleted and AutoSetGoProperty
    /// run, and the event carrying the current guide ids is dispatched last.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        SingletonEx<RegionMapviewCtr>.instance.view = this;
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000001, SingletonEx<NewbieCtr>.instance.currGuideIds);
    }

    public override void origin_Start()
    {
        base.origin_Start();
        // A new MainInterfaceView is created on each origin_Start call; OnDestroy is where it is
        // destroyed.
        mainUI = new MainInterfaceView();
        mainUI.DoStart(ui_MainInterfaceView.gameObject);
        IsFirstCheckEvent = true;
        ui_MarchInfo.gameObject.SetActive(false);

        ui_infoTile.gameObject.SetActive(false);
        ui_MapTile.gameObject.SetActive(false);
        ui_marchPathItem.gameObject.SetActive(false);

        // Runs before the scene load and needs ui_marchPathLayer to be assigned already, because
        // the cloned path object is parented there.
        setPreMarchPath();
        // The scene is loaded only once per view; if LoadAloneSceneBG returns null, the camera,
        // ground layer, tile and click handler fields stay unset and addTo3DLayer parents to null.
        if (ux_t4m_scene == null)
        {
            ux_t4m_scene = SingletonBehaviour<SceneBundleManager>.Singleton.LoadAloneSceneBG("regionmap");
            if (ux_t4m_scene != null)
            {

                ux_t4m_scene.transform.parent = RootObject.transform;
                ux_t4m_scene.transform.localPosition = Vector3.zero;
                ux_t4m_scene.transform.localScale = Vector3.one;
                uf_MainCamera3D = ux_t4m_scene.transform.FindChild("Main Camera").GetComponent<Camera>();
                Debug.LogError("camera roate:" + uf_MainCamera3D.transform.localRotation);
                // The 3D map canvas renders through the scene's own camera on the Const.UI3D
                // sorting layer, while the 2D map canvas below uses the main UI camera.
                ui_MapUI3D.GetComponent<Canvas>().worldCamera = uf_MainCamera3D;
                ui_MapUI3D.GetComponent<Canvas>().sortingLayerName = Const.UI3D;
                int n = ui_MapUI3D.transform.childCount;

                #region ugui界面
                //大地图面板摄像机用主摄像机
                ui_RegionMap.worldCamera = SingletonEx<CommonCtr>.instance.GetUICamera(UICameraEnum.Camera_MainUI);
                #endregion

               // Seeds the controller's current position from the scene camera's world position.
               SingletonEx<RegionMapviewCtr>.instance._CurrentPos=uf_MainCamera3D.transform.position;



                // The layer paths below are looked up relative to the Terrain object found in the
                // loaded scene.
                GameObject terrainMap = ux_t4m_scene.FindGameObject("Terrain");

                //取地图层
                uf_groundLayer = terrainMap.transform.FindChild("terrainMap/groundLayer");
                uf_tile3D = terrainMap.transform.FindChild("tile3D");
                uf_mapCameraPos = terrainMap.transform.FindChild("mapCameraPos");
                uf_tempMapCamera = ux_t4m_scene.transform.FindChild("tempMapCamera");


                // The handler is added to the terrain with the "c_qijing" prefab from Resources, a
                // half width of 5, and the scene camera.
                ux_maptest = terrainMap.AddComponent<MapClickHandler>();
                ux_maptest._prefab = Resources.Load<GameObject>("c_qijing");
                ux_maptest.halfWidth = 5;

                ux_maptest._cam = this.uf_MainCamera3D.GetComponent<Camera>();

                // Called with no argument, so the RegionMap ambient settings apply.
                swithEnviromentLight();
            }
        }
        // Outside the scene-load block, so a new RegionMapScrollMono is added on every
        // origin_Start call, even when the scene already exists.
        mapScroll = ui_RegionMapMono.gameObject.AddComponent<RegionMapScrollMono>();

        mapScroll.MyStart(this);

        initComponent();//初始化列表等无渲染组件
    }

    public void isdisplayMainView(bool isDisplay)
    {
        ui_MainInterfaceView.gameObject.SetActive(isDisplay);
    }

    /// <summary>
    /// Only the two listed enum values change RenderSettings; any other value leaves ambient light
    /// and reflection mode as they were.
    /// </summary>
    public void swithEnviromentLight(EnvironmentLightType type= EnvironmentLightType.RegionMap)
    {
        switch (type)
        {
            case EnvironmentLightType.RegionMap:
                RenderSettings.ambientLight = new Color(0.892f, 0.906f, 0.948f, 0);
                RenderSettings.defaultReflectionMode = DefaultReflectionMode.Custom;
                break;
            case EnvironmentLightType.FightScene:
                RenderSettings.ambientLight = new Color(1f, 1f, 1f, 0);
                RenderSettings.defaultReflectionMode= DefaultReflectionMode.Custom;
                break;
        }
        
    }
    /// <summary>
    /// Each selection effect that exists goes back under RootObject at the 0.1 height and is
    /// hidden; getTroopSelect later returns that same inactive object, so callers must activate it.
    /// </summary>
    public void resetTroopSelect()
    {
        if(mTroopSelectedOwn!=null)
        {
            mTroopSelectedOwn.transform.SetParent(RootObject.transform);
            mTroopSelectedOwn.transform.setLocalY(0.1f);
            mTroopSelectedOwn.gameObject.SetActive(false);
        }
        // Unity's implicit bool on an Object is false for both null and destroyed objects,
        // matching the != null check above.
        if(mTroopSelectedUnion)
        {
            mTroopSelectedUnion.transform.SetParent(RootObject.transform);
            mTroopSelectedUnion.transform.setLocalY(0.1f);
            mTroopSelectedUnion.gameObject.SetActive(false);
        }
        if (mTroopSelectedOther)
        {
            mTroopSelectedOther.transform.SetParent(RootObject.transform);
            mTroopSelectedOther.transform.setLocalY(0.1f);
            mTroopSelectedOther.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null for invalid and for any unlisted value; the other cases create their effect on
    /// first request through the lazy getters.
    /// </summary>
    public GameObject getTroopSelect(EnumEvtBelong belong = EnumEvtBelong.own)
    {

        GameObject result = null;
        switch(belong)
        {
            case EnumEvtBelong.invalid:
                break;
            case EnumEvtBelong.own:
                result= ue_TroopSelectedOwn;
                break;
            case EnumEvtBelong.union:
                result= ue_TroopSelectedUnion;
                break;
            case EnumEvtBelong.other:
                result= ue_TroopSelectedOther;
                break;
        }
        return result;
    }
    /// <summary>
    /// Clones the "general_xunlu_01" effect asset, finds its LineRenderer among the children,
    /// attaches LineRenderHelp with 0.1f, and leaves the line hidden until SetPreMarchPathWithPos
    /// shows it.
    /// </summary>
    private void setPreMarchPath()
    {
        GameObject clone = (GameObject)Instantiate(SingletonBehaviour<EffectAssetManager>.Singleton.GetEffectAsset("general_xunlu_01",2));
        clone.name = "preMarchPath";
        clone.transform.parent = ui_marchPathLayer;
        uf_preMarchPath = clone.gameObject.FindScriptInChild<LineRenderer>();
        uf_preMarchPath.gameObject.getOrAddComponent<LineRenderHelp>().DoStart(uf_preMarchPath, 0.1f);
        uf_preMarchPath.gameObject.SetActive(false);
        uf_preMarchPath.transform.localScale = Vector3.one;
    }
    public void initComponent()
    {
        tileMenu   = new MapTileMenu();
        tileMenu.DoStart(ui_menuLayer.gameObject);
    }


    /// <summary>
    /// 语言本地化
    /// </summary>
    void LanguageLocalization()
    {
    }

    /// <summary>
    /// 添加组件信息
    /// </summary>
    void AddComponents()
    {
    }
    protected override void AddListener()
    {
        base.AddListener();
    }
    /// <summary>
    /// Maps 2D map coordinates onto the ground plane with y moved into z: a start of (3,4) and an
    /// end of (7,9) become points (3,0,4) and (7,0,9). The line is coloured as the player's own
    /// path.
    /// </summary>
    public void SetPreMarchPathWithPos(Vector3 _Startpos, Vector3 _Endpos)
    {
        uf_preMarchPath.gameObject.SetActive(true);
        Vector3[] positions = new Vector3[] { new Vector3(_Startpos.x, 0, _Startpos.y)
                                                ,new Vector3(_Endpos.x, 0, _Endpos.y) };
        float _angle = ToolsEx.angle_360(new Vector2(1, 0), (_Endpos - _Startpos).normalized);
        float _Distance = ToolsEx.getMarchDistance(_Startpos, _Endpos);
        _Distance = Mathf.Min(_Distance, 2660);
        LineRenderHelp lineRenderHelp = uf_preMarchPath.GetComponent<LineRenderHelp>();
        lineRenderHelp.setPathColorWithBelong(MarchPathBelongType.own);
        lineRenderHelp.updatePositions(positions.ToList<Vector3>(), 0.25f);
    }
    public void hidePreMarchPath()
    {
        uf_preMarchPath.gameObject.SetActive(false);
    }
    private void onClickToFindPos()
    {
    }
    /// <summary>
    /// 在场景顶部时候的操作
    /// </summary>
    public override void OnEnterStackTop()
    {
    }




    /// <summary>
    /// 判读本地是否有目标事件数据
    /// </summary>
    private void CheckEvent()
    {
        // Copies the keys into an array first, so the loop does not enumerate the Hashtable itself
        // while each controller CheckEvent call runs. Every key must be a string and every value
        // an EventModelSD, or the casts throw.
        Hashtable model = SingletonEx<RegionMapviewCtr>.instance.Model.marchevnets;
        if (model == null)
        {
            return;
        }
        int count = model.Count;
        string[] keys = new string[count];
        model.Keys.CopyTo(keys, 0);
        foreach (string key in keys)
        {
            SingletonEx<RegionMapviewCtr>.instance.CheckEvent((EventModelSD)model[key]);
        }
    }

    /// <summary>
    /// 添加到地图3D的层上面
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
    public void addToLayer(GameObject obj, EnumMapLayer layer)
    {
        // Layers not listed in the switch leave the object's parent unchanged.
        switch (layer)
        {
            case EnumMapLayer.groundLayer:
                obj.transform.SetParent(ui_groundLayer);
                break;
            case EnumMapLayer.infoLayer:
                obj.transform.SetParent(ui_tileInfoTagLayer);
                break;
            case EnumMapLayer.marchPathLayer:
                obj.transform.SetParent(ui_marchPathLayer);
                break;
            case EnumMapLayer.marchFlagLayer:
                obj.transform.SetParent(ui_marchFlagLayer);
                break;
            case EnumMapLayer.marchEventHandleLayer:
                obj.transform.SetParent(ui_marchEventHandleLayer);
                break;
            case EnumMapLayer.marchCountDownLayer:
                obj.transform.SetParent(ui_marchCountDownLayer);
                break;
            case EnumMapLayer.marchEventNumLayer:
                obj.transform.SetParent(ui_marchEventNumLayer);
                break;
            case EnumMapLayer.mapMenuLayer:
                obj.transform.SetParent(ui_mapMenulayer);
                break;
        }

        // On UI3D layers the object moves to the Const.UIMap render layer and is scaled by 0.01,
        // so a 200-unit-wide element spans 2 world units; other layers reset the scale to one.
        if (isUI3DLayer(layer))//3d
        {
            obj.setLayer(Const.UIMap);
            obj.transform.localScale = Vector3.one * 0.01f;
        }
        else
        {
            obj.transform.localScale = Vector3.one;
        }
    }

    public bool isUI3DLayer(EnumMapLayer layer)
    {
        return ui3DLayers.Contains(layer);
    }

    /// <summary>
    ///  添加到地图3D的层上面
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="mapCoord"></param>
    /// <param name="height"></param>
    /// <param name="layer"></param>
    public void addTo3DLayer(GameObject obj, UnityEngine.Vector2 mapCoord, float height = 0, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        // Parents first and then sets the world position, so the final position is the given one
        // whatever the parent's transform is: mapCoord (12,30) with height 2 gives (12,2,30).
        addTo3DLayer(obj, layer);
        obj.transform.position = new Vector3(mapCoord.x, height, mapCoord.y);
    }

    /// <summary>
    /// 添加到地图3D的层上面
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
    public void addTo3DLayer(GameObject obj, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        // The sky case does nothing, so the object keeps its current parent.
        switch (layer)
        {
            case EnumMap3DLayer.ground:
                obj.transform.SetParent(uf_groundLayer);
                break;
            case EnumMap3DLayer.sky:
                break;
        }
    }
    /// <summary>
    /// Unsubscribes the return-to-city handler from camera movement and clears the controller's
    /// firsttileds.
    /// </summary>
    protected override void OnExitStackTop()
    {
        base.OnExitStackTop();
        mapScroll.OnCameraMove -= this.UpdateReturnToCityButton;
        SingletonEx<RegionMapviewCtr>.instance.Model.firsttileds = null;
    }

    /// <summary>
    /// Moves the map to the coordinate first, then asks the controller for area map data at the
    /// same x and y, passing false.
    /// </summary>
    private void Removeto(int x, int y)
    {
        RegionMapManager.instance.toPositionToCoordinate(new Vector2(x, y));
        SingletonEx<RegionMapviewCtr>.instance.cs_getAreaMap(x, y, false);
    }
    public void UpdateReturnToCityButton(Vector2 curpos)
    {
    }
    /// <summary>
    /// Always returns (10,10).
    /// </summary>
    public Vector2 mainCityPos
    {
        get
        {
            return new Vector2(10, 10);
        }
    }

    public void updateCurrentCenterCoord(Vector2 centerCoord)
    {
    }


    /// <summary>
    /// Destroys the main interface sub-view if one was created, then drops the references to it,
    /// the tile menu and the current tile.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (mainUI != null)
        {
            mainUI.destroy();
        }
        mainUI = null;
        tileMenu = null;
        curTile = null;
    }
}
