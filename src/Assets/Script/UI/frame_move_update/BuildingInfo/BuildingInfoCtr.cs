/*
 * Controls the building info screen by holding the selected city and building in a lazily created
 * model. It sends upgrade, downgrade, move and demolish requests as messages and reacts to
 * demolition events. upgradeBuild reads cityId and buildingId from Model, so those must be set
 * before it is called. The navigation methods act only when the view exists with a root object.
 */
using Data.Beans;
using Data.Types;
using DG.Tweening;
using Message;
using ZyGames.Framework.Common;
using ZyGames.Framework.Event;
using ZyGames.Framework.Model;

public class BuildingInfoModle
{
    public int cityId;
    public Message.Building buildingInfo;
    public int buildingId;
    public CityBuildEvent curBuildingEvent;
    public bool isLock = false;
}

public class BuildingInfoCtr : Controller<BuildingInfoCtr>
{
    public BuildingInfoView view;
    private BuildingInfoModle _model;
    /// <summary>
    /// Created on first read, so Model is never null unless null is assigned through the setter.
    /// </summary>
    public BuildingInfoModle Model
    {
        get
        {
            if( _model == null )
            {
                _model = new BuildingInfoModle();
            }
            return _model;
        }
        set { _model = value; }
    }

    // 升级或降级建筑
    public void upgradeBuild(CityBuildHandleType buildingHandleType)
    {
        reqUpgradeCityBuild( this.Model.cityId, this.Model.buildingId, buildingHandleType );
    }

    /// <summary>
    /// 升级、降级建筑
    /// </summary>
    private void reqUpgradeCityBuild(int cityId, int buildTechId, CityBuildHandleType type)
    {
        ReqUpgradeCityBuild reqUpgradeCityBuild = new ReqUpgradeCityBuild();
        reqUpgradeCityBuild.cityId = cityId;
        reqUpgradeCityBuild.buildTechId = buildTechId;
        reqUpgradeCityBuild.type = type;

        this.sendMessage( reqUpgradeCityBuild );
    }

    /// <summary>
    /// 拆除或移动建筑
    /// </summary>
    public void removeBuilding( int starId, Point point, long userId, int buildId, MapBuildHandleType type, string name, long evtId = 0)
    {
        reqBuildCommand(starId, point, userId, buildId, type, name, evtId);
    }
    /// <summary>
    /// 迁移或拆除城市建筑
    /// </summary>
    private void reqBuildCommand(int starId, Point point, long userId, int buildId, MapBuildHandleType type, string name, long evtId = 0)
    {
        // Copies each argument into the request unchanged; evtId is 0 when the caller leaves it
        // out.
        ReqBuildCommand req = new ReqBuildCommand();
        req.starId = starId;
        req.point = point;
        req.userId = userId;
        req.buildCId = buildId;
        req.type = type;
        req.name = name;
        req.eventId = evtId;

        this.sendMessage(req);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void onBack()
    {
        if( view != null && view.RootObject != null )
        {
            view.OnClose();
        }
    }

    /// <summary>
    /// 刷新界面拆除建筑
    /// </summary>
    /// <param name="evt"></param>
    public void refreshRemoveCity( MapBuildEvent evt )
    {
        if( evt != null )
        {
            // Events for other cities are ignored; the city id is read through the singleton
            // instance's model.
            if( evt.cityId == SingletonEx<BuildingInfoCtr>.instance.Model.cityId )
            {
                EnumMapElementType proType = RegionMapManager.instance.GetMapElementTypeById(evt.elementType);
                // Any element type other than BingZhan and FenJiDi closes this screen, the
                // building tree and the building interface; those two types only refresh the
                // view's removal state.
                if( proType != EnumMapElementType.BingZhan && proType != EnumMapElementType.FenJiDi )
                {
                    this.onBack();
                    SingletonEx<BuildingTreeCtr>.instance.onBack();
                    SingletonEx<BuildingInterfaceCtr>.instance.onBack();
                }
                else
                {
                    if( view != null )
                    {
                        view.refreshRemoveBuilding( evt );
                    }
                }
            }
        }
    }

    //跳转至条件建筑
    public void moveToConditionBuilding(int buildingId)
    {
        if( view != null && view.RootObject != null )
        {
            // Pops the current scene before the building tree moves to the target, such as the
            // required building id passed from LockConditionComp.
            Singleton<SceneManagerEx>.instance.PopScene();
            SingletonEx<BuildingTreeCtr>.instance.moveToDes( buildingId );
        }
    }
}
