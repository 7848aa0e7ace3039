/*
 * Holds the target of the building info screen and turns player actions on a map tile into build
 * commands sent to the server. setModel stores star id, coordinate, handle type and build type in
 * a lazily created MapBuildInfoModel, which also looks up the city at that tile. buildHandle and
 * cancelDismantle then pick a build config id and a pending map build event id, and pass them
 * through ReqBuild, which adds the current user id and sends a ReqBuildCommand.
 * refreshMapBuildInfoView handles build events for the tile the model points at: it either closes
 * the screens or re-reads the model and redraws.
 */
using UnityEngine;
using Message;



public class MapBuildInfoCtr : Controller<MapBuildInfoCtr>
{
    public MapBuildInfoView view;
    private MapBuildInfoModel _model;
    public int index = 1;
    /// <summary>
    /// Never returns null: if the setter stores null, the next read replaces it with a fresh empty
    /// model.
    /// </summary>
    public MapBuildInfoModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new MapBuildInfoModel();
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    /// <summary>
    /// 设置MapBuildInfo 界面参数
    /// </summary>
    /// <param name="starId"></param>
    /// <param name="coord"></param>
    public void setModel(int starId, Vector2 coord, MapBuildInfoHandleType type = MapBuildInfoHandleType.create, MapBuildType buildType = MapBuildType.YaoSai)
    {
        Model.setInfo(starId, coord, type, buildType);
    }



    /// <summary>
    /// 刷新MapBuildInfo 界面,关闭操作太频繁,都增加判断条件
    /// </summary>
    /// <param name="evt"></param>
    public void refreshMapBuildInfoView(MapBuildEvent evt)
    {
        if (evt != null )
        {
            // Events for any other star or coordinate are ignored. If the tile's element type
            // after the event is neither BingZhan nor FenJiDi, this screen and the building
            // interface both close. Otherwise the model is reloaded first, so its city is fetched
            // again, and only then is the view redrawn, and only while the view and its root
            // object exist.
            if (evt.starId == Model.starId && ToolsEx.isEqualCoord(Model.coord, evt.point))
            {
                EnumMapElementType eType = RegionMapManager.instance.GetMapElementTypeById(evt.elementType);
                if (eType != EnumMapElementType.BingZhan && eType != EnumMapElementType.FenJiDi)
                {
                    this.onBack();
                    SingletonEx<BuildingInterfaceCtr>.instance.onBack();
                }
                else
                {
                    if (view != null)
                    {
                        if (view.RootObject != null)
                        {
                            Model.refreshModelInfo();
                            view.refreshView(evt);
                        }
                    }
                }
            }
 
        }
    }

    public void onBack()
    {
        // Does nothing when the view or its root object is missing, so it can be called when the
        // screen is not open.
        if (view != null)
        {
            if (view.RootObject != null)
            {
                view.onBack();
            }
        }
    }
    /// <summary>
    /// 取消拆除
    /// </summary>
    /// <param name="coord"></param>
    public void cancelDismantle(Vector2 coord)
    {
        // The coordinate is turned into both a Point and its star id. The pending event's id is
        // sent only when that event is a dismantle; with no event or another type the id stays 0,
        // and the build config id is sent as 0.
        Point pos = ToolsEx.vec2ToPoint(coord);
        int starId = RegionMapManager.instance.getStarIdByCoord(coord);
        long eventid = 0;
        var evt = SingletonEx<DataMgr>.instance.getMapBuildEvt(starId, coord);
        if (evt != null)
        {
            if (evt.type == MapBuildEvtType.dismantle)
            {
                eventid = evt.uId;
            }

        }
        //取消拆除   cBuildId  cBuildId无用了
        SingletonEx<MapBuildInfoCtr>.instance.ReqBuild(starId, pos, 0, MapBuildHandleType.handlecancel, string.Empty, eventid);
    }

    public void buildHandle(MapBuildHandleType handleType, string name = "")
    {
        Point pos = ToolsEx.vec2ToPoint(Model.coord);

        // Picks the config id. FenCheng always uses 130000. YaoSai uses 140000 when the model has
        // no city at the tile, otherwise the city's elementType plus one for an upgrade, so an
        // elementType of 140002 becomes 140003. Any other build type leaves -1.
        int buildId = -1;
        switch (Model.buildType)
        {
            case MapBuildType.FenCheng:
                buildId = 130000;
                break;
            case MapBuildType.YaoSai:
                City city = Model.city;
                if (city == null)
                {
                    buildId = 140000;
                }
                else
                {
                    buildId = city.elementType;
                    if (handleType == MapBuildHandleType.handleupgrade)
                    {
                        buildId++;
                    }
                }

                break;
        }

        long eventId = 0;
        // Unlike cancelDismantle, any pending event at the tile is used, whatever its type.
        var evt = SingletonEx<DataMgr>.instance.getMapBuildEvt(Model.starId, pos);
        if (evt != null)
        {
            eventId = evt.uId;
        }
        //没有建造事件 eventid  为0 
        SingletonEx<MapBuildInfoCtr>.instance.ReqBuild(Model.starId, pos, buildId, handleType, name, eventId);
    }

    public void ReqBuild(int starId, Point point, int buildCId, MapBuildHandleType type, string name, long evtId = 0)
    {
         // The user id always comes from the current DataMgr user, never from the caller.
         reqBuildCommand(starId, point, SingletonEx<DataMgr>.instance.user.userId, buildCId, type, name, evtId);
    }

    /// <summary>
    /// 要塞命令
    /// </summary>
    /// <param name="starId"></param>
    /// <param name="point"></param>
    /// <param name="buildId"></param>
    private void reqBuildCommand(int starId, Point point,long userId, int buildId, Message.MapBuildHandleType type, string name, long evtId=0)
    {
        // Copies every argument into one ReqBuildCommand and hands it to sendMessage.
        ReqBuildCommand requestData = new ReqBuildCommand();
        requestData.starId = starId;
        requestData.point = point;
        requestData.userId = userId;
        requestData.buildCId = buildId;
        requestData.type = type;
        requestData.name = name;
        requestData.eventId = evtId;
        this.sendMessage(requestData);
    }
}


/// <summary>
/// Plain data for the info screen. city is whatever DataMgr returns for the star and coordinate,
/// and when it is null buildHandle falls back to the 140000 YaoSai id.
/// </summary>
public class MapBuildInfoModel
{
    /// <summary>
    /// 城市类型  当region 表里配置的Interact 地块类型 为 4 要塞时 用它
    /// </summary>
    public City city;
    /// <summary>
    /// 操作类型（新建，升级，改名）
    /// </summary>
    public MapBuildInfoHandleType handleType;  
    /// <summary>
    /// 要塞的两种类型 分城和要塞
    /// </summary>
    public MapBuildType buildType;             
    /// <summary>
    /// 坐标
    /// </summary>
    public Vector2 coord;    
    /// <summary>
    /// 星球id
    /// </summary>
    public int starId;        

    /// <summary>
    /// 根据星球id 城市id 建立model界面的数据
    /// </summary>
    /// <param name="starId"></param>
    public void setInfo(int starId, Vector2 coord, MapBuildInfoHandleType handleType = MapBuildInfoHandleType.create, MapBuildType buildType = MapBuildType.YaoSai)
    {
        this.handleType = handleType;
        this.buildType = buildType;
        this.starId = starId;
        this.coord = coord;
        this.city = SingletonEx<DataMgr>.instance.getStarCity(starId, coord);
    }

    /// <summary>
    /// 根据星球id 城市id 建立model界面的数据
    /// </summary>
    public void refreshModelInfo()
    {
        // Re-runs setInfo with the stored values so the city is fetched again after the tile
        // changes.
        this.setInfo(starId, coord, handleType, buildType);
    }
}
