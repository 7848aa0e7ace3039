/*
 * Client-side controller for the region map. RequestMapData sends ReqMapRefresh for a square
 * around a centre and remembers that centre and radius in the model; the ResMapRefresh receiver
 * registered in initService stores the returned list in DataMgr. Tapping a tile sends
 * ReqTiledDetailInfo and records the coordinate and a menu flag in the model. The reply handler
 * uses them to find the tile for the details and to decide whether to open or only refresh the
 * menu. The neighbour helpers read owner and tile type from DataMgr, or from the terrain config.
 * The view helpers forward to RegionMapview only while it is loaded and otherwise do nothing or
 * return null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Message;

/// <summary>
/// 大地图控制器: 地图数据请求 (ReqMapRefresh) 与地块详情 (ReqTiledDetailInfo)、地块菜单、弃地 (ReqFangQiTiled)、
/// 周围坐标判断, 以及给其他模块用的大地图视图操作 (分层、相机、选中特效、预行军线)
/// </summary>
public class RegionMapviewCtr : Controller<RegionMapviewCtr>
{
    /// <summary>一次请求地图数据的半径 (格)</summary>
    public const int RequestRadius = 20;

    /// <summary>
    /// Assigned from outside; every helper that uses it checks isLoadView first.
    /// </summary>
    public RegionMapview view;
    /// <summary>
    /// Written by update3DCameraPosition with the camera's actual position after the move.
    /// </summary>
    public Vector3 _CurrentPos;

    private RegionMapviewModel _model;

    public RegionMapviewModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new RegionMapviewModel();
            }
            return _model;
        }
        set { _model = value; }
    }

    public bool isLoadView
    {
        // Guards every call into the view: true only when the view exists and has its root object.
        get { return view != null && view.RootObject != null; }
    }

    public override void initService()
    {
        base.initService();
        // Replies are handled only after these receivers are registered here.
        addMsgReceiver<ResMapRefresh>(resMapRefresh);
        addMsgReceiver<ResTiledDetailInfo>(resTiledDetailInfo);
    }

    public override void clear(BaseEvent evt)
    {
        // Drops the model. The next Model read creates a fresh one with radius 0, so the next
        // requestMapDataBeyondScreen always sends a request and any pending detail coordinate is
        // lost.
        Model = null;
    }

    #region 地图数据
    /// <summary>
    /// 请求以 center 为中心、半径 radius 格的地图数据, 回复 ResMapRefresh 写进 DataMgr 并刷新地块
    /// </summary>
    public void RequestMapData(Vector2 center, int radius)
    {
        // Stored before sending, so later moves are measured from this centre even before the
        // reply arrives.
        Model.lastRequestCenter = center;
        Model.lastRequestRadius = radius;
        ReqMapRefresh req = new ReqMapRefresh();
        req.userId = SingletonEx<DataMgr>.instance.user.userId;
        // The star is taken from the centre alone, and the whole rectangle is requested on that
        // star.
        req.starId = RegionMapManager.instance.getStarIdByCoord(center);
        RectPoint rect = new RectPoint();
        // Example: centre (5, 30) with radius 20 gives left-top (0, 10), because x is clamped at
        // 0, and right-bottom (25, 50). Only the low edges are clamped. The centre is truncated to
        // whole cells first.
        rect.leftTop = ToolsEx.vec2ToPoint(new Vector2(Mathf.Max(0, (int)center.x - radius), Mathf.Max(0, (int)center.y - radius)));
        rect.rightBottom = ToolsEx.vec2ToPoint(new Vector2((int)center.x + radius, (int)center.y + radius));
        req.rectPoint = rect;
        sendMessage(req);
    }

    /// <summary>
    /// 移动到 coord 后: 超出上次请求范围的一半时重新请求
    /// </summary>
    public void requestMapDataBeyondScreen(Vector2 coord)
    {
        // Example: a last radius of 20 gives half 10. Moving from (100, 100) to (111, 104) exceeds
        // that in x and triggers a request, while (108, 95) does not. Max keeps half at 1 for
        // radius 0 or 1.
        int half = Mathf.Max(1, Model.lastRequestRadius / 2);
        Vector2 dif = coord - Model.lastRequestCenter;
        // A radius of 0 means there is no previous request, so the first move always requests
        // data.
        if (Model.lastRequestRadius <= 0 || Mathf.Abs(dif.x) > half || Mathf.Abs(dif.y) > half)
        {
            RequestMapData(coord, RequestRadius);
        }
    }

    /// <summary>旧接口: 取 (x,y) 一带的地图</summary>
    public void cs_getAreaMap(int x, int y, bool userEvent)
    {
        RequestMapData(new Vector2(x, y), RequestRadius);
    }

    void resMapRefresh(RMessage msg)
    {
        ResMapRefresh res = msg.deserialize<ResMapRefresh>();
        SingletonEx<DataMgr>.instance.updateMap(res.mapList);
    }

    /// <summary>旧的行军事件: 已结束的从本地表删掉</summary>
    public void CheckEvent(EventModelSD evt)
    {
        // Removes only events with a positive endTime whose remaining time has reached zero. An
        // endTime of 0 keeps the event.
        if (evt != null && Model.marchevnets != null && evt.endTime > 0 && ToolsEx.getRemainTime(evt.endTime) <= 0)
        {
            Model.marchevnets.Remove(evt._id);
        }
    }

    public MapTileInfo GetMapInfoByCoor(Vector2 coord)
    {
        return SingletonEx<DataMgr>.instance.getMapInfo(RegionMapManager.instance.getStarIdByCoord(coord), coord);
    }

    /// <summary>坐标上的地块 id: 有服务器数据用数据, 否则按地图配置的地形</summary>
    public int getElementTypeIdByCoord(Vector2 coord)
    {
        // Server data wins; the terrain fallback is used only when DataMgr has no info for this
        // star and coordinate.
        MapTileInfo info = GetMapInfoByCoor(coord);
        if (info != null)
        {
            return info.elementType;
        }
        int terrain = MapTile.getTerrainId(coord);
        Data.Beans.t_landNameBean bean = terrain > 0 ? BeanFactory.getLandNameBeanByTileId(terrain) : null;
        // With no land-name bean, or a terrain id of 0 or less, the raw terrain id is returned
        // unchanged.
        return bean != null ? bean.t_id : terrain;
    }
    #endregion

    #region 周围坐标
    /// <summary>周围一圈 (3x3 去掉中心) 的 8 个坐标</summary>
    public List<Vector2> getAroundCoords(Vector2 coord)
    {
        List<Vector2> list = new List<Vector2>();
        for (int dy = -1; dy <= 1; dy++)
        {
            for (int dx = -1; dx <= 1; dx++)
            {
                // Coordinates are truncated to whole cells first, so (3.7, 2) is treated as (3,
                // 2).
                Vector2 c = new Vector2((int)coord.x + dx, (int)coord.y + dy);
                // Drops the centre and any neighbour with a negative coordinate. An inner cell
                // gives 8 neighbours, while (0, 0) gives only 3: (1, 0), (0, 1) and (1, 1). High
                // edges are not checked.
                if ((dx != 0 || dy != 0) && c.x >= 0 && c.y >= 0)
                {
                    list.Add(c);
                }
            }
        }
        return list;
    }

    public List<Vector2> getAroundCoordAndSelf(Vector2 coord)
    {
        List<Vector2> list = getAroundCoords(coord);
        // The centre is inserted first, so index 0 is always the cell itself.
        list.Insert(0, new Vector2((int)coord.x, (int)coord.y));
        return list;
    }

    bool isOwnCoord(Vector2 coord)
    {
        MapTileInfo info = GetMapInfoByCoor(coord);
        // A cell with no map info in DataMgr counts as not owned.
        return info != null && info.playerId == SingletonEx<DataMgr>.instance.user.userId;
    }

    /// <summary>周围全是资源地 (建分城要占 3x3)</summary>
    public bool isAllAroundCoordIsRes(Vector2 coord)
    {
        foreach (Vector2 c in getAroundCoords(coord))
        {
            // Each neighbour goes through the same data-or-terrain lookup, so cells without server
            // data are judged by their terrain. On the low map edges fewer cells are checked.
            if (RegionMapManager.instance.GetMapElementTypeById(getElementTypeIdByCoord(c)) != EnumMapElementType.res)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>周围全是自己的地</summary>
    public bool isAllAroundCoordBelongOwn(Vector2 coord)
    {
        // A neighbour without loaded map info fails the check.
        foreach (Vector2 c in getAroundCoords(coord))
        {
            if (!isOwnCoord(c))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 能否占领: 地块与自己的领地相连 (周围或 linkCoords 中有自己的地)
    /// </summary>
    public bool isCanZhanLing(Vector2 coord, Vector2[] linkCoords = null)
    {
        List<Vector2> coords = getAroundCoords(coord);
        if (linkCoords != null)
        {
            // linkCoords only add candidates. A coordinate listed twice does no harm, because the
            // loop returns at the first owned cell.
            coords.AddRange(linkCoords);
        }
        foreach (Vector2 c in coords)
        {
            if (isOwnCoord(c))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 地块菜单
    /// <summary>
    /// 点了地块: 先请求地块详情 (ReqTiledDetailInfo), 回复到了再打开菜单
    /// </summary>
    public void showMapTileMenu(MapTile tile)
    {
        if (tile == null || !isLoadView)
        {
            return;
        }
        view.curTile = tile;
        reqTiledDetailInfo(tile.starId, tile.MCoord2, true);
    }

    void reqTiledDetailInfo(int starId, Vector2 coord, bool showMenu)
    {
        // Only one request is tracked. A second request before the reply overwrites this
        // coordinate and flag, and every reply is applied to the latest values.
        Model.detailCoord = coord;
        Model.detailShowMenu = showMenu;
        ReqTiledDetailInfo req = new ReqTiledDetailInfo();
        req.starId = starId;
        req.point = ToolsEx.vec2ToPoint(coord);
        sendMessage(req);
    }

    void resTiledDetailInfo(RMessage msg)
    {
        ResTiledDetailInfo res = msg.deserialize<ResTiledDetailInfo>();
        // The tile is found by the stored coordinate, not by anything in the reply.
        MapTile tile = RegionMapManager.instance.getTileByCoord(Model.detailCoord);
        // When the tile or the view is gone, the reply is dropped and detailShowMenu keeps its
        // value.
        if (tile == null || !isLoadView || view.tileMenu == null)
        {
            return;
        }
        tile.DataDetailSD = res;
        if (Model.detailShowMenu)
        {
            // Cleared so that only this reply opens the menu; later replies take the refresh
            // branch.
            Model.detailShowMenu = false;
            view.tileMenu.showTileMenu(tile);
        }
        else
        {
            view.tileMenu.refreshView(tile.MCoord2);
        }
    }

    /// <summary>地块数据变了: 菜单正开着这个地块时重新取详情并刷新</summary>
    public void refreshMapTileMenu(Vector2 coord)
    {
        // Requests again only when the menu is showing for a tile at the same coordinate. The
        // reply then takes the refreshView branch, because the flag is passed as false.
        if (isLoadView && view.tileMenu != null && view.tileMenu.mIsShowMenu && view.tileMenu.tile != null
            && ToolsEx.isEqualCoord(coord, view.tileMenu.tile.MCoord2))
        {
            reqTiledDetailInfo(view.tileMenu.tile.starId, coord, false);
        }
    }

    public void hideTileMenu(MapTileMenu.HideType type = MapTileMenu.HideType.all)
    {
        if (isLoadView && view.tileMenu != null && view.tileMenu.gameObject != null)
        {
            view.tileMenu.hideTileMenu(type);
        }
    }

    /// <summary>点主界面队列时收起地块菜单</summary>
    public void hideFunctionPanel()
    {
        hideTileMenu(MapTileMenu.HideType.all);
    }

    /// <summary>
    /// 放弃地块 / 取消放弃 (ReqFangQiTiled); 取消时带上放弃事件的 id
    /// </summary>
    public void ReqGiveUpTile(bool isCancel, Vector2 coord)
    {
        int starId = RegionMapManager.instance.getStarIdByCoord(coord);
        ReqFangQiTiled req = new ReqFangQiTiled();
        req.starId = starId;
        req.point = ToolsEx.vec2ToPoint(coord);
        req.isCancel = isCancel;
        if (isCancel)
        {
            MapBuildEvent evt = SingletonEx<DataMgr>.instance.getMapBuildEvt(starId, coord);
            // The event id is added only when the build event stored at this cell is a give-up;
            // otherwise the cancel is sent without one.
            if (evt != null && evt.type == MapBuildEvtType.giveUp)
            {
                req.eventId = evt.uId;
            }
        }
        sendMessage(req);
    }
    #endregion

    #region 视图
    public void addToLayer(GameObject obj, EnumMapLayer layer)
    {
        if (isLoadView)
        {
            view.addToLayer(obj, layer);
        }
    }

    public void addTo3DLayer(GameObject obj, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        if (isLoadView)
        {
            view.addTo3DLayer(obj, layer);
        }
    }

    public void addTo3DLayer(GameObject obj, Vector2 mapCoord, float height = 0, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        if (isLoadView)
        {
            view.addTo3DLayer(obj, mapCoord, height, layer);
        }
    }

    public void addTo3DLayer(GameObject obj, Point mapCoord, float height = 0, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        addTo3DLayer(obj, ToolsEx.pointToVec2(mapCoord), height, layer);
    }

    public Camera mapCamera3D()
    {
        return isLoadView ? view.uf_MainCamera3D : null;
    }

    /// <summary>把地图相机移到 pos (高度不变)</summary>
    public void update3DCameraPosition(Vector3 pos)
    {
        Camera cam = mapCamera3D();
        if (cam != null)
        {
            cam.transform.position = new Vector3(pos.x, cam.transform.position.y, pos.z);
            // Records the camera's real position, whose height is the camera's own, not pos.y.
            _CurrentPos = cam.transform.position;
        }
    }

    /// <summary>停下拖动惯性; killTween 时连相机的跟随动画一起停</summary>
    public void stopCameraMove(bool killTween)
    {
        if (isLoadView && view.mapScroll != null)
        {
            view.mapScroll.StopMove();
        }
        Camera cam = mapCamera3D();
        if (killTween && cam != null)
        {
            // DOKill(false) stops the camera's tweens without jumping to their end, so the camera
            // stays where it is.
            cam.transform.DOKill(false);
        }
    }

    public bool isMapMoving()
    {
        return isLoadView && view.mapScroll != null && view.mapScroll.IsMoving;
    }

    public bool isTouchUI()
    {
        // True when the pointer is over any UI object known to the current event system; false
        // when there is no event system.
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    public void updateCurrentCenterCoord(Vector2 centerCoord)
    {
        if (isLoadView)
        {
            view.updateCurrentCenterCoord(centerCoord);
        }
    }

    /// <summary>进战斗时藏起大地图 (连同 3D 场景), 出来再显示</summary>
    public void isHide(bool hide)
    {
        if (isLoadView)
        {
            // Hides or shows the view root and, when present, the terrain scene object together.
            view.RootObject.SetActive(!hide);
            if (view.ux_t4m_scene != null)
            {
                view.ux_t4m_scene.SetActive(!hide);
            }
        }
    }

    public void hideView(bool hide)
    {
        isHide(hide);
    }

    public void isdisplayMainView(bool isDisplay)
    {
        if (isLoadView)
        {
            view.isdisplayMainView(isDisplay);
        }
    }

    public GameObject getTroopSelect(EnumEvtBelong belong = EnumEvtBelong.own)
    {
        return isLoadView ? view.getTroopSelect(belong) : null;
    }

    public void resetTroopSelect()
    {
        if (isLoadView)
        {
            view.resetTroopSelect();
        }
    }

    /// <summary>出兵界面: 画出从城市到目标的预行军线</summary>
    public void SetPreMarchPath(Vector2 start, Vector2 end)
    {
        if (isLoadView)
        {
            view.SetPreMarchPathWithPos(start, end);
        }
    }

    public void hidePreMarchPath()
    {
        if (isLoadView)
        {
            view.hidePreMarchPath();
        }
    }
    #endregion
}

/// <summary>
/// 大地图数据: 上次请求的范围, 等待回复的地块详情坐标; 旧协议 (cs_getAreaMap) 的行军事件 / 地块 / 视野点
/// </summary>
public class RegionMapviewModel
{
    /// <summary>
    /// Keyed by event id, since CheckEvent removes entries by evt._id.
    /// </summary>
    public Hashtable marchevnets = new Hashtable();
    public TiledModel[] firsttileds;
    public ViewPointSD[] viewPoint;

    public Vector2 lastRequestCenter;
    /// <summary>
    /// 0 until the first request, which makes requestMapDataBeyondScreen always request.
    /// </summary>
    public int lastRequestRadius;

    /// <summary>
    /// Coordinate and menu flag of the latest ReqTiledDetailInfo, read back when its reply arrives.
    /// </summary>
    public Vector2 detailCoord;
    public bool detailShowMenu;
}
