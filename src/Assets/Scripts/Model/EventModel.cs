/*
 * EventModel groups event records into dictionaries that its constructor creates empty. March
 * events are keyed by string; map-building, city-building and draft events by long; soldier events
 * by int. MarchEvtModel wraps one MarchEvent. initMainEvt or initAttachEvt first fixes isMainEvt
 * and handleCoord, and then update stores the event. From the event and from isMainEvt, update
 * derives the ownership category, the lasting and countdown flags, the handle coordinate and
 * whether attach events should be created, so isMainEvt must be set before update runs.
 */
using System.Collections.Generic;
using Message;
using StringEx;
using UnityEngine;


public class EventModel
{
    public EventModel()
    {
        marchEventDic = new Dictionary<string, MarchEvtModel>();
        mapBuildEventDic = new Dictionary<long, MapBuildEvent>();
        cityBuildEventDic = new Dictionary<long, CityBuildEvent>();
        draftEventDic = new Dictionary<long, DraftEvent>();
        SoldierEventDic = new Dictionary<int, SoldierEvent>();
    }
    //采集，出征，撤退等事件
    public Dictionary<string, MarchEvtModel> marchEventDic { get; set; }

    //特殊的地图建筑升级事件
    public Dictionary<long, MapBuildEvent> mapBuildEventDic { get; set; }

    //特殊的城图建筑升级事件
    public Dictionary<long, CityBuildEvent> cityBuildEventDic { get; set; }

    public Dictionary<long, DraftEvent> draftEventDic { get; set; }

    public Dictionary<int, SoldierEvent> SoldierEventDic { get; set; }
}

public class MarchEvtModel
{
    #region 字段

    /// <summary>
    /// A new instance counts as the player's own until setEvtBelong reclassifies it.
    /// </summary>
    private EnumEvtBelong belong=EnumEvtBelong.own;

    public EnumEvtBelong Belong
    {
        get { return belong; }
        set {belong = value;}
    }

    public string evtStatusTxt
    {
        get
        {
            // Empty while no event has been stored; otherwise the stored type is mapped to
            // localized text on every read.
            return evtSD == null ? string.Empty : getEventStatusStr(evtSD.type);
        }
    }

    public MarchEvent evtSD;
    #endregion

    /// <summary>
    /// True only for a main event whose type is quartere, tunTian or sweeping.
    /// </summary>
    public bool isShouldCreateAttachEvt;
    public bool isDurabilityEvent = false;

    public bool isHaveCountDown = false;

    public bool isMainEvt = false;

    /// <summary>
    /// For an attach event this is the coordinate passed in; for a main event, setIsDurabilityEvent
    /// replaces it from the event's points.
    /// </summary>
    public Vector2 handleCoord;

    public void initAttachEvt(MarchEvent marchEvt, Vector2 handleCoord)
    {
        this.handleCoord = handleCoord;
        isMainEvt = false;
        this.update(marchEvt);
    }

    public void initMainEvt(MarchEvent marchEvt)
    {
        // Seeded with endPoint, but update then overwrites it: endPoint again for lasting types,
        // startPoint for all others.
        this.handleCoord = ToolsEx.pointToVec2(marchEvt.endPoint);
        isMainEvt = true;
        this.update(marchEvt);
    }
    /// <summary>
    /// Can be called again with a newer MarchEvent to refresh every derived field, keeping
    /// isMainEvt from the earlier init call; marchEvt must not be null because its fields are read
    /// directly.
    /// </summary>
    public void update(MarchEvent marchEvt)
    {
        this.evtSD = marchEvt;
        setEvtBelong(evtSD.userId, evtSD.unionId);
        this.setIsDurabilityEvent(evtSD);
        MarchEvtType evtType = (MarchEvtType)marchEvt.type;
        isShouldCreateAttachEvt = ((evtType == MarchEvtType.evtQuartere ||
            evtType == MarchEvtType.evtTunTian ||
            evtType == MarchEvtType.evtSweeping) && isMainEvt);
    }

    private void setIsDurabilityEvent(MarchEvent marchEvt)
    {
        // The lasting types are fightDraw, quartere, tunTian, training and dispatch; any other
        // type leaves the flag false.
        this.isDurabilityEvent = false;
        switch ((MarchEvtType)marchEvt.type)
        {
            case MarchEvtType.evtFightDraw:
            case MarchEvtType.evtQuartere:
            case MarchEvtType.evtTunTian:
            case MarchEvtType.evtTraining:
            case MarchEvtType.evtDispatch:
                isDurabilityEvent = true; break;
        }

        // Only fightDraw, tunTian and training qualify, and only on a main event; quartere and
        // dispatch are lasting but show no countdown.
        isHaveCountDown = this.isDurabilityEvent &&
            (MarchEvtType)marchEvt.type != MarchEvtType.evtQuartere &&
            (MarchEvtType)marchEvt.type != MarchEvtType.evtDispatch && this.isMainEvt;

        if (this.isMainEvt)
        {
            handleCoord = this.isDurabilityEvent ? ToolsEx.pointToVec2(evtSD.endPoint) : ToolsEx.pointToVec2(evtSD.startPoint);
        }
    }

    /// <summary>
    /// Checks run in order. The current user's own event wins. A union id of 0 gives other. A match
    /// with the player's union gives union. Only a foreign union triggers the relation lookup in
    /// DataMgr.
    /// </summary>
    private void setEvtBelong(long evtUserId,long unionId)
    {
        if (SingletonEx<DataMgr>.instance.user.userId == evtUserId)
        {
            Belong = EnumEvtBelong.own;
        }
        else if (unionId == 0)
        {
            Belong = EnumEvtBelong.other;
        }
        else if (unionId== SingletonEx<DataMgr>.instance.user.myUnion.unionId)
        {
            Belong = EnumEvtBelong.union;
        }
        else
        {
            UnionRelationType ur= SingletonEx<DataMgr>.instance.getUnionRelation(unionId);
            // peace, good and bad all give other; any other relation value leaves Belong at its
            // previous value.
            switch (ur)
            {
                case UnionRelationType.peace:
                    Belong = EnumEvtBelong.other;
                    break;
                case UnionRelationType.good:
                    Belong = EnumEvtBelong.other;
                    break;
                case UnionRelationType.bad:
                    Belong = EnumEvtBelong.other;
                    break;
            }
        }
    }

    /// <summary>
    /// Each listed type maps to its own language entry; eveOver yields an empty string, and any
    /// type not listed falls to the default entry.
    /// </summary>
    private string getEventStatusStr(MarchEvtType type)
    {
        string evtStatus = string.Empty;
        switch (type)
        {
            case MarchEvtType.evtGoOut:
                {
                    evtStatus = BeanFactory.getLanguageContent(10004);
                    break;
                }
            case MarchEvtType.evtGoBack:
                {
                    evtStatus = BeanFactory.getLanguageContent(30047);
                    break;
                }
            case MarchEvtType.eveOver:
                break;
            case MarchEvtType.evtFightDraw:
                {
                    evtStatus = BeanFactory.getLanguageContent(20241);
                    break;
                }
            case MarchEvtType.evtTunTian:
                {
                    evtStatus = BeanFactory.getLanguageContent(30049);
                    break;
                }
            case MarchEvtType.evtTraining:
                {
                    evtStatus = BeanFactory.getLanguageContent(30050);
                    break;
                }
            case MarchEvtType.evtSweeping:
                {
                    evtStatus = BeanFactory.getLanguageContent(20242);
                    break;
                }
            case MarchEvtType.evtQuartere:
                {
                    evtStatus = BeanFactory.getLanguageContent(30046);
                    break;
                }
            case MarchEvtType.evtDispatch:
                {
                    evtStatus = BeanFactory.getLanguageContent(30048);
                    break;
                }
            case MarchEvtType.evtDiscovery:
                {
                    evtStatus = BeanFactory.getLanguageContent(20243);
                    break;
                }
            default:
                {
                    evtStatus = BeanFactory.getLanguageContent(30001);
                    break;
                }

        }
        return evtStatus;
    }

}
