/*
 * Shows one map tile. UpdateEx moves the tile to a coordinate and resolves its world position,
 * star id and terrain id, then refresh rebuilds everything else from DataMgr's cached server data.
 * refresh works in order: the element type id (the server value, else the land-name bean for the
 * terrain, else the raw terrain id), then belong and land color, then protection, union-war and
 * field state, then the attachments. The info tag, event component and mark component are taken
 * from RegionMapManager pools and pushed back when the tile has nothing to show. DoStart should
 * run before the first UpdateEx, because it creates the 3D model and takes the info tag that
 * UpdateEx and refresh update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Data.Beans;
using Message;

/// <summary>
/// 大地图的一个地块 (挂在 ui_MapTile 的复制上, 由 MapNode 持有): 坐标、地形、服务器地块数据 (DataSd)、
/// 点开菜单时取到的详细数据 (DataDetailSD), 以及它在地图上的 3D 模型、信息标签、事件、标记
/// </summary>
public class MapTile : MonoBehaviour, IPointerClickHandler
{
    /// <summary>3D 模型预设 (SceneConfigEx.scenePrefabs[6])</summary>
    public GameObject _prefab;
    public MapNode node;
    /// <summary>视野点上的固定地块 (不随滑动换坐标)</summary>
    public bool _isFixedView;

    public MapTile3D tile3D;
    public MapTileInfoTag tileInfoTag;
    public MapTileEvtComp tileEvtComp;
    public MapandUnionMarkCom markCom;

    public int starId;
    /// <summary>地图配置里的地形 id (t_landName.value)</summary>
    public int originElementTypeId;
    public EnumMapElementType elementType = EnumMapElementType.invalid;
    public Vector3 position;
    public Color landColor = Color.white;
    public EnumFieldType fieldType = EnumFieldType.noField;

    public bool isAvoidBattle;
    public tildStatus avoidBattleStatus;
    public bool isInUnionBattle;
    public bool isBelongMyCity;

    public MapRandomEvent randomEvt;

    /// <summary>
    /// Stays at (-1,-1) until the first UpdateEx; getTerrainId returns 0 for negative coordinates.
    /// </summary>
    private Vector2 mCoord2 = new Vector2(-1, -1);
    private MapTileInfo dataSd;
    private ResTiledDetailInfo dataDetailSD;
    /// <summary>
    /// Filled by refresh; it keys both the element type and the land-name lookup in
    /// getTileNameByTile.
    /// </summary>
    private int elementTypeId;
    private EnumMapTileBelongType belong = EnumMapTileBelongType.nature;

    public Vector2 MCoord2 { get { return mCoord2; } }

    /// <summary>服务器推送的地块数据, 没有时为 null (无主的自然地块)</summary>
    public MapTileInfo DataSd { get { return dataSd; } }

    /// <summary>地块详细信息 (ResTiledDetailInfo), 打开地块菜单时请求</summary>
    public ResTiledDetailInfo DataDetailSD
    {
        // UpdateEx resets this to null, so detail data fetched for an old coordinate never carries
        // over to a new one.
        get { return dataDetailSD; }
        set { dataDetailSD = value; }
    }

    /// <summary>地块 id (t_landName.t_id / t_guard / t_button 的键)</summary>
    public int ElementTypeId { get { return elementTypeId; } }

    public EnumMapTileBelongType Belong { get { return belong; } }

    /// <summary>所属联盟被别的联盟占领 (附属)</summary>
    public bool IsOccupied { get { return dataSd != null && dataSd.supUnionId > 0; } }

    /// <summary>被我的联盟占领</summary>
    public bool IsOccupiedByMyUnion
    {
        // IsOccupied is checked first, so dataSd is known to be non-null when supUnionId is read.
        get { return IsOccupied && dataSd.supUnionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId; }
    }

    /// <summary>我自己的联盟被这块地的联盟占领</summary>
    public bool IsOccupySelf
    {
        get
        {
            OccupyUnion occupy = SingletonEx<DataMgr>.instance.user.occupyUnion;
            // This is false when the user has no occupyUnion record or the tile has no union.
            return dataSd != null && dataSd.unionId > 0 && occupy != null && occupy.unionId == dataSd.unionId;
        }
    }

    /// <summary>城市地块所在城市的中心坐标 (周围一圈的地块指向中心, 其他地块是自己)</summary>
    public Vector2 MCityCoord
    {
        get
        {
            // For an around tile, the neighbours from getAroundCoords are scanned in order. The
            // first one whose cached info is a center tile is returned, and it must belong to the
            // same player unless this tile has no server data. If no neighbour matches, or the
            // tile is not an around tile, its own coordinate is returned.
            if (RegionMapManager.instance.getCityTileType(elementTypeId) == EnumCityTileType.around)
            {
                foreach (Vector2 coord in SingletonEx<RegionMapviewCtr>.instance.getAroundCoords(mCoord2))
                {
                    MapTileInfo info = SingletonEx<DataMgr>.instance.getMapInfo(starId, coord);
                    if (info != null && RegionMapManager.instance.getCityTileType(info.elementType) == EnumCityTileType.center
                        && (dataSd == null || info.playerId == dataSd.playerId))
                    {
                        return coord;
                    }
                }
            }
            return mCoord2;
        }
    }

    /// <summary>
    /// The info tag must be assigned here, before any refresh, because refresh only updates the tag
    /// when it is non-null.
    /// </summary>
    public void DoStart(GameObject go)
    {
        go.SetActive(true);
        SingletonEx<RegionMapviewCtr>.instance.addToLayer(go, EnumMapLayer.groundLayer);
        tileInfoTag = RegionMapManager.instance.popTileInfoTag();
        create3DTile();
    }

    private void create3DTile()
    {
        GameObject go;
        if (_prefab != null)
        {
            // The prefab is expected to supply the tileTagPos and tileEvtStatusPos children that
            // the fallback branch builds by hand.
            go = Instantiate(_prefab);
        }
        else
        {
            // 没有模型时用空物体代替, 保留 MapTile3D 要找的两个挂点
            go = new GameObject("MapTile3D");
            new GameObject("tileTagPos").transform.SetParent(go.transform);
            new GameObject("tileEvtStatusPos").transform.SetParent(go.transform);
        }
        // getOrAddComponent reuses a MapTile3D that is already on the prefab instead of adding a
        // second one.
        tile3D = go.getOrAddComponent<MapTile3D>();
        tile3D.init();
        tile3D.Tile2D = this;
        SingletonEx<RegionMapviewCtr>.instance.addTo3DLayer(go, EnumMap3DLayer.ground);
    }

    /// <summary>视野点地块: 只设坐标</summary>
    public void updateCoordForView(Vector2 coord)
    {
        UpdateEx(coord);
    }

    /// <summary>换到新坐标并刷新全部显示</summary>
    public void UpdateEx(Vector2 coord)
    {
        // The coordinate is stored first, because getStarIdByCoord, getTerrainId and refresh all
        // work from the new position.
        mCoord2 = coord;
        position = RegionMapManager.coordToWorldPos(coord);
        gameObject.name = string.Format("maptile_{0},{1}", (int)coord.x, (int)coord.y);
        if (tile3D != null)
        {
            tile3D.gameObject.name = string.Format("tile3D_{0},{1}", (int)coord.x, (int)coord.y);
            // The 3D model is moved only once DoStart has created it; before that, only the 2D
            // fields change.
            tile3D.transform.position = position;
        }
        starId = RegionMapManager.instance.getStarIdByCoord(coord);
        originElementTypeId = getTerrainId(coord);
        // refresh runs last because it reads starId and originElementTypeId, which were just set.
        dataDetailSD = null;
        refresh();
    }

    /// <summary>地图配置 (map.bytes) 里坐标的地形 id: 每个坐标两项 [地形 id, 星区]</summary>
    public static int getTerrainId(Vector2 coord)
    {
        RegionMapManager mgr = RegionMapManager.instance;
        int[] data = mgr.MapTerrainData;
        // There are two ints per coordinate, so the index is doubled. For example, with a map size
        // of (100,100), coordinate (3,5) gives (3*100+5)*2 = 610: data[610] is the terrain id and
        // data[611] is the star area.
        int index = ((int)(coord.x * mgr.mapCoordSize.x) + (int)coord.y) * 2;
        // The index is computed before the checks, and the checks reject it when it is outside the
        // map or the array. In those cases 0 is returned, as it is when no terrain data is loaded.
        if (data == null || coord.x < 0 || coord.y < 0 || coord.x >= mgr.mapCoordSize.x || coord.y >= mgr.mapCoordSize.y
            || index < 0 || index >= data.Length)
        {
            return 0;
        }
        return data[index];
    }

    /// <summary>重新读地块数据 (DataMgr 的地图缓存), 刷新归属、标签、事件、标记</summary>
    public void refresh()
    {
        // A null result means the server has no record for this tile; the tile is treated as
        // natural terrain.
        dataSd = SingletonEx<DataMgr>.instance.getMapInfo(starId, mCoord2);
        if (dataSd != null)
        {
            elementTypeId = dataSd.elementType;
        }
        else
        {
            // With no server record, the terrain id is mapped to its land-name bean's t_id. If no
            // bean exists, the raw terrain id is kept; a terrain id of 0 is not looked up and
            // stays 0.
            t_landNameBean bean = originElementTypeId > 0 ? BeanFactory.getLandNameBeanByTileId(originElementTypeId) : null;
            elementTypeId = bean != null ? bean.t_id : originElementTypeId;
        }
        elementType = RegionMapManager.instance.GetMapElementTypeById(elementTypeId);
        // updateBelong runs before updateStatus, and both run before the attachments, which read
        // the belong, elementType and status fields set here.
        updateBelong();
        updateStatus();

        if (tileInfoTag != null)
        {
            tileInfoTag.updateData(this);
        }
        refreshTileEvt();
        updateRandomEvt();
        updateTradeEvt();
        updateMapandUnionMark();
        updateDestinationFlagByMarchEvt();
    }

    private void updateBelong()
    {
        UserModel user = SingletonEx<DataMgr>.instance.user;
        // Belong is decided by the first rule that matches. No record, or no player and no union,
        // gives nature. The user's own player id gives own. The user's union id gives union.
        // Otherwise the union relation decides: good gives friend, bad gives enemy, and anything
        // else, or no union at all, gives peace.
        if (dataSd == null || (dataSd.playerId <= 0 && dataSd.unionId <= 0))
        {
            belong = EnumMapTileBelongType.nature;
        }
        else if (dataSd.playerId == user.userId)
        {
            belong = EnumMapTileBelongType.own;
        }
        else if (dataSd.unionId > 0 && dataSd.unionId == user.myUnion.unionId)
        {
            belong = EnumMapTileBelongType.union;
        }
        else
        {
            switch (dataSd.unionId > 0 ? SingletonEx<DataMgr>.instance.getUnionRelation(dataSd.unionId) : UnionRelationType.peace)
            {
                case UnionRelationType.good:
                    belong = EnumMapTileBelongType.friend;
                    break;
                case UnionRelationType.bad:
                    belong = EnumMapTileBelongType.enemy;
                    break;
                default:
                    belong = EnumMapTileBelongType.peace;
                    break;
            }
        }
        // Land color: own is green, union and friend are cyan, enemy is red, and nature and peace
        // are white.
        switch (belong)
        {
            case EnumMapTileBelongType.own:
                landColor = Color.green;
                break;
            case EnumMapTileBelongType.union:
            case EnumMapTileBelongType.friend:
                landColor = Color.cyan;
                break;
            case EnumMapTileBelongType.enemy:
                landColor = Color.red;
                break;
            default:
                landColor = Color.white;
                break;
        }
        // This is true only for the user's own tiles when a star city is recorded at the city's
        // center coordinate. MCityCoord lets an around tile find its center.
        isBelongMyCity = belong == EnumMapTileBelongType.own && SingletonEx<DataMgr>.instance.getStarCity(starId, MCityCoord) != null;
    }

    private void updateStatus()
    {
        // The status is reset on every refresh so that protection which has ended clears. The
        // first status with time remaining is kept.
        avoidBattleStatus = null;
        if (dataSd != null)
        {
            foreach (tildStatus status in dataSd.statusList)
            {
                if (ToolsEx.getRemainTime(status.endTime) > 0)
                {
                    avoidBattleStatus = status;
                    break;
                }
            }
        }
        isAvoidBattle = avoidBattleStatus != null;
        // A union battle needs a declareWar entry whose end time is still in the future.
        isInUnionBattle = dataSd != null && dataSd.declareWar != null && ToolsEx.getRemainTime(dataSd.declareWar.endTime) > 0;

        // Field priority: an active union war gives warnField. Otherwise any server record, or an
        // element type other than invalid, res or ZhangAi, gives normalField. Anything else gives
        // noField.
        if (isInUnionBattle)
        {
            fieldType = EnumFieldType.warnField;
        }
        else if (dataSd != null || (elementType != EnumMapElementType.invalid && elementType != EnumMapElementType.res && elementType != EnumMapElementType.ZhangAi))
        {
            fieldType = EnumFieldType.normalField;
        }
        else
        {
            fieldType = EnumFieldType.noField;
        }
    }

    /// <summary>刷新地块上的行军/建造事件</summary>
    public void refreshTileEvt()
    {
        // The event component is taken from the pool the first time an event appears, reused on
        // later refreshes, and returned once no march or build event is left.
        List<MarchEvtModel> evts = SingletonEx<DataMgr>.instance.getMarchEventsByCoord(starId, mCoord2);
        MapBuildEvent buildEvt = SingletonEx<DataMgr>.instance.getMapBuildEvt(starId, mCoord2);
        bool hasEvt = (evts != null && evts.Count > 0) || buildEvt != null;
        if (hasEvt)
        {
            if (tileEvtComp == null)
            {
                tileEvtComp = RegionMapManager.instance.popTileEvtComp();
            }
            // When there is only a build event, the component gets an empty march array instead of
            // null.
            tileEvtComp.updateData(this, evts != null ? evts.ToArray() : new MarchEvtModel[0], buildEvt);
        }
        else if (tileEvtComp != null)
        {
            RegionMapManager.instance.pushTileEvtComp(tileEvtComp);
            tileEvtComp = null;
        }
    }

    /// <summary>刷新地块上的随机事件 (打开着的地块菜单随之刷新)</summary>
    public void updateRandomEvt()
    {
        // The random event is looked up by coordinate alone, without the star id.
        randomEvt = SingletonEx<DataMgr>.instance.getMapRandomEvt(mCoord2);
        refreshMenuIfShown();
    }

    /// <summary>刷新星际商队事件: 商队信息在详细数据里, 打开着的地块菜单重新请求</summary>
    public void updateTradeEvt()
    {
        refreshMenuIfShown();
    }

    private void refreshMenuIfShown()
    {
        RegionMapview view = SingletonEx<RegionMapviewCtr>.instance.view;
        // Only the menu that is open and showing this tile is refreshed; other open menus are left
        // alone.
        if (view != null && view.tileMenu != null && view.tileMenu.mIsShowMenu && view.tileMenu.tile == this)
        {
            view.tileMenu.refreshView(mCoord2);
        }
    }

    /// <summary>刷新个人标记 / 联盟标记图标</summary>
    public void updateMapandUnionMark()
    {
        // This uses the same pool pattern as the event component. The personal mark is looked up
        // by the vector coordinate, and the union mark by integer x and y.
        MapMark mark = SingletonEx<DataMgr>.instance.getUserMapMarkByCoord(starId, mCoord2);
        UnionMarkInfo umark = SingletonEx<DataMgr>.instance.getUnionMark(starId, (int)mCoord2.x, (int)mCoord2.y);
        if (mark != null || umark != null)
        {
            if (markCom == null)
            {
                markCom = RegionMapManager.instance.popMapandUnionMarkCom();
            }
            markCom.updateData(this, mark, umark);
        }
        else if (markCom != null)
        {
            RegionMapManager.instance.pushMapandUnionMarkCom(markCom);
            markCom = null;
        }
    }

    /// <summary>以本地块为起点或终点的行军: 刷新目的地旗子</summary>
    public void updateDestinationFlagByMarchEvt()
    {
        // Every march event is scanned. handleDesFlag is called once for each event that starts or
        // ends here, even when both points are this tile.
        foreach (MarchEvtModel evt in SingletonEx<DataMgr>.instance.getMarchEvents())
        {
            if (evt.evtSD != null && ((evt.evtSD.endPoint != null && mCoord2.isEqualCoord(evt.evtSD.endPoint))
                || (evt.evtSD.startPoint != null && mCoord2.isEqualCoord(evt.evtSD.startPoint))))
            {
                MarchPathMgr.Singleton.handleDesFlag(evt.evtSD);
            }
        }
    }

    /// <summary>点了地面层上的地块: 同点它的 3D 模型 (MapTile3D.onClickTile)</summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // A click on the 2D tile does nothing until DoStart has created the 3D model.
        if (tile3D != null)
        {
            tile3D.onClickTile();
        }
    }

    /// <summary>点了地块的 3D 模型</summary>
    public void showTileMenu()
    {
        SingletonEx<RegionMapviewCtr>.instance.showMapTileMenu(this);
    }

    /// <summary>地块名: 建筑名, 没有时用 t_landName 的名字</summary>
    public string getTileNameByTile()
    {
        // The building name wins over the land-name bean. For example, with no building name, a
        // bean with level 3 gives "Lv.3 " followed by its name, a bean with level 0 gives the bare
        // name, and no bean gives an empty string.
        if (dataSd != null && !string.IsNullOrEmpty(dataSd.buildingName))
        {
            return dataSd.buildingName;
        }
        t_landNameBean bean = BeanFactory.getLandNameBeanById(elementTypeId);
        if (bean == null)
        {
            return string.Empty;
        }
        return bean.level > 0 ? string.Format("Lv.{0} {1}", bean.level, bean.name) : bean.name;
    }
}
