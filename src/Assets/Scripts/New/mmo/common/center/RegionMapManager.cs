/*
 * Runs a scrolling tile view of a region map through a lazily created singleton. init builds two
 * interleaved linked grids of MapNode objects, one holding coordinates whose x+y is even and one
 * holding odd sums. It gives each node a MapTile, shifts the nodes to the window around the start
 * coordinate and jumps the camera there. When the camera moves, onScrolling floors the
 * camera-derived view position to a coordinate, and UpdateExByScroll moves whole edge columns or
 * rows of nodes to the opposite edge instead of creating tiles, then re-sorts them for sibling
 * order. Navigation methods choose an instant jump or a tweened move depending on whether the
 * target lies within 5 coordinates of the current center; static stacks pool tile tags, march
 * event tiles and mark components.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using DG.Tweening;
using Message;
using Event = Message.Event;

public class RegionMapManager {
    public Transform uf_mapCameraPos { get { return SingletonEx<RegionMapviewCtr>.instance.view.uf_mapCameraPos; } }
    /// <summary>
    /// Reads the camera's local position, or zero before a camera is set; writing passes the value
    /// unchanged (factor 1) to the view controller's update3DCameraPosition and does nothing while
    /// no camera is assigned.
    /// </summary>
    public Vector3 CameraCenterPosition {
        get {
            if(mapCamera != null) {
                return mapCamera.transform.localPosition;
            }
            return Vector3.zero;
        }
        set {
            if(mapCamera != null) {
                var Multiple = 1f;
                var Y = value * Multiple;
                SingletonEx<RegionMapviewCtr>.instance.update3DCameraPosition(Y);
            }
        }
    }
    public Animator mapuianimator;
    /// <summary>
    /// infoTilePrefab, mapTilePrefab, smallMapPrefa and mapMarkPrefab are copied from the view's
    /// template objects by init and must be set before the pools or the grid setup instantiate
    /// anything.
    /// </summary>
    public GameObject infoTilePrefab;
    public GameObject mapTilePrefab;
    public GameObject mapMaskPrefab;
    public GameObject smallMapPrefa;
    public GameObject marchpathPrefab;
    public GameObject mapMarkPrefab;

    public Transform smallMap;
    public Vector2 smallMapSize;
    /// <summary>
    /// Recomputed from the camera's world position on every read; without a camera the last
    /// computed value, initially zero, is returned.
    /// </summary>
    private Vector2 _curCenterPos = new Vector3(0, 0, 0);
    public Vector2 CurrCenterPos {
        get {
            if(mapCamera != null) {
                _curCenterPos = cameraPosToViewPos(mapCamera.transform.position);
            }
            return _curCenterPos;
        }
    }
    /// <summary>
    /// Set by the MapLayer setter as coordinate count times tile size, and used as the full-map
    /// size by the minimap conversions.
    /// </summary>
    public Vector2 mapContentSize;
    public Vector3 offsetVec;
    public UnityAction endPositionCall;

    /// <summary>
    /// Fixed offset between a view position and the camera position that looks at it:
    /// viewPosToCameraPos subtracts it and cameraPosToViewPos adds it back, so view (10,20) becomes
    /// camera x 14.5, z 15.5 and converts back to (10,20).
    /// </summary>
    Vector3 CameraOffsetVec3 = new Vector3(-4.5f, 0, 4.5f);

    /// <summary>
    /// Grid coordinate the node window is laid out around; it holds (-10,-10) until init assigns
    /// the real center, and onScrolling measures scroll steps against it.
    /// </summary>
    public Vector2 currentCenterCoord = new Vector2(-10f, -10f);
    public Vector2 CurrentCenterCoord {
        get {
            return currentCenterCoord;
        }
        // Assigning through the property also pushes the new center to the view controller and
        // then refreshes the main interface location via CenterCoordChangeHandle.
        set {
            currentCenterCoord = value;
            SingletonEx<RegionMapviewCtr>.instance.updateCurrentCenterCoord(currentCenterCoord);
            CenterCoordChangeHandle();
        }
    }

    public float CurScale {
        get {
            return 1f;
        }
    }

    public Vector2 scrollSize;
    public Transform srollView;
    public Camera mapCamera;
    public Transform mapCameraTrans;

    public MarchPathItem curFollowMarchPathItem;

    /// <summary>
    /// Created on first access to instance; resetData empties its collections but keeps this
    /// object.
    /// </summary>
    protected static RegionMapManager mapManager = null;
    public static RegionMapManager instance {
        get {
            if(mapManager == null) {
                mapManager = new RegionMapManager();
            }
            return mapManager;
        }
    }

    /// <summary>
    /// World-space height of the camera, recorded when the public init receives a camera.
    /// </summary>
    public float CurMapCameraH;

    #region Parameter
    /// <summary>
    /// Last reported declare-war flag per union id, so refreshViewByDeclareWarEnd can refresh only
    /// on a first report or a change.
    /// </summary>
    public Dictionary<long, bool> declareUnionIds = new Dictionary<long, bool>();
    /// <summary>
    /// Nodes for the model's fixed view points; they are built once during grid setup, are not
    /// linked into either grid and are not searched by getTileByCoord.
    /// </summary>
    public List<MapNode> viewNodeList = new List<MapNode>();
    /// <summary>
    /// Every node of both grids, 2 * linkWidth * linkHeight in total; UpdateExByScroll re-sorts it
    /// after each scroll and uses the order as tile sibling index.
    /// </summary>
    public List<MapNode> mapNodeList = new List<MapNode>();



    #region MapNode 对象池
    /// <summary>
    /// These stacks are static, so every RegionMapManager shares them. Pop methods create a new
    /// component when a stack is empty; push methods reset the item and destroy its GameObject once
    /// the stack is full.
    /// </summary>
    protected static Stack<MapTileInfoTag> tileInfoTags = new Stack<MapTileInfoTag>();
    protected static Stack<MapTileEvtComp> tileEvtComps = new Stack<MapTileEvtComp>();
    public ObjPool tileGameobjPool = new ObjPool();
    protected static Stack<MapandUnionMarkCom> mapandUnionMarkComs = new Stack<MapandUnionMarkCom>();
    

    public MapTileEvtComp popTileEvtComp() {
        MapTileEvtComp t = null;
        if(tileEvtComps.Count <= 0) {
            t = createTileMarchEvent();
        } else {
            t = tileEvtComps.Pop();
        }
        return t;
    }

    public void pushTileEvtComp(MapTileEvtComp item) {
        item.reset();
        // At most 50 march event tiles are kept; an item returned while 50 are stored is reset and
        // then destroyed immediately.
        if(tileEvtComps.Count >= 50) {
            GameObject.DestroyImmediate(item.gameObject);
            return ;
        }
        tileEvtComps.Push(item);
    }

    

    public MapTileInfoTag popTileInfoTag() {
        MapTileInfoTag t = null;
        if(tileInfoTags.Count <= 0) {
            t = createMapTileInfoTag();
        } else {
            t = tileInfoTags.Pop();
        }

        return t;
    }

    public void pushTileInfoTag(MapTileInfoTag item) {
        item.reset();
        if(tileInfoTags.Count >= 50) {
            GameObject.DestroyImmediate(item.gameObject);
            return;
        }

        tileInfoTags.Push(item);
    }

    public MapandUnionMarkCom popMapandUnionMarkCom() {
        MapandUnionMarkCom t = null;
        if(mapandUnionMarkComs.Count <= 0) {
            t = createMapandUnionMarkCom();
        } else {
            t = mapandUnionMarkComs.Pop();
        }
        return t;
    }
    public void pushMapandUnionMarkCom(MapandUnionMarkCom item) {
        item.reset();
        // Mark components use a smaller cap of 20 pooled items.
        if(mapandUnionMarkComs.Count >= 20) {
            GameObject.DestroyImmediate(item.gameObject);
            return;
        }
        mapandUnionMarkComs.Push(item);
    }

    MapTileInfoTag createMapTileInfoTag() {
        // Info tags are instantiated from infoTilePrefab with no parent set here, so the caller
        // must place the GameObject.
        GameObject tileGo = GameObject.Instantiate(infoTilePrefab);
        MapTileInfoTag tile = new MapTileInfoTag();
        tile.DoStart(tileGo);
        return tile;
    }

    public MapTileEvtComp createTileMarchEvent() {
        // March event tiles are cloned from the view's template tile and parented under the view's
        // march info container when created.
        GameObject tileGo = GameObject.Instantiate(SingletonEx<RegionMapviewCtr>.instance.view.ui_marchEvtTile.gameObject);
        tileGo.transform.SetParent(SingletonEx<RegionMapviewCtr>.instance.view.ui_MarchInfo);
        MapTileEvtComp tile = new MapTileEvtComp();
        tile.DoStart(tileGo);
        return tile;
    }
    MapandUnionMarkCom createMapandUnionMarkCom() {
        // Depends on mapMarkPrefab, which init assigns, so popping a mark before init has no
        // prefab to clone.
        GameObject go = GameObject.Instantiate(mapMarkPrefab);
        MapandUnionMarkCom com = new MapandUnionMarkCom();
        com.DoStart(go);
        return com;
    }
    #endregion

    #region //  MapLayer 对象
    public List<Transform> mapLayers = new List<Transform>();
    public Transform groundLayer;
    public Transform infoLayer;
    protected Transform mapLayer;
    public MapConfigData mapConfig;
    public Transform MapLayer {
        get {
            return mapLayer;
        }
        // Requires mapConfig to be assigned first, since the content size is coordinate count
        // times tile size: 100 by 100 coordinates of 256 by 128 give 25600 by 12800, and the layer
        // RectTransform gets that plus 1000 on each axis.
        set {
            mapLayer = value;
            srollView = mapLayer;
            scrollSize = srollView.GetComponent<RectTransform>().sizeDelta;
            var curr = value;
            mapContentSize = new Vector2(mapConfig.MapCoordSize.x * mapConfig.MapTileSize.x * 1f, mapConfig.MapCoordSize.y * mapConfig.MapTileSize.y * 1f);
            mapLayer.GetComponent<RectTransform>().sizeDelta = mapContentSize + new Vector2(1000f,1000f);
            mapLayer.localPosition = new Vector2(0, 0);
            // Rebuilds the layer list from direct children whose names contain "Layer", zeroing
            // each one's position; only the exact names groundLayer and infoLayer are also stored
            // in their own fields.
            mapLayers.Clear();
            for(var i = 0; i < curr.childCount; i++) {
                var child = curr.GetChild(i);
                if(child.name.Contains("Layer")) {
                    child.transform.localPosition = Vector2.zero;
                    mapLayers.Add(child);
                    switch(child.name) {
                        case "groundLayer":
                            groundLayer = child;
                            break;
                        case "infoLayer":
                            infoLayer = child;
                            break;
                    }

                }
            }
        }
    }
    #endregion

    #region //地图单元网格布局
    /// <summary>
    /// Terrain array from the config; getStarId indexes it, and initTerrainsInCoordRect returns
    /// early when it is null.
    /// </summary>
    protected int[] mapTerrainData;
    public int[] MapTerrainData {
        get {
            return mapTerrainData;
        }
        set {
            mapTerrainData = value;
        }
    }
    public Vector2 mapCoordSize;
    public Vector2 mapTileSize;
    public Vector2 tileUnitSize;
    public Vector2 MapTileSize {
        get {
            return mapTileSize;
        }
        set {
            // A zero width or height is not stored: the size falls back to 256 by 128 and an error
            // is logged.
            if(value.x == 0 || value.y == 0) {
                mapTileSize = new Vector2(256f, 128f);
                Debug.LogError("fetal error: the x,y can not zero");
            } else {
                mapTileSize = value;
            }
        }
    }
    /// <summary>
    /// Each of the even and odd grids has linkWidth columns and linkHeight rows of nodes.
    /// </summary>
    public int linkWidth;
    public int linkHeight;

    public List<int> UnuseableList;//不可用的tile


    #region 地图单元节点矩阵排序
    /// <summary>
    /// Head is the top-left node and tail the bottom-right node of the even grid; UpdateExByScroll
    /// moves both as it recycles rows and columns.
    /// </summary>
    public MapNode evenHead = null;
    public MapNode evenTail = null;
    public MapNode EvenHead {
        get {
            return evenHead;
        }
        set {
            // Null assignments are ignored, so a head or tail can only be replaced by another
            // node; the same holds for the odd grid's head and tail.
            if(value != null) {
                evenHead = value;
            }
        }
    }
    public MapNode EvenTail {
        get {
            return evenTail;
        }
        set {
            if(value != null) {
                evenTail = value;
            }
        }
    }
    public MapNode oddHead = null;
    public MapNode OddHead {
        get {
            return oddHead;
        }
        set {
            if(value != null) {
                oddHead = value;
            }
        }
    }
    public MapNode oddTail = null;
    public MapNode OddTail {
        get {
            return oddTail;
        }
        set {
            if(value != null) {
                oddTail = value;
            }
        }
    }
    #endregion
    #endregion
    #endregion

    #region 初始化
    /// <summary>
    /// Builds the map config only when the view, its root and its scroll object exist, and records
    /// the camera and its height before handing the config, possibly null, to the private init.
    /// </summary>
    public void init(int starId, int x, int y, Camera _currentCam) {
        // 往切片地图格子填入数据 显示
        var screenSize = new Vector2(Screen.width, Screen.height);
        var maxRow = 10;    //  纵列 线格数 = maxRow*tileHeigh +1
        var maxColum = 9;   //  横排 线格数 = maxColum*tileWidth +1
        var mapVisibleSize = new Vector4(10, 10, 10, 10);
        MapConfigData mapCf = null;

        var mapView = SingletonEx<RegionMapviewCtr>.instance.view;
        if(mapView != null && mapView.RootObject != null && mapView.mapScroll != null) {
            mapCf = new MapConfigData();
            mapCf.init(new Vector2(x, y), maxRow, maxColum, mapVisibleSize, mapView.mapScroll.transform, _currentCam, starId);
            this.mapCamera = _currentCam;
            CurMapCameraH = this.mapCamera.transform.position.y;
            this.mapCameraTrans = mapCamera.GetComponent<Transform>();
        }
        init(mapCf, x, y);
    }

    void init(MapConfigData mapConfig, int x, int y) {


        #region Temp 默认UI 面板 预设
        var mapView = SingletonEx<RegionMapviewCtr>.instance.view;
        // Without a view root, init logs an error and returns before any prefab, config or grid is
        // set up.
        if(mapView != null && mapView.RootObject != null) {
            this.infoTilePrefab = mapView.ui_infoTile.gameObject;
            this.mapTilePrefab = mapView.ui_MapTile.gameObject;
            this.smallMapPrefa = mapView.ui_SmallMap.gameObject;
            this.mapMarkPrefab = mapView.ui_mapMark.gameObject;
        } else {
            Debug.LogError("error:mapView is null");
            return;
        }
        
        #endregion
        // mapConfig must be stored before MapLayer is set, because the MapLayer setter reads its
        // coordinate and tile sizes.
        this.mapConfig = mapConfig;
        MapLayer = mapConfig.MapLayer;
        MapTerrainData = mapConfig.MapTerrainData;
        mapCoordSize = mapConfig.MapCoordSize;
        MapTileSize = mapConfig.mapTileSize;
        // Half a tile on each axis, e.g. 128 by 64 for a 256 by 128 tile; offsetVec shifts by that
        // half width along x.
        tileUnitSize = new Vector2(MapTileSize.x * 0.5f, MapTileSize.y * 0.5f);
        offsetVec = new Vector3(tileUnitSize.x, 0, 0);
        linkWidth = mapConfig.linkWidth;
        linkHeight = mapConfig.linkHeight;
        UnuseableList = mapConfig.unusableTileIds;
        // The grids are built with local coordinates, then shifted by an origin derived from the
        // center. The camera jumps to the center, and data for it is requested last; since
        // CurrentCenterCoord already equals the center, the jump usually finds no grid step to
        // take.
        setupTileOrthogonalListWithSize(mapConfig.linkWidth, mapConfig.linkHeight);
        var center = new Vector2(x, y);
        CurrentCenterCoord = center;
        var rect = scrollViewCoordRectWithCenterCoordinate(center);
        initTerrainsInCoordRect(rect);
        toPositionToCoordinateForce(center);
        SingletonEx<RegionMapviewCtr>.instance.RequestMapData(CurrentCenterCoord, 20);
    }
    /// <summary>
    /// 构建格子节点链表 生成完整的网格
    /// </summary>
    void setupTileOrthogonalListWithSize(int width, int height) {
        linkWidth = width;
        linkHeight = height;
        MapNode rowLast = null;
        MapNode nRow = null;
        MapNode colLast = null;
        // Even grid: node (i, j) gets coordinate (i - j, i + j), so a step right adds (1,1), a
        // step down adds (-1,1), and every x+y is even; for 2 by 2 this gives (0,0), (1,1),
        // (-1,1), (0,2).
        for(var j = 0; j < linkHeight; j++) {
            for(var i = 0; i < linkWidth; i++) {
                // nRow walks from the head right i times and down j-1 times to reach the node in
                // the row above; in row 0 the walk runs off the unfinished row and yields null, so
                // top-row nodes get no up link.
                nRow = EvenHead;
                for(var n = 0; n < i; n++) {
                    nRow = nRow.right;
                }
                for(var n = 0; n < j - 1; n++) {
                    nRow = nRow.down;
                }
                rowLast = CreateMapNode(i - j, i + j);
                mapNodeList.Add(rowLast);
                if(i == 0 && j == 0) {
                    EvenHead = rowLast;
                }
                rowLast.up = nRow;
                if(rowLast != null && nRow != null) {
                    nRow.down = rowLast;
                }

                rowLast.left = colLast;
                if(colLast != null) {
                    colLast.right = rowLast;
                }
                // colLast is cleared at the end of each row so the first node of the next row gets
                // no left link.
                if(i == linkWidth - 1) {
                    colLast = null;
                } else {
                    colLast = rowLast;
                }
            }
        }
        // After both loops rowLast is the bottom-right node, which becomes the tail.
        EvenTail = rowLast;
        rowLast = null;
        for(var j = 0; j < linkHeight; j++) {
            for(var i = 0; i < linkWidth; i++) {
                nRow = oddHead;
                for(var n = 0; n < i; n++) {
                    nRow = nRow.right;
                }
                for(var n = 0; n < j - 1; n++) {
                    nRow = nRow.down;
                }

                // The odd grid is the even layout shifted by one in x, (i - j + 1, i + j), so
                // every x+y is odd and no coordinate occurs in both grids.
                rowLast = CreateMapNode(i - j + 1, i + j);
                mapNodeList.Add(rowLast);
                if(i == 0 && j == 0) {
                    OddHead = rowLast;
                }
                rowLast.up = nRow;
                if(nRow != null) {
                    nRow.down = rowLast;
                }
                rowLast.left = colLast;
                if(colLast != null) {
                    colLast.right = rowLast;
                }
                if(i == linkWidth - 1) {
                    colLast = null;
                } else {
                    colLast = rowLast;
                }
            }
        }
        OddTail = rowLast;

        
        // Tiles are created only after both grids are linked, in the sorted order.
        OrderCreateMapNode();

        // View point nodes get their own tiles, flagged with _isFixedView and placed once at the
        // view point's position; scrolling never touches them since they sit outside the grids.
        if(SingletonEx<RegionMapviewCtr>.instance.Model.viewPoint != null) {
            foreach(var sd in SingletonEx<RegionMapviewCtr>.instance.Model.viewPoint) {
                var node = CreateMapNode();
                node.Coord = new Vector2(sd.position.x, sd.position.y);
                GameObject viewTileGo = GameObject.Instantiate(mapTilePrefab);
                var viewTile = viewTileGo.getOrAddComponent<MapTile>();
                viewTile._prefab = Resources.Load<GameObject>(SceneConfigEx.scenePrefabs[6]);
                viewTile.DoStart(viewTileGo);
                node.tile = viewTile;
                node.tile.node = node;
                node.tile._isFixedView = true;
                node.tile.updateCoordForView(node.Coord);
                viewNodeList.Add(node);
            }

        }
    }

    MapNode CreateMapNode(int x, int y) {
        MapNode node = new MapNode();
        node.Coord = new Vector2(x, y);
        return node;
    }

    /// <summary>
    /// 对格子进行排序优化
    /// </summary>
    void OrderCreateMapNode() {
        //重新排序
        mapNodeList = mapNodeList.OrderBy(item => item.Coord.x).ThenByDescending(item => item.Coord.y).ToList<MapNode>();
        // Sorting by x ascending, then y descending, gives the same order UpdateExByScroll later
        // turns into sibling indices; each node then gets a new instance of mapTilePrefab.
        GameObject firstGo = RegionMapManager.instance.mapTilePrefab;

        foreach(MapNode node in mapNodeList) {

            GameObject tileNodeGo = GameObject.Instantiate(firstGo);
            var tile = tileNodeGo.getOrAddComponent<MapTile>(); ;
            tile._prefab = Resources.Load<GameObject>(SceneConfigEx.scenePrefabs[6]);
            tile.DoStart(tileNodeGo);
            node.tile = tile;
            node.tile.node = node;
        }
    }

    static MapNode CreateMapNode() {
        MapNode node = new MapNode();
        return node;
    }

    /// <summary>
    /// Only rect.x and rect.y are read, as an origin added to every node's local coordinate; the
    /// grid size comes from linkWidth and linkHeight. Nothing is shifted when terrain data is null.
    /// </summary>
    void initTerrainsInCoordRect(Rect rect) {
        #region "初始化偶数矩阵行列的每个格子坐标"
        var x = rect.x;
        var y = rect.y;
        var width = linkWidth;
        var height = linkHeight;
        var mapTerrainDatas = RegionMapManager.instance.MapTerrainData;
        if(mapTerrainDatas == null) {
            return;
        }
        #region evenHead
        var nodeRow = evenHead;
        // Walks column by column: right along the head row, then down each column, adding the
        // origin to each coordinate.
        for(int w = 0; w < width; w++) {
            var temp = nodeRow;
            for(int h = 0; h < height; h++) {
                var coord = temp.Coord;
                var newCoord = new Vector2(x + coord.x, y + coord.y);
                temp.Coord = newCoord;

                temp = temp.down;
            }
            nodeRow = nodeRow.right;
        }

        #endregion

        #region oddHead
        nodeRow = oddHead;
        for(int w = 0; w < width; w++) {
            var temp = nodeRow;
            for(int h = 0; h < height; h++) {
                var coord = temp.Coord;
                var newCoord = new Vector2(x + coord.x, y + coord.y);
                temp.Coord = new Vector2(x + coord.x, y + coord.y);

                temp = temp.down;
            }
            nodeRow = nodeRow.right;
        }
        #endregion

        #region  初始化tile

        // The grid whose head has the smaller y is updated first, and its rows alternate with the
        // other grid's rows; with equal head y, which holds right after setup, the odd grid goes
        // first.
        var evenx = evenHead.Coord.x;
        var eveny = evenHead.Coord.y;
        var oddx = oddHead.Coord.x;
        var oddy = oddHead.Coord.y;
        MapNode firstHead;  //头坐标小的那个作为首个处理 
        MapNode lastHead;
        if(eveny < oddy) {
            firstHead = evenHead;
            lastHead = oddHead;
        } else {
            firstHead = oddHead;
            lastHead = evenHead;
        }

        for(var i = 0; i < height; i++) {
            //偶数行
            var temp = firstHead;
            for(int j = 0; j < width; j++) {
                var coord = temp.Coord;

                temp.tile.UpdateEx(coord);
                temp = temp.right;

            }
            firstHead = firstHead.down;

            //奇数行
            temp = lastHead;
            for(int j = 0; j < width; j++) {
                var coord = temp.Coord;

                temp.tile.UpdateEx(coord);
                temp = temp.right;

            }
            lastHead = lastHead.down;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Rotates the coordinate delta onto the grid axes: offsetX = dx + dy counts steps along the
    /// right direction (1,1), and offsetY = dy - dx counts steps along the down direction (-1,1). A
    /// delta of (2,1) gives offsetX 3 and offsetY -1; each step recycles one edge column or row of
    /// one grid.
    /// </summary>
    private void UpdateExByScroll(Vector2 offset) {
        var offsetX = (int)(offset.x + offset.y);
        var offsetY = (int)(offset.y - offset.x);
        if(offsetX >= Int32.MaxValue || offsetX <= Int32.MinValue) {
            Debug.LogError("offsetX:" + offsetX);
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>("fetal error must offsetX:.", (offsetX).ToString(), PopupType.DoubleBtn);
        }
        if(offsetY >= Int32.MaxValue || offsetY <= Int32.MinValue) {
            Debug.LogError("offsetY:" + offsetY);
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>("fetal error must offsetY:.", (offsetY).ToString(), PopupType.DoubleBtn);
        }
        var uAbsX = Mathf.Abs(offsetX);
        var uAbsY = Mathf.Abs(offsetY);
        var height = linkHeight;
        var width = linkWidth;
        // When a move needs 30 or more steps, per-node tile refreshes inside the loops are
        // skipped; every tile is refreshed once after the loops anyway.
        var limitMax = 30;

        // Each rightward step wraps the grid whose head has the smaller x+y. Since the two heads'
        // sums differ by one, successive steps alternate between the even and odd grids.
        for(var i = 0; i < uAbsX; i++) {
            //列数据变化
            if(offsetX > 0) {
                //偶数坐标和奇数坐标在屏幕中的位置 偶数行总是比奇数行 x值+span y 相同的
                var EvenHeadCoord = evenHead.Coord;
                var OddHeadCoord = oddHead.Coord;

                MapNode headCoord = null;
                MapNode lastCoord = null;
                MapNode nextHeadCoord = null;//更新后的
                if(EvenHeadCoord.x + EvenHeadCoord.y < OddHeadCoord.x + OddHeadCoord.y) {

                    headCoord = evenHead;
                    lastCoord = evenTail;
                    if(EvenHead != null) {
                        nextHeadCoord = evenHead.right;
                    }

                } else {
                    headCoord = oddHead;
                    lastCoord = oddTail;
                    if(OddHead != null) {
                        nextHeadCoord = oddHead.right;
                    }
                }
                var temp = headCoord;
                var last = lastCoord;//最末尾的坐标

                // last starts at the tail and climbs height-1 rows to the top of the rightmost
                // column, so each recycled head-column node pairs with the node that will sit to
                // its left.
                for(int w = 0; w < height - 1; w++) {
                    last = last.up;
                }

                for(int h = 0; h < height; h++) {
                    var coord = last.Coord;
                    // A recycled node takes its new left neighbour's coordinate plus (1,1): next
                    // to (6,8) it becomes (7,9).
                    var ncoord = new Vector2(coord.x + 1, coord.y + 1);
                    temp.Coord = ncoord;

                    // The old right neighbour's left link is cleared before temp.right is nulled,
                    // which would otherwise lose that neighbour; that column becomes the new left
                    // edge.
                    temp.right.left = null;
                    last.right = temp;
                    temp.left = last;
                    temp.right = null;
                    if(uAbsX < limitMax) {
                        temp.updateTileCoord();
                    }
                    temp = temp.down;
                    if(last != null) {
                        last = last.down;//已经是尾巴了
                    }
                }
                // The head moves to the old head's right neighbour, and the tail to the recycled
                // bottom node now right of the old tail.
                if(EvenHeadCoord.x + EvenHeadCoord.y < OddHeadCoord.x + OddHeadCoord.y) {
                    EvenHead = nextHeadCoord;
                    if(EvenTail != null) {
                        EvenTail = evenTail.right;
                    }
                } else {
                    OddHead = nextHeadCoord;
                    if(OddTail != null) {

                        OddTail = oddTail.right;
                    }
                }
            } else if(offsetX < 0) {
                //偶数坐标和奇数坐标在屏幕中的位置 偶数行总是比奇数行 x值+1 y 相同的
                var EvenHeadCoord = evenHead.Coord;
                var OddHeadCoord = oddHead.Coord;

                MapNode headCoord = null;
                MapNode lastCoord = null;
                MapNode nextLastCoord = null;//更新后的

                if(EvenHeadCoord.x + EvenHeadCoord.y > OddHeadCoord.x + OddHeadCoord.y) {

                    headCoord = evenHead;
                    lastCoord = evenTail;
                    if(evenTail != null) {
                        nextLastCoord = evenTail.left;
                    }
                } else {

                    headCoord = oddHead;
                    lastCoord = oddTail;
                    if(OddTail != null) {
                        nextLastCoord = oddTail.left;
                    }
                }
                var last = lastCoord;
                var temp = headCoord;

                for(int w = 0; w < height - 1; w++) {
                    if(last != null) {
                        last = last.up;
                    }
                }

                for(int h = 0; h < height; h++) {
                    var coord = temp.Coord;
                    var ncoord = new Vector2(coord.x - 1, coord.y - 1);
                    last.Coord = ncoord;

                    // last.left.right is cleared before last.left is nulled, so the column that
                    // stays becomes the new right edge.
                    last.left.right = null;
                    temp.left = last;
                    last.right = temp;
                    last.left = null;
                    if(uAbsX < limitMax) {
                        last.updateTileCoord();
                    }

                    last = last.down;

                    temp = temp.down;
                }
                // The head becomes the recycled top node left of the old head, and the tail
                // becomes the old tail's left neighbour captured before relinking.
                if(EvenHeadCoord.x + EvenHeadCoord.y > OddHeadCoord.x + OddHeadCoord.y) {
                    EvenHead = evenHead.left;
                    EvenTail = nextLastCoord;
                } else {
                    OddHead = oddHead.left;
                    OddTail = nextLastCoord;
                }
            }
        }
        // Each downward step wraps the grid whose head has the smaller y, the odd grid on a tie:
        // its top row moves below its bottom row, and each node takes the coordinate of the node
        // now above it plus (-1,1).
        for(var i = 0; i < uAbsY; i++) {
            {
                //行数据的变化
                if(offsetY > 0) {//向下滑动加载一行<-->行数加1
                    var EvenHeadCoord = evenHead.Coord;
                    var OddHeadCoord = oddHead.Coord;

                    MapNode headCoord = null;
                    MapNode lastCoord = null;
                    MapNode nextHeadCoord = null;//更新后的

                    if(EvenHeadCoord.y < OddHeadCoord.y) {

                        headCoord = evenHead;
                        lastCoord = evenTail;
                        nextHeadCoord = evenHead.down;
                    } else {
                        headCoord = oddHead;
                        lastCoord = oddTail;
                        nextHeadCoord = oddHead.down;
                    }
                    var temp = headCoord;
                    var last = lastCoord;

                    // last walks left from the tail to the bottom-left node so it lines up with
                    // the head row's first node.
                    for(int h = 0; h < width - 1; h++) {
                        last = last.left;
                    }

                    for(int w = 0; w < width; w++) {

                        var coord = last.Coord;
                        var ncoord = new Vector2(coord.x - 1, coord.y + 1);
                        temp.Coord = ncoord;

                        // temp.down.up is cleared before temp.down is nulled, which would
                        // otherwise lose the row below; that row becomes the new top row.
                        temp.down.up = null;
                        last.down = temp;
                        temp.up = last;
                        temp.down = null;

                        if(uAbsY < limitMax) {
                            temp.updateTileCoord();
                        }

                        temp = temp.right;
                        last = last.right;
                    }

                    // The head moves to the old second row and the tail to the recycled node now
                    // below the old tail.
                    if(EvenHeadCoord.y < OddHeadCoord.y) {

                        EvenHead = nextHeadCoord;
                        EvenTail = evenTail.down;
                    } else {
                        OddHead = nextHeadCoord;
                        OddTail = oddTail.down;
                    }
                } else if(offsetY < 0) {//向上滑动加载一列<-->列数减1
                    var EvenHeadCoord = evenHead.Coord;
                    var OddHeadCoord = oddHead.Coord;

                    MapNode headCoord = null;
                    MapNode lastCoord = null;
                    MapNode nextLastCoord = null;//更新后的

                    if(EvenHeadCoord.y > OddHeadCoord.y) {
                        headCoord = evenHead;
                        lastCoord = evenTail;
                        // The tail's up neighbour is captured before the loop, because the loop
                        // clears the up link of every bottom-row node, including the tail.
                        nextLastCoord = evenTail.up;

                    } else {
                        headCoord = oddHead;
                        lastCoord = oddTail;
                        nextLastCoord = oddTail.up;

                    }
                    var last = lastCoord;
                    var temp = headCoord;

                    for(int h = 0; h < width - 1; h++) {
                        last = last.left;
                    }

                    for(int w = 0; w < width; w++) {
                        var coord = temp.Coord;
                        var ncoord = new Vector2(coord.x + 1, coord.y - 1);
                        last.Coord = ncoord;

                        last.up.down = null;
                        temp.up = last;
                        last.down = temp;
                        last.up = null;
                        if(uAbsY < limitMax) {
                            last.updateTileCoord();
                        }
                        last = last.right;
                        temp = temp.right;
                    }
                    if(EvenHeadCoord.y > OddHeadCoord.y) {

                        EvenHead = evenHead.up;
                        EvenTail = nextLastCoord;
                    } else {
                        OddHead = oddHead.up;
                        OddTail = nextLastCoord;
                    }
                }
            }
        }

        var currNodeX = CurrCenterPos;
        // Re-sorting by x ascending, then y descending, and using each index as sibling index
        // keeps the tiles' hierarchy order matched to their new coordinates; every tile then
        // refreshes its coordinate.
        mapNodeList = mapNodeList.OrderBy(item => item.Coord.x).ThenByDescending(item => item.Coord.y).ToList<MapNode>();
        for(int i = 0; i < mapNodeList.Count; i++) {
            var item = mapNodeList[i];
            mapNodeList[i].tile.gameObject.transform.SetSiblingIndex(i);
            item.updateTileCoord();
        }

    }

    /// <summary>
    /// Empties the node lists and the info tag and march event pools and swaps in a new ObjPool; no
    /// GameObject is destroyed here.
    /// </summary>
    public void resetData() {
        mapLayers.Clear();
        viewNodeList.Clear();
        mapNodeList.Clear();
        tileInfoTags.Clear();
        tileEvtComps.Clear();
        tileGameobjPool = new ObjPool();
    }

    #endregion
    #region 滑动后根据行列高宽已经每个格子的宽进行偏移写入数据

    /// <summary>
    /// Returns the origin that puts the grid's middle node on the center: the node at column
    /// linkWidth/2, row linkHeight/2 has local coordinate (nw - nh, nw + nh), and adding (cx - nw +
    /// nh, cy - nh - nw) gives (cx, cy). For a 10 by 10 grid and center (50,50), the origin is
    /// (50,40).
    /// </summary>
    private Rect scrollViewCoordRectWithCenterCoordinate(Vector2 coordinate) {
        var nw = mapConfig.linkWidth / 2;
        var nh = mapConfig.linkHeight / 2;
        var px = (int) coordinate.x - nw + nh;
        var py = (int) coordinate.y - nh - nw;

        var rect = new Rect((float) px, (float) py, mapConfig.linkWidth, mapConfig.linkHeight);

        return rect;
    }

    private Vector2 contentOffsetFromCenterCoordinate(Vector2 coordinate) {

        // Offset that puts the coordinate in the middle of the scroll view: view position minus
        // half the view size, clamped to -1 on the left and to -(coordSize.y + 1) tile heights at
        // the bottom; past a far limit, a fixed far value minus the view size is used.
        var coordSize = mapConfig.MapCoordSize;
        var fromPos = coordToViewPos(coordinate);

        var posx = fromPos.x;
        var posy = fromPos.y;

        var nx = posx - scrollSize.x * 0.5f;
        var ny = posy - scrollSize.y * 0.5f;
        //滑动边界
        if(nx < -1) {
            nx = -1;
        } else if(nx + scrollSize.x > (coordSize.x - 1) * MapTileSize.x) {
            nx = (coordSize.x * 2 - 1) * MapTileSize.x - scrollSize.x;
        }
        var miny = -(coordSize.y + 1) * (1f) * MapTileSize.y;
        if(ny < miny) {
            ny = miny;
        } else if(ny + scrollSize.y > (coordSize.y - 1) * 0.5f * MapTileSize.y) {
            ny = coordSize.y * 2 * (1f) * MapTileSize.y - scrollSize.y;
        }
        var vec = new Vector2(nx, ny);
        return vec;
    }

    #endregion
    #region 地图屏幕TOUCH事件转换为地图上的坐标
    public void selectTileAtScreenPosition(Vector2 screenPos) {

        // 屏幕发送接触事件 转换为 livelayer层上的位置
        Vector2 localPos;
        // The screen point is converted with the config camera into the MapLayer rect's local
        // space, and is floored to a coordinate only when it lies inside the rect.
        bool isContained = RectTransformUtility.ScreenPointToLocalPointInRectangle(MapLayer.GetComponent<RectTransform>(), screenPos, mapConfig.camera, out localPos);

        if(isContained) {
            Vector2 coord = coordFromPostion(localPos);
        }
    }
    #endregion

    public Vector2 ConvertPositionFromView(Vector2 fromViewPosition, Vector2 fromViewSize) {

        //中心点偏移值换算为地图全图大小值的偏移
        var shrinkage_x = mapContentSize.x / fromViewSize.x;
        var shrinkage_y = mapContentSize.y / fromViewSize.y;
        var testpos = new Vector2(shrinkage_x * fromViewPosition.x, shrinkage_y * fromViewPosition.y);
        return testpos;
    }

    /// <summary>
    /// 得到小地图的偏移值
    /// </summary>
    /// <returns>The position to view.</returns>
    /// <param name="position">Position.</param>
    /// <param name="toViewSize">To view size.</param>
    public Vector2 ConvertPositionToView(Vector2 position, Vector2 toViewSize) {

        //计算理论上小地图和地图缩减后差值的的比率
        var shrinkag_x = toViewSize.x / mapContentSize.x;
        var shrinkag_y = toViewSize.y / mapContentSize.y;
        //小地图值的偏移
        return new Vector2(shrinkag_x * position.x, shrinkag_y * position.y);
    }

    //创建小地图----
    public void CreateSmallMap() {

        // The minimap size is fixed at 1000 by 1000, and the minimap is created under MapLayer's
        // parent, anchored at the origin.
        smallMapSize = new Vector2(1000f, 1000f);
        GameObject temp = this.smallMapPrefa;
        GameObject obj = CommonToolF.createGameObject(temp, MapLayer.parent, new Vector2(0f, 0f));
        obj.SetActive(true);
        smallMap = obj.transform;
        obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
    }

    //销毁小地图
    public void DestorySmallMap() {
        // Requires CreateSmallMap to have run, since smallMap and its SmallMap component are read
        // here.
        smallMap.GetComponent<SmallMap>().onDestory();
    }

    public void isHideRegionMap(bool isHide) {

        SingletonEx<RegionMapviewCtr>.instance.isHide(isHide);
    }

    /// <summary>
    /// 根据格子坐标得到地格类型
    /// </summary>
    /// <returns>地格类型.</returns>
    /// <param name="id">ID.</param>
    public EnumMapElementType GetMapElementTypeById(int id) {
        // Each element type owns a block of 10000 ids, e.g. 135000 is FenJiDi; 100000 itself,
        // anything below it and ids from 190000 on return invalid.
        EnumMapElementType typeTemp = EnumMapElementType.invalid;
        if(100000 < id && id < 110000) {
            typeTemp = EnumMapElementType.res;
        } else if(110000 <= id && id < 120000) {
            typeTemp = EnumMapElementType.ZhangAi;
        } else if(120000 <= id && id < 130000) {
            typeTemp = EnumMapElementType.ZhuJiDi;
        } else if(130000 <= id && id < 140000) {
            typeTemp = EnumMapElementType.FenJiDi;
        } else if(140000 <= id && id < 150000) {
            typeTemp = EnumMapElementType.BingZhan;
        } else if(150000 <= id && id < 160000) {
            typeTemp = EnumMapElementType.ShaoSuo;
        } else if(160000 <= id && id < 170000) {
            typeTemp = EnumMapElementType.BaoLei;
        } else if(170000 <= id && id < 180000) {
            typeTemp = EnumMapElementType.TaiKongYaoSai;
        } else if(180000 <= id && id < 190000) {
            typeTemp = EnumMapElementType.YueQianZhan;
        } else if(190000 <= id && id < 200000) {
        } else if(200000 <= id && id < 210000) {
        }
        return typeTemp;
    }

    public EnumCityTileType getCityTileType(int id) {
        var type = GetMapElementTypeById(id);
        var cityTile = EnumCityTileType.invalid;
        // Only the three base types are split into center and around; every other id, invalid ones
        // included, returns invalid.
        if(type == EnumMapElementType.ZhuJiDi ||
            type == EnumMapElementType.FenJiDi ||
            type == EnumMapElementType.TaiKongYaoSai) {

            switch(id) {
                case 120000://主城
                case 130000://分基地
                case 170000://太空要塞
                    cityTile = EnumCityTileType.center;
                    break;
                default:
                    // Apart from the three exact ids, every id from 170000 to 170099 also counts
                    // as center, since id / 100 is 1700 there: 170042 is center, while 130005 is
                    // around.
                    if(id / 100 == 1700) {//太空要塞
                        cityTile = EnumCityTileType.center;
                    } else {
                        cityTile = EnumCityTileType.around;
                    }
                    break;
            }

        }
        return cityTile;
    }

    #region 刷新动态tile ,刷新坐标偏移tile
    //刷新地格上的马车事件
    public void refreshTileDesFlag(MarchEvtModel evt) {
        // A march event marks two tiles, so both its start and end point are refreshed.
        refreshTileDesFlag(ToolsEx.pointToVec2(evt.evtSD.startPoint));
        refreshTileDesFlag(ToolsEx.pointToVec2(evt.evtSD.endPoint));
    }
    public void refreshTileDesFlag(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.updateDestinationFlagByMarchEvt();
        }
    }

    //刷新地格的动态事件
    public void refreshTileInfo(Point point) {
        refreshTileInfo(ToolsEx.pointToVec2(point));
    }

    //刷新地格的动态事件 耕地 矿点 新人保护罩 等
    public void refreshTileInfo(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.refresh();
        }
    }
    #endregion

    public void refreshView() {
        // Data around the current center is re-requested only while the view is loaded, with the
        // same 20 that init passes.
        if(SingletonEx<RegionMapviewCtr>.instance.isLoadView) {
            SingletonEx<RegionMapviewCtr>.instance.RequestMapData(CurrentCenterCoord, 20);
        }
    }

    public void refreshViewByDeclareWarEnd(long unionId, DeclareWar war) {
        if(SingletonEx<RegionMapviewCtr>.instance.isLoadView) {
            // A refresh happens on the first report for a union and whenever its flag differs from
            // the stored one; repeated identical reports change nothing.
            if(!declareUnionIds.ContainsKey(unionId)) {
                declareUnionIds[unionId] = war.isDeclareWar;
                refreshView();
                Debug.LogError("refreshViewByDeclareWarEnd:" + war.isDeclareWar);
            } else if(war.isDeclareWar != declareUnionIds[unionId]) {
                declareUnionIds[unionId] = war.isDeclareWar;
                refreshView();
                Debug.LogError("refreshViewByDeclareWarEnd:" + war.isDeclareWar);
            }
        }
    }

    public MapTile getTileByCoord(Vector2 coord) {
        // Linear scan over both grids; coordinates outside the current window return null, and
        // fixed view point tiles are never found here.
        foreach(var item in mapNodeList) {
            if(ToolsEx.isEqualCoord(coord, item.Coord)) {
                return item.tile;
            }
        }
        return null;
    }

    public void refreshTileEvtByCoord(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.refreshTileEvt();
        }
    }

    public void refreshMapRandomEvtByCoord(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.updateRandomEvt();
        }
    }

    public void refreshMapTradeEvtByCoord(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.updateTradeEvt();
        }
    }

    public void refreshMapMarkByCoord(Vector2 coord) {
        var tile = getTileByCoord(coord);
        if(tile != null) {
            tile.updateMapandUnionMark();
        }
    }

    public void refreshAroundCoordAndSelf(Vector2 centerCoord) {

        // The coordinate list comes from the view controller, and each entry is refreshed through
        // refreshTileInfo, so coordinates outside the window are skipped.
        var list = SingletonEx<RegionMapviewCtr>.instance.getAroundCoordAndSelf(centerCoord);
        foreach(var item in list) {
            refreshTileInfo(item);
        }

    }

    /// <summary>
    /// 得到星区的索引
    /// </summary>
    /// <returns>The star identifier.</returns>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public int getStarId(int x, int y) {
        // Flattens the coordinate as x * columns + y and reads slot 2s+1 of the terrain array: on
        // a 1000-wide map, (3,7) gives s 3007 and index 6015. Coordinates or indices out of range
        // return 14.
        var s = (int) (x * mapCoordSize.x) + y;
        var mapDatalength = mapConfig.mapTerrainDataLength;
        var slice = s * 2 + 1;  //对于区域设置的对于坐标索引是按照参考横纵格子值的横list[10000][10000]存储；
        var starx = 14;

        if(slice < mapDatalength && slice > -1
            && x > -1 && y > -1
            && x < mapCoordSize.x && y < mapCoordSize.x) {
            starx = MapTerrainData[slice];//index和coord的索引关系   
        }
        return starx;
    }

    public int getStarIdByCoord(Vector2 coord) {
        // The casts truncate toward zero, unlike coordFromPostion, which floors: -0.5 becomes 0
        // here but -1 there.
        int tileX = (int) coord.x;
        int tileY = (int) coord.y;
        return getStarId(tileX, tileY);
    }

    #region  坐标系统转换逻辑
    /// <summary>
    /// 地图球体中心的格子的坐标
    /// </summary>
    private Vector2 getCurrentCenterCoordinate() {
        // The center coordinate is the floor of the view position under the camera.
        var temp = coordFromPostion(CurrCenterPos);
        return temp;
    }

    /// <summary>
    /// 位置坐标转换为格子坐标 取整得到当前5->6的格子坐标 其他位置往下取整
    /// </summary>
    /// <param name="position">位置坐标</param>
    public Vector2 coordFromPostion(Vector2 position) {
        //向下取整
        var newVec = new Vector2(Mathf.FloorToInt(position.x),
            Mathf.FloorToInt(position.y));
        // Floors each axis, so (3.7, -0.2) becomes (3, -1); every position inside a unit square
        // maps to its lower-left corner.
        return newVec;
    }


    public Vector3 viewPosToCameraPos(Vector2 pos) {
        // Keeps the camera's current height and maps view y to world z before removing the camera
        // offset.
        var newCoord = new Vector3(pos.x, mapCamera.transform.position.y, pos.y);
        var res = newCoord - CameraOffsetVec3;
        return res;
    }

    public Vector2 cameraPosToViewPos(Vector3 pos) {
        return new Vector2(pos.x + CameraOffsetVec3.x, pos.z + CameraOffsetVec3.z);
    }

    public Vector2 cameraPosToCoord(Vector3 pos) {
        return coordFromPostion(cameraPosToViewPos(pos));
    }

    public Vector2 coordToViewPos(Vector2 coordinate) {
        // Coordinates and view positions use the same units, so this conversion returns its input.
        return coordinate;
    }
    public static Vector3 coordToWorldPos(Vector2 coord) {
        return new Vector3(coord.x, 0, coord.y);
    }
    #endregion

    public void toPositionToMainCity(UnityAction endAction) {
        // Moves to the main city's coordinate and opens its tile menu when the move ends.
        toPositionToCoordinateAndShowTileMenu(ToolsEx.pointToVec2(SingletonEx<DataMgr>.instance.getMainCity().coord), endAction);
    }

    /// <summary>
    /// 移动到某个坐标
    /// </summary>
    /// <param name="position">Position.</param>
    /// <param name="target">Target.</param>
    public void toPositionAndFollowObj(Vector2 position, MarchPathItem target = null) {
        // When the same event, by uId and type, is already followed, the call returns without
        // moving.
        if(curFollowMarchPathItem != null && target != null) {
            if(curFollowMarchPathItem.evt.evtSD.uId == target.evt.evtSD.uId && curFollowMarchPathItem.evt.evtSD.type == target.evt.evtSD.type) {
                return;
            }
        }
        // After arriving, the camera tweens linearly toward the march's end point over the
        // remaining march time, and the follow target is cleared once that time has passed.
        toPositionToPosition(position, () => {

            if(target == null) {
                return;
            }
            curFollowMarchPathItem = target;
            var evt = target.evt.evtSD;
            var time = ToolsEx.getRemainTime(target.evt.evtSD.endTime);
            var coord = viewPosToCameraPos(ToolsEx.pointToVec2(evt.endPoint));
            SingletonEx<RegionMapviewCtr>.instance.stopCameraMove(false);
            mapCamera.transform.DOLocalMove(coord, time).SetEase(Ease.Linear);//伪跟随
            DelayAction.delayCall(time, () => {
                curFollowMarchPathItem = null;
            });
        });
    }

    public void cleanFollowObj() {
        if(curFollowMarchPathItem != null) {
            // Camera movement is stopped only while an item is followed.
            SingletonEx<RegionMapviewCtr>.instance.stopCameraMove(true);
            curFollowMarchPathItem = null;
        }
    }

    public void toPositionToPosition(Vector2 position, UnityAction endAction = null) {
        // The target is floored first, so the 5-coordinate check compares whole coordinates.
        var coordinate = coordFromPostion(position);
        if(isCoordBeyondScreen(coordinate)) {
            toPositionToPositionForce(position, endAction);
        } else {
            toMoveToPosition(position, endAction);
        }
    }

    public void toPositionToCoordinateAndShowTileMenu(Vector2 coordinate, UnityAction endAction = null) {
        // The tile menu action is appended to the delegate, so a caller's endAction runs first and
        // the menu opens after it.
        var finalAction = new UnityAction(() => {
            SingletonEx<RegionMapviewCtr>.instance.showMapTileMenu(RegionMapManager.instance.getTileByCoord(coordinate));
        });
        if(endAction == null) {
            endAction = finalAction;
        } else {
            endAction += finalAction;
        }
        toPositionToCoordinate(coordinate, endAction);
    }

    public void toPositionToCoordinate(Vector2 coordinate, UnityAction endAction = null) {
        // Targets more than 5 away jump instantly; nearer ones tween, except that a target equal
        // to the current center does nothing and endAction is not called.
        if(isCoordBeyondScreen(coordinate)) {
            toPositionToCoordinateForce(coordinate, endAction);
        } else {
            if(!coordinate.Equals(CurrentCenterCoord)) {
                toMoveToCoordinate(coordinate, endAction);
            }
        }
    }

    /// <summary>
    /// 移动到世界坐标 不付动画 直接转屏
    /// </summary>
    public void toPositionToCoordinateForce(Vector2 coordinate, UnityAction endAction = null) {
        scrollToCoord(coordinate, endAction);
    }

    public void toPositionToPositionForce(Vector2 position, UnityAction endAction = null) {
        scrollToPosition(position, endAction);
    }

    public void toZoomIn() {

    }

    public void toZoomout() {

    }

    #region Temparary
    public bool isCoordBeyondScreen(Vector2 coord, int x = 5, int y = 5) {
        var dif = currentCenterCoord - coord;
        // Inside means at most x and y away on each axis: with center (50,50), (55,44) is beyond
        // because y differs by 6.
        if(Mathf.Abs(dif.x) <= x && Mathf.Abs(dif.y) <= y)  //5  5
        {
            return false;
        }
        return true;
    }

    public void toMoveToPosition(Vector2 pos, UnityAction endAction = null, float duration = 0.5f, float offsetY = 0) {

        // A background is shown while a move with an end action runs, and hidden just before that
        // action is called.
        if(endAction != null) {
            SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
        }
        var npos = pos;
        // offsetY shifts only the camera target; the coordinate used for the data request comes
        // from the unshifted position.
        if(offsetY != 0) {
            npos.y = npos.y + offsetY;
        }
        var coord = coordFromPostion(pos);
        // The tween is relative: it moves the camera by the difference between the target camera
        // position and its current world position.
        var deltaPos = viewPosToCameraPos(npos) - mapCamera.transform.position;
        mapCamera.transform.DOBlendableLocalMoveBy(deltaPos, duration);
        DelayAction.delayCall(duration, () => {
            SingletonEx<RegionMapviewCtr>.instance.requestMapDataBeyondScreen(coord);
            if(endAction != null) {
                SingletonEx<Common_SecCtr>.instance.view.showBackground(false);
                endAction();
            }
        });
    }

    public void toMoveToCoordinate(Vector2 coordinate, UnityAction endAction = null, float duration = 0.5f, float offsetY = 0) {
        var position = coordToViewPos(coordinate);
        toMoveToPosition(position, endAction, duration, offsetY);
    }
    #endregion

    /// <summary>
    /// Scrolls to coord.移动到具体某个坐标  以坐标中心点对其到屏幕中心点
    /// </summary>
    private void scrollToCoord(Vector2 coordinate, UnityAction endAction = null) {

        SingletonEx<RegionMapviewCtr>.instance.hideTileMenu(MapTileMenu.HideType.all);
        // Compares the target coordinate with the unfloored camera view position, so only an exact
        // match skips the move.
        if((coordinate.x != CurrCenterPos.x) || (coordinate.y != CurrCenterPos.y)) {
            if(endAction != null) {
                endAction += new UnityAction(() => {
                    SingletonEx<RegionMapviewCtr>.instance.RequestMapData(coordinate, 20);
                });
            } else {
                endAction = new UnityAction(() => {
                    SingletonEx<RegionMapviewCtr>.instance.RequestMapData(coordinate, 20);
                });
            }
            // The camera moves first through the view controller; onScrolling then reads it back,
            // so endAction, the data request included, runs only if the floored camera position
            // differs from currentCenterCoord.
            CameraCenterPosition = viewPosToCameraPos(coordinate);
            onScrolling(endAction);
        }
    }


    /// <summary>
    /// Scrolls to coord.移动到具体某个坐标  以坐标中心点对其到屏幕中心点
    /// </summary>
    private void scrollToPosition(Vector2 pos, UnityAction endAction = null) {

        SingletonEx<RegionMapviewCtr>.instance.hideTileMenu(MapTileMenu.HideType.all);
        var deltaPos = CurrCenterPos;
        // Positions within 0.1 of the current view position on both axes count as already there,
        // and nothing happens.
        if((Mathf.Abs(deltaPos.x - pos.x) > 0.1f) || (Mathf.Abs(CurrCenterPos.y - pos.y) > 0.1f)) {
            {
                CameraCenterPosition = viewPosToCameraPos(pos);
                var coordinate = coordFromPostion(pos);
                if(endAction != null) {
                    endAction += new UnityAction(() => {
                        SingletonEx<RegionMapviewCtr>.instance.RequestMapData(coordinate, 20);
                    });
                } else {

                    endAction = new UnityAction(() => {
                        SingletonEx<RegionMapviewCtr>.instance.RequestMapData(coordinate, 20);
                    });
                }
            }
            onScrolling(endAction);
        }
    }

    public void onScrolling(UnityAction endAction = null) {
        // Compares the floored camera coordinate with the stored center; a zero difference means
        // no grid step and no endAction.
        var newCoordX = getCurrentCenterCoordinate();
        var updateX = newCoordX.x - currentCenterCoord.x;
        var updateY = newCoordX.y - currentCenterCoord.y;
        var updateV2 = new Vector2(updateX, updateY);
        if(!updateV2.Equals(Vector2.zero)) {
            // The grid is recycled before the center is stored, because the step count is measured
            // against the old center.
            UpdateExByScroll(updateV2);
            CurrentCenterCoord = newCoordX;

            if(endAction != null) {
                endAction();
            }
        }
    }
    public void CenterCoordChangeHandle() {
        // The location display is refreshed only while the main interface view exists.
        if(SingletonEx<MainInterfaceCtr>.instance.view != null) {
            SingletonEx<MainInterfaceCtr>.instance.view.disPlayCurLocation();
        }
    }
}
