/*
 * Keeps the march and build events that affect one region-map tile and turns them into a 3D build
 * model, a status effect, garrison and fight-draw badges, and one countdown bar driven by a
 * repeating timer. updateData filters the incoming events into the marchEvts and buildEvts
 * dictionaries, keeping only durability events tied to a field, and calls displayeView when
 * anything was kept. displayeView destroys the previous temporary clones, picks one event per type
 * with the getMostTime helpers and passes them through handleFightDraw, handleCreateBuildShow,
 * handleZhuFangTonden, handleZhuFangShow and handleCountDownSlider. The countdown state
 * (remainTime, mTotalTime, timerId) is shared by countDownEvt, countdown and stopCountDown. reset
 * returns the component to a hidden state with no running timer.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapTileEvtComp : ComponentEx
{
    #region 成员变量

    /// <summary>
    /// Seconds left on the active countdown. countDownEvt sets it from the event's endTime, and
    /// countdown lowers it by one on each tick.
    /// </summary>
    public long remainTime;
    /// <summary>
    /// Full length of the active countdown in seconds, (endTime - startTime) / 1000 truncated. The
    /// slider value is (mTotalTime - remainTime) / mTotalTime.
    /// </summary>
    public long mTotalTime;
    /// <summary>
    /// Handle of the one-second timer from TimeInfoMgr. stopCountDown passes it back to StopTimer,
    /// so it must hold the latest AddTimer result for a restart to cancel the previous timer.
    /// </summary>
    public long timerId;
    int count;

    public int Count
    {
        get { return count; }
        set { count = value; }
    }

    [AutoSetGoProperty]
    public GameObject ue_marchFightDraw;

    [AutoSetGoProperty]
    public GameObject um_BuildEffect;

    [AutoSetGoProperty]
    public Transform ui_zhuShouObj;

    [AutoSetGoProperty]
    public Transform ui_zhuShouBgNum;

    [AutoSetGoProperty]
    public Text ui_zhuShouNum;

    [AutoSetGoProperty]
    public GameObject ue_evtStatusEft;

    [AutoSetGoProperty]
    public Transform ui_countDown;

    [AutoSetGoProperty]
    public Slider ui_countDownSlider;

    [AutoSetGoProperty]
    public Text ui_countDownText;

    [AutoSetGoProperty]
    public Image ui_typeImage;

    [AutoSetGoProperty]
    public Image ui_numImage;

    [AutoSetGoProperty]
    public Text ui_numText;

    /// <summary>
    /// 行军事件数据集合
    /// </summary>
    public Dictionary<long, MarchEvtModel> marchEvts;

    /// <summary>
    /// 建造事件数据集合
    /// </summary>
    public Dictionary<long, MapBuildEvent> buildEvts;

    /// <summary>
    /// 临时克隆的物体，方便重置刷新展示时回收
    /// </summary>
    public List<GameObject> tempCloneOjbs;

    /// <summary>
    /// 当前地砖坐标
    /// </summary>
    public Vector2 mCoord;

    /// <summary>
    /// 环绕坐标物体集合
    /// </summary>
    public Dictionary<string, GameObject> aroundCoordImages;


    /// <summary>
    /// The event that last drove the countdown when handleSliderIsShow was called with isSaveTopEvt
    /// set. It may be null, a MarchEvtModel or a MapBuildEvent, and showDefaultSlider re-shows it.
    /// </summary>
    object curTopEvt;

    /// <summary>
    /// Created on the first updateData that keeps an event and reused afterwards. reset disables
    /// it, and updateData starts it again on the tile's status anchor.
    /// </summary>
    UIFollowModel follow;
    /// <summary>
    /// Tile from the latest updateData. Its MCoord2 also becomes mCoord and the GameObject name.
    /// </summary>
    MapTile tile;

    #endregion 成员变量

    /// <summary>
    /// Hands go to AutoSetGoProperty, which the tagged fields above are marked for.
    /// setDefalutHideObj and reset dereference ui_countDown and ui_zhuShouObj without null checks,
    /// so those fields must be assigned before origin_Start runs.
    /// </summary>
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);

        // Puts the whole overlay under the map's march event handling layer before any event is
        // shown.
        SingletonEx<RegionMapviewCtr>.instance.addToLayer(this.gameObject, EnumMapLayer.marchEventHandleLayer);

        // The collections are created here rather than at declaration, so every method that reads
        // marchEvts, buildEvts or tempCloneOjbs depends on origin_Start having run first.
        aroundCoordImages = new Dictionary<string, GameObject>();

        marchEvts = new Dictionary<long, MarchEvtModel>();

        buildEvts = new Dictionary<long, MapBuildEvent>();

        tempCloneOjbs = new List<GameObject>();

        // Starts with the countdown, the garrison badge and all effects hidden; displayeView turns
        // on only what the current events need.
        setDefalutHideObj();
    }

    /// <summary>
    /// 设置默认隐藏的物体
    /// </summary>
    public void setDefalutHideObj()
    {
        // ui_countDown and ui_zhuShouObj are required. The three effects are checked for null
        // because they can be absent until setFightDrawEffectShow, handleCreateBuildShow or
        // setCenterCoordImage first creates them.
        ui_countDown.gameObject.SetActive(false);
        ui_zhuShouObj.gameObject.SetActive(false);

        if (ue_marchFightDraw != null)
        {
            ue_marchFightDraw.gameObject.SetActive(false);
        }
        if (ue_evtStatusEft != null)
        {
            ue_evtStatusEft.gameObject.SetActive(false);
        }
        if (um_BuildEffect != null)
        {
            um_BuildEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获取行军事件类型数量
    /// </summary>
    /// <param name="type">事件类型</param>
    /// <param name="belong"></param>
    /// <returns></returns>
    public int getMarchEvtCount(MarchEvtType type, EnumEvtBelong belong = EnumEvtBelong.invalid)
    {
        // Counts only main events (isMainEvt) of the given type. The default belong of invalid
        // counts every owner; any other value counts only events whose Belong matches. Example:
        // two own main garrison events plus one own non-main event give
        // getMarchEvtCount(evtQuartere, own) = 2.
        int retCount = 0;

        List<MarchEvtModel> evts = getMarchEvts(type);
        // getMarchEvts returns null, not an empty list, when nothing matches, so this check is the
        // empty case and the count stays 0.
        if (evts != null)
        {
            foreach (MarchEvtModel evt in evts)
            {
                if (evt.isMainEvt)
                {
                    if (belong == EnumEvtBelong.invalid)
                    {
                        retCount++;
                    }
                    else
                    {
                        if (belong == evt.Belong)
                        {
                            retCount++;
                        }
                    }
                }
            }
        }

        return retCount;
    }

    /// <summary>
    /// 获取给定类型行军事件
    /// </summary>
    /// <param name="type">事件类型</param>
    /// <returns>根据给定类型，返回的事件集合</returns>
    public List<MarchEvtModel> getMarchEvts(MarchEvtType type)
    {
        // The list is allocated only on the first match, so callers get null when marchEvts holds
        // no event of this type.
        List<MarchEvtModel> ret = null;
        foreach (MarchEvtModel evt in marchEvts.Values)
        {
            if (evt.evtSD.type == type)
            {
                if (ret == null)
                {
                    ret = new List<MarchEvtModel>();
                }
                ret.Add(evt);
            }
        }
        return ret;
    }

    /// <summary>
    /// 获取给定类型建造事件
    /// </summary>
    /// <param name="type">事件类型</param>
    /// <returns>根据给定类型，返回的事件集合</returns>
    public List<MapBuildEvent> getBuildEvts(MapBuildEvtType type)
    {
        // Same null-when-empty rule as getMarchEvts, here filtering buildEvts by
        // MapBuildEvent.type.
        List<MapBuildEvent> ret = null;
        foreach (MapBuildEvent evt in buildEvts.Values)
        {
            if (evt.type == type)
            {
                if (ret == null)
                {
                    ret = new List<MapBuildEvent>();
                }
                ret.Add(evt);
            }
        }
        return ret;
    }

    /// <summary>
    /// 获取事件类型对应图片
    /// </summary>
    /// <typeparam name="T">事件类型</typeparam>
    /// <param name="evt">事件</param>
    /// <returns></returns>
    public string getEvtTypeImageName<T>(T evt)
    {
        // Maps the event's type to a tile menu button id and returns that button's pic from the
        // bean table. Types without an assigned id keep -1, and the lookup result for that id
        // decides the outcome; a null bean gives string.Empty.
        string ret = string.Empty;
        int id = -1;

        // Only MarchEvtModel and MapBuildEvent are recognised. For any other T, including a null
        // evt, id stays -1.
        if (evt is MarchEvtModel)
        {
            MarchEvent march = (evt as MarchEvtModel).evtSD;
            switch (march.type)
            {
                case MarchEvtType.evtGoOut:
                    break;
                case MarchEvtType.evtGoBack:
                    break;
                case MarchEvtType.eveOver:
                    break;
                case MarchEvtType.evtFightDraw:
                    id = (int)EnumButtonEvent.TILE_SHOW_FIGHTDRAW;
                    break;
                case MarchEvtType.evtTunTian:
                    id = (int)EnumButtonEvent.TILE_SHOW_COLLECT_EVENT;
                    break;
                case MarchEvtType.evtTraining:
                    id = (int)EnumButtonEvent.SHOW_YANXI;
                    break;
                case MarchEvtType.evtSweeping:
                    break;
                case MarchEvtType.evtQuartere:
                    break;
                case MarchEvtType.evtDispatch:
                    break;
                default:
                    break;
            }
        }
        else if (evt is MapBuildEvent)
        {
            MapBuildEvent buildEvt = evt as MapBuildEvent;
            switch (buildEvt.type)
            {
                case MapBuildEvtType.end:
                    break;
                case MapBuildEvtType.build:
                    id = (int)EnumButtonEvent.TILE_SHOW_CREATE;
                    break;
                case MapBuildEvtType.upgrade:
                    break;
                case MapBuildEvtType.dismantle:
                    id = (int)EnumButtonEvent.TILE_SHOW_DISMANTLE;
                    break;
                case MapBuildEvtType.giveUp:
                    id = (int)EnumButtonEvent.TILE_SHOW_ABANDON;
                    break;
                default:
                    break;
            }
        }
        t_battleButtonBean bean = BeanFactory.getTileMenuButton(id);
        if (bean != null)
        {
            ret = bean.pic;
        }
        return ret;
    }

    /// <summary>
    /// 设置物体至地图指定层，并移动至指定坐标
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="coord">坐标</param>
    /// <param name="layer">地图层级</param>
    public void setObjToLayerAtCoord(GameObject obj, Vector2 coord, EnumMapLayer layer, bool isRotaion = false)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// 设置3D物体至地图指定层，并移动至指定坐标
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="coord">坐标</param>
    /// <param name="layer">地图层级</param>
    public void setObjTo3DLayerAtCoord(GameObject obj, Vector2 coord, bool isRotaion = false, EnumMap3DLayer layer = EnumMap3DLayer.ground)
    {
        // Used for the build model, the status effect and the fight-draw effect. The object is
        // activated only after the region map view controller has placed it.
        SingletonEx<RegionMapviewCtr>.instance.addTo3DLayer(obj, coord, 0f, EnumMap3DLayer.ground);
        obj.SetActive(true);
    }

    public void refreshView()
    {
        // Public entry that rebuilds the whole overlay through displayeView.
        displayeView();
    }

    public void destroyCloneOjbs()
    {
        // Destroys every clone made by getZhuShouObj and handleFightDrawIconAndCount.
        // DestroyImmediate removes them at once, before displayeView builds the new badges in the
        // same pass.
        foreach (GameObject go in tempCloneOjbs)
        {
            GameObject.DestroyImmediate(go);
        }
        // Emptying the list keeps later calls from touching objects that are already destroyed.
        tempCloneOjbs.Clear();
    }

    public void reset()
    {
        // Returns the component to idle: clones destroyed, root hidden, follow disabled, effect
        // and UI parts moved back under the root, all parts hidden and the timer stopped. The
        // event dictionaries are not cleared here; the next updateData clears them.
        destroyCloneOjbs();
        this.gameObject.SetActive(false);

        if (follow != null)
        {
            follow.enabled = false;
        }

        if (ue_marchFightDraw != null)
        {
            // With these parts back under the root, deactivating the root also hides them,
            // wherever they were attached while shown.
            ue_marchFightDraw.transform.SetParent(this.gameObject.transform);
        }
        if (um_BuildEffect != null)
        {
            um_BuildEffect.transform.SetParent(this.gameObject.transform);
        }
        if (ue_evtStatusEft != null)
        {
            ue_evtStatusEft.transform.SetParent(this.gameObject.transform);
        }
        ui_countDown.SetParent(this.gameObject.transform);
        ui_zhuShouObj.SetParent(this.gameObject.transform);

        setDefalutHideObj();

        // Stopping the timer keeps countdown from updating the slider after it is hidden.
        stopCountDown();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="tile">地砖</param>
    /// <param name="evts">当前地砖行军事件集合</param>
    /// <param name="buildEvt">当前地砖建造事件</param>
    public void updateData(MapTile tile, MarchEvtModel[] evts, MapBuildEvent buildEvt)
    {
        // Both dictionaries are cleared before filtering, and each isHandle method clears its own
        // dictionary again, so an update always replaces the tile's events instead of merging them
        // with earlier ones.
        resetData();

        this.tile = tile;
        // Naming the GameObject after the tile coordinate tells the overlays apart in the
        // hierarchy.
        this.gameObject.name = tile.MCoord2.ToString();
        mCoord = tile.MCoord2;

        // Both handlers run whatever the other returns, so both dictionaries are filled before the
        // view is built.
        bool isMarch = isHandleMarchEvent(evts);
        bool isBuild = isHandleBuildEvent(buildEvt);

        // When neither set keeps an event, displayeView is not called and the view, including its
        // active state, is left as it was.
        if (isMarch || isBuild)
        {
            if (follow == null)
            {
                follow = gameObject.getOrAddComponent<UIFollowModel>();
            }
            // Anchors the overlay to the tile model's status position. The follow component is
            // created once and started again on every update that keeps events.
            follow.DoStart(tile.tile3D.uf_tileEvtStatusPos, true, true);

            displayeView();
        }
    }

    void resetData()
    {
        marchEvts.Clear();
        buildEvts.Clear();
    }

    /// <summary>
    /// Reprocesses only march events and redraws when any are kept. Because isHandleMarchEvent
    /// clears only marchEvts, the stored build events stay as they were.
    /// </summary>
    void updateMarchData(MarchEvtModel[] evts)
    {
        if (isHandleMarchEvent(evts))
        {
            displayeView();
        }
    }

    /// <summary>
    /// Reprocesses only the build event and redraws when it is kept. marchEvts is not touched.
    /// </summary>
    void updateBuildData(MapBuildEvent evt)
    {
        if (isHandleBuildEvent(evt))
        {
            displayeView();
        }
    }

    /// <summary>
    /// 处理行军事件
    /// </summary>
    /// <param name="evts">服务器推送行军事件</param>
    /// <returns>是否处理了事件</returns>
    public bool isHandleMarchEvent(MarchEvtModel[] evts)
    {
        // Returns true when at least one incoming event is stored or matches an entry already
        // stored in this pass. evts must not be null, because the foreach would throw.
        bool isDurabilityEvent = false;
        bool isHandleData = false;
        // Because the dictionary is cleared first, getMarchEvt below finds an entry only when the
        // same uId appeared earlier in this same array.
        marchEvts.Clear();

        foreach (MarchEvtModel evtModel in evts)
        {
            // Only durability events bound to a field (filedType not noField) are stored. Any
            // other event is either skipped or removes the stored entry with the same uId.
            isDurabilityEvent = evtModel.isDurabilityEvent;
            MarchEvtModel curEvtModel = getMarchEvt(evtModel.evtSD.uId);
            bool isAddData = true;
            if (curEvtModel == null)
            {
                // Example: [A uId 5, durable with a field; B uId 7, not durable] stores A, skips B
                // and returns true. [B] alone stores nothing and returns false.
                if (isDurabilityEvent && evtModel.evtSD.filedType != EnumFieldType.noField)
                {
                    marchEvts[evtModel.evtSD.uId] = evtModel;
                }
                else
                {
                    isAddData = false;
                }
            }
            else
            {
                // For a repeated uId, a durable field event replaces the stored one and any other
                // event removes it. isAddData stays true in both cases, so the call reports
                // handled data even when the repeat removed the entry.
                if (isDurabilityEvent && evtModel.evtSD.filedType != EnumFieldType.noField)
                {
                    replaceMarchEvent(evtModel);
                }
                else
                {
                    removeMarchEvt(evtModel.evtSD.uId);
                }
            }
            if (isAddData)
            {
                isHandleData = true;
            }
        }

        return isHandleData;
    }

    /// <summary>
    /// 处理建造事件
    /// </summary>
    /// <param name="evt">事件</param>
    /// <returns>返回是否有效事件</returns>
    public bool isHandleBuildEvent(MapBuildEvent evt)
    {
        // Starts true and drops to false for a null event, or for one that is not a durability
        // event with a field. buildEvts is cleared just before getBuildEvt, so for this single
        // event only the store-or-skip branch can apply.
        bool isHandleData = true;
        buildEvts.Clear();

        if (evt == null)
        {
            isHandleData = false;
        }
        else
        {
            MapBuildEvent curEvt = getBuildEvt(evt.uId);
            // March events carry their own isDurabilityEvent flag, but build events are classified
            // through MarchPathMgr.
            bool isDurabilityEvent = SingletonTemplate<MarchPathMgr>.Singleton.isDurabilityEvent(evt);

            if (curEvt == null)
            {
                if (isDurabilityEvent && evt.filedType != EnumFieldType.noField)
                {
                    buildEvts[evt.uId] = evt;
                }
                else
                {
                    isHandleData = false;
                }
            }
            else
            {
                if (isDurabilityEvent && evt.filedType != EnumFieldType.noField)
                {
                    replaceBuildEvent(evt);
                }
                else
                {
                    removeBuildEvt(evt.uId);
                }
            }
        }

        return isHandleData;
    }

    /// <summary>
    /// 移除机遇事件行军事件
    /// </summary>
    /// <param name="evtId"></param>
    void removeMarchEvt(long evtId)
    {
        // Ids that are not stored are ignored.
        if (marchEvts.ContainsKey(evtId))
        {
            marchEvts.Remove(evtId);
        }
    }

    /// <summary>
    /// 替换机遇行军事件为当前行军事件
    /// </summary>
    /// <param name="evt">当前事件</param>
    bool replaceMarchEvent(MarchEvtModel evt)
    {
        bool isReplaceData = false;
        // Overwrites only an existing entry; an unknown uId leaves marchEvts unchanged and returns
        // false.
        if (marchEvts.ContainsKey(evt.evtSD.uId))
        {
            marchEvts[evt.evtSD.uId] = evt;
            isReplaceData = true;
        }
        return isReplaceData;
    }

    /// <summary>
    /// 移除机遇事件建造事件
    /// </summary>
    /// <param name="evtId"></param>
    void removeBuildEvt(long evtId)
    {
        if (buildEvts.ContainsKey(evtId))
        {
            buildEvts.Remove(evtId);
        }
    }

    /// <summary>
    /// 替换机遇建造事件为当前建造事件
    /// </summary>
    /// <param name="evt">当前事件</param>
    bool replaceBuildEvent(MapBuildEvent evt)
    {
        bool isReplaceData = false;
        // Overwrites only an existing entry; an unknown uId leaves buildEvts unchanged and returns
        // false.
        if (buildEvts.ContainsKey(evt.uId))
        {
            buildEvts[evt.uId] = evt;
            isReplaceData = true;
        }
        return isReplaceData;
    }

    /// <summary>
    /// 获取行军事件
    /// </summary>
    /// <param name="evtId">行军事件id</param>
    /// <param name="isMainEvt">是否主事件</param>
    /// <returns></returns>
    public MarchEvtModel getMarchEvt(long evtId, bool isMainEvt = true)
    {
        // Looks up by id alone and returns null when the id is not stored.
        if (marchEvts.ContainsKey(evtId))
        {
            return marchEvts[evtId];
        }
        return null;
    }

    /// <summary>
    /// 获取建造事件
    /// </summary>
    /// <param name="evtId">建造事件id</param>
    /// <returns></returns>
    public MapBuildEvent getBuildEvt(long evtId)
    {
        if (buildEvts.ContainsKey(evtId))
        {
            return buildEvts[evtId];
        }
        return null;
    }

    /// <summary>
    /// 界面展示
    /// </summary>
    public void displayeView()
    {
        // If the script environment has a type named after this class's full name plus "_L", and
        // this component has an lsInstance, the call goes to that type's displayeView and nothing
        // below runs.
        CLRSharp.ICLRType eComp = LSHelp.env.GetType(this.GetType().FullName + "_L");
        if (eComp != null && lsInstance != null)
        {
            LSHelp.CallMethod(eComp, lsInstance, "displayeView", CLRSharp.MethodParamList.constEmpty(), new object[0]);
            return;
        }

        // The root is activated and the previous pass's clones are destroyed before anything is
        // rebuilt, so the fight-draw and garrison badges created below are the only clones left.
        this.gameObject.SetActive(true);
        destroyCloneOjbs();

        MarchEvtModel fightDrawEvt = getMostTimeFightDrawEvt();
        handleFightDraw(fightDrawEvt);

        // The build model follows the chosen create event. The chosen dismantle, give-up, collect,
        // training and garrison events only feed the status effect and the countdown.
        MapBuildEvent createEvt = getMostTimeCreateEvt();
        handleCreateBuildShow(createEvt);

        MapBuildEvent dismantleEvt = getMostTimeDismantleEvt();
        MapBuildEvent giveUpEvt = getMostTimeGiveUpEvt();
        MarchEvtModel collectEvt = getMostTimeCollectEvt();
        MarchEvtModel yanXiEvt = getMostTimeYanXiEvt();
        MarchEvtModel zhushouEvt = getMostTimeZhuShou();
        // While a create event exists, the status effect gets no event and is hidden. Otherwise
        // the garrison, training and collect events compete inside handleZhuFangTonden.
        if (createEvt != null)
        {
            handleZhuFangTonden();
        }
        else
        {
            handleZhuFangTonden(zhushouEvt, yanXiEvt, collectEvt);
        }
        // Non-main garrison and collect events still reach handleZhuFangTonden, where
        // setCenterCoordImage gives them the "_2" effect variant. They are dropped here so they
        // cannot drive the countdown; the training event is passed on unfiltered.
        if (zhushouEvt != null && zhushouEvt.isMainEvt == false)
        {
            zhushouEvt = null;
        }
        if (collectEvt != null && collectEvt.isMainEvt == false)
        {
            collectEvt = null;
        }
        // The garrison badges are rebuilt from every main garrison event, whichever single event
        // was chosen above.
        handleZhuFangShow();

        // handleCountDownSlider picks one event for the shared countdown and records it as
        // curTopEvt.
        handleCountDownSlider(zhushouEvt, yanXiEvt, collectEvt, giveUpEvt, dismantleEvt, createEvt, fightDrawEvt);
    }

    /// <summary>
    /// 获取时间点最多的战平事件
    /// </summary>
    /// <returns></returns>
    public MarchEvtModel getMostTimeFightDrawEvt()
    {
        // Each getMostTime wrapper fixes the type for getMostTimeMarchEvt or getMostTimeBuildEvt,
        // and those two apply different selection rules.
        return getMostTimeMarchEvt(MarchEvtType.evtFightDraw);
    }

    /// <summary>
    /// 获取时间点最多的创建事件
    /// </summary>
    /// <returns></returns>
    public MapBuildEvent getMostTimeCreateEvt()
    {
        return getMostTimeBuildEvt(MapBuildEvtType.build);
    }

    /// <summary>
    /// 获取时间点最多的拆除事件
    /// </summary>
    /// <returns></returns>
    public MapBuildEvent getMostTimeDismantleEvt()
    {
        return getMostTimeBuildEvt(MapBuildEvtType.dismantle);
    }

    /// <summary>
    /// 获取时间点最多的弃置事件
    /// </summary>
    /// <returns></returns>
    public MapBuildEvent getMostTimeGiveUpEvt()
    {
        return getMostTimeBuildEvt(MapBuildEvtType.giveUp);
    }

    /// <summary>
    /// 获取时间点最多的收集（屯田）事件
    /// </summary>
    /// <returns></returns>
    public MarchEvtModel getMostTimeCollectEvt()
    {
        return getMostTimeMarchEvt(MarchEvtType.evtTunTian);
    }

    /// <summary>
    /// 获取时间点最多的演习（操练）事件
    /// </summary>
    /// <returns></returns>
    public MarchEvtModel getMostTimeYanXiEvt()
    {
        return getMostTimeMarchEvt(MarchEvtType.evtTraining);
    }

    public MarchEvtModel getMostTimeZhuShou()
    {
        return getMostTimeMarchEvt(MarchEvtType.evtQuartere);
    }

    /// <summary>
    /// 获取最多时间点行军事件
    /// </summary>
    /// <param name="type">行军类型</param>
    /// <returns>结果</returns>
    public MarchEvtModel getMostTimeMarchEvt(MarchEvtType type)
    {
        // Prefers events owned by the current user, then the smallest remaining time within the
        // same ownership group. maxTime holds the remaining time of the current pick, and ties
        // keep the earlier event.
        long userId = SingletonEx<DataMgr>.instance.user.userId;
        List<MarchEvtModel> evts = getMarchEvts(type);
        MarchEvtModel ret = null;
        long maxTime = -1;

        if (evts != null)
        {
            for (int i = 0; i < evts.Count; i++)
            {
                MarchEvtModel evt = evts[i];
                long remainTime = getRemainTime(evt.evtSD);
                if (ret != null)
                {
                    bool isRetOwn = ret.evtSD.userId == userId;
                    bool isCurOwn = evt.evtSD.userId == userId;
                    // Example: A other 50 s, B own 200 s, C own 100 s, D other 10 s. A is taken
                    // first, B replaces it as an own event, C replaces B since 100 < 200, and D is
                    // skipped because an own pick never yields to another user's event. Result: C.
                    if (isRetOwn == false && isCurOwn != false)
                    {
                        maxTime = remainTime;
                        ret = evt;
                    }
                    else if (isRetOwn && isCurOwn != false || isRetOwn == false && isCurOwn == false)
                    {
                        if (remainTime < maxTime)
                        {
                            maxTime = remainTime;
                            ret = evt;
                        }
                    }
                }
                else
                {
                    maxTime = remainTime;
                    ret = evt;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// 获取最多时间点建造事件
    /// </summary>
    /// <param name="type">建造事件类型</param>
    /// <returns>结果</returns>
    public MapBuildEvent getMostTimeBuildEvt(MapBuildEvtType type)
    {
        MapBuildEvent ret = null;
        // Uses a different rule from the march version. The first event is taken only if its
        // remaining time is at least 0, since it must beat the initial -1. While the pick belongs
        // to another user, any later event replaces it; once the pick is the user's own, only a
        // larger remaining time replaces it.
        long userId = SingletonEx<DataMgr>.instance.user.userId;
        List<MapBuildEvent> evts = getBuildEvts(type);
        long maxTime = -1;

        if (evts != null)
        {
            for (int i = 0; i < evts.Count; i++)
            {
                MapBuildEvent evt = evts[i];
                long remainTime = getRemainTime(evt);
                if (ret != null)
                {
                    // Example: A other 30 s, B own 10 s, C other 5 s, D own 40 s. A is taken, B
                    // replaces it because A is not own, C is skipped because 10 < 5 fails, and D
                    // replaces B because 10 < 40. Result: D. The candidate's owner is never
                    // checked.
                    if (ret.userId != userId)
                    {
                        maxTime = remainTime;
                        ret = evt;
                    }
                    else if (maxTime < remainTime)
                    {
                        maxTime = remainTime;
                        ret = evt;
                    }
                }
                else if (maxTime < remainTime)
                {
                    maxTime = remainTime;
                    ret = evt;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 处理行军和建造倒计时显示 ： 显示优先顺序为（升序）：1 行军 2 放弃等
    /// </summary>
    /// <param name="zhuFangEvt"></param>
    /// <param name="yanXiEvt"></param>
    /// <param name="collectEvt"></param>
    /// <param name="giveupEvt"></param>
    /// <param name="dismantleEvt"></param>
    /// <param name="createEvt"></param>
    public void handleCountDownSlider(MarchEvtModel zhuFangEvt, MarchEvtModel yanXiEvt, MarchEvtModel collectEvt, MapBuildEvent giveupEvt, MapBuildEvent dismantleEvt, MapBuildEvent createEvt, MarchEvtModel fightDrawEvt)
    {
        // Later checks override earlier ones. From lowest to highest the priority is garrison,
        // training, collect, then the build events give-up, dismantle and create (each clears the
        // march choice), then fight draw, which clears the build choice. At most one of marchEvt
        // and tileEvt is non-null afterwards.
        MarchEvtModel marchEvt = null;
        MapBuildEvent tileEvt = null;

        #region 行军倒计时

        if (zhuFangEvt != null)
        {
            marchEvt = zhuFangEvt;
        }

        if (yanXiEvt != null)
        {
            marchEvt = yanXiEvt;
        }

        if (collectEvt != null)
        {
            marchEvt = collectEvt;
        }

        #endregion 行军倒计时

        #region 建造倒计时

        if (giveupEvt != null)
        {
            tileEvt = giveupEvt;
            marchEvt = null;
        }

        if (dismantleEvt != null)
        {
            tileEvt = dismantleEvt;
            marchEvt = null;
        }

        if (createEvt != null)
        {
            tileEvt = createEvt;
            marchEvt = null;
        }

        if (fightDrawEvt != null)
        {
            marchEvt = fightDrawEvt;
            tileEvt = null;
        }

        #endregion 建造倒计时

        // With nothing chosen, handleSliderIsShow(null, true) still runs, so curTopEvt is cleared,
        // the countdown is hidden and the timer stops. Example: collect plus create gives create;
        // adding a fight draw gives the fight draw.
        if (tileEvt == null && marchEvt == null)
        {
            handleSliderIsShow(marchEvt, true);
        }
        else
        {
            if (marchEvt != null)
            {
                handleSliderIsShow(marchEvt, true);
            }

            if (tileEvt != null)
            {
                handleSliderIsShow(tileEvt, true);
            }
        }
    }

    /// <summary>
    /// 显示默认倒计时，handleSliderIsShow(curTopEvt)；
    /// </summary>
    public void showDefaultSlider()
    {
        // Re-applies the last saved top event without saving it again; a null curTopEvt hides the
        // countdown.
        handleSliderIsShow(curTopEvt);
    }

    /// <summary>
    /// 处理倒计时显示
    /// </summary>
    /// <param name="evt">事件模型</param>
    /// <param name="isSaveTopEvt">是否保存当前最高优先级事件</param>
    public void handleSliderIsShow<T>(T evt, bool isSaveTopEvt = false)
    {
        // The event is saved before the visibility checks, so an event that turns out hidden still
        // becomes curTopEvt.
        if (isSaveTopEvt)
        {
            curTopEvt = evt;
        }
        bool isShow = false;
        // March events show when isHaveCountDown is set, and build events when MarchPathMgr
        // classes them as durability events. Null or any other type hides the countdown and stops
        // the timer.
        if (evt != null)
        {
            if (evt is MarchEvtModel)
            {
                var model = evt as MarchEvtModel;
                isShow = model.isHaveCountDown;
            }
            else if (evt is MapBuildEvent)
            {
                isShow = SingletonTemplate<MarchPathMgr>.Singleton.isDurabilityEvent(evt as MapBuildEvent);
            }
        }
        if (!isShow)
        {
            isShowCountDownSlider(false);
            isShowCountDownNumber(false, 0);
            stopCountDown();
            return;
        }

        long userId = SingletonEx<DataMgr>.instance.user.userId;
        bool isMyEvt = false;
        long startTime = 0, endTime = 0;
        // The countdown root is activated and the slider reset to 0 before the number and slider
        // parts are decided for the event's type.
        ui_countDown.gameObject.SetActive(true);
        ui_countDownSlider.value = 0;

        if (evt is MarchEvtModel)
        {
            MarchEvent MarchEvt = (evt as MarchEvtModel).evtSD;
            startTime = MarchEvt.startTime;
            endTime = MarchEvt.endTime;
            isMyEvt = MarchEvt.userId == userId;
            // The type image and count show only for the user's own events that are not garrisons;
            // the fight-draw clause adds no further case. The count is the number of the user's
            // main events of that type, and the slider follows the same rule.
            isShowCountDownNumber((MarchEvt.type == MarchEvtType.evtFightDraw && isMyEvt != false) || (isMyEvt && MarchEvt.type != MarchEvtType.evtQuartere), getMarchEvtCount(MarchEvt.type, EnumEvtBelong.own));
            isShowCountDownSlider(isMyEvt && MarchEvt.type != MarchEvtType.evtQuartere);
        }
        else if (evt is MapBuildEvent)
        {
            MapBuildEvent buildEvent = evt as MapBuildEvent;
            startTime = buildEvent.startTime;
            endTime = buildEvent.endTime;
            isMyEvt = buildEvent.userId == userId;
            // Build events show the image without a count, and the slider only when the current
            // user owns the event.
            isShowCountDownNumber(isMyEvt, 0);
            isShowCountDownSlider(isMyEvt);
        }

        // The type image and timer are set even when the number and slider parts were hidden
        // above, so another user's event still starts countDownEvt.
        setEvtTypeImage<T>(evt);
        countDownEvt(startTime, endTime);
    }

    /// <summary>
    /// 设置事件倒计时类型图片
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="evt"></param>
    public void setEvtTypeImage<T>(T evt)
    {
        // The sprite name comes from the tile menu button table through getEvtTypeImageName, and
        // the image then takes its native size.
        string spriteName = getEvtTypeImageName<T>(evt);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_typeImage, spriteName);
        WindowEventExtension.setNativeSize(ui_typeImage.gameObject);
    }

    /// <summary>
    /// 获取剩余时间
    /// </summary>
    /// <param name="evt">事件模型</param>
    /// <returns>剩余时间</returns>
    public long getRemainTime(MarchEvent evt)
    {
        // Returns whole seconds until endTime, truncated toward zero, or -1 for a null event; a
        // past endTime gives a negative value. Example: endTime 90,500 ms after now gives 90.5,
        // stored as 90.
        long ret = -1;
        if (evt != null)
        {
            long nowTime = TimeUtils.currentMilliseconds(false);
            ret = (long)((evt.endTime - nowTime) * 0.001f);
        }
        return ret;
    }

    /// <summary>
    /// Same conversion as the march overload, applied to a build event's endTime.
    /// </summary>
    public long getRemainTime(MapBuildEvent evt)
    {
        long ret = -1;
        if (evt != null)
        {
            long nowTime = TimeUtils.currentMilliseconds(false);
            ret = (long)((evt.endTime - nowTime) * 0.001f);
        }
        return ret;
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    /// <param name="startTime">开始时间</param>
    /// <param name="endTime">结束时间</param>
    public void countDownEvt(long startTime, long endTime)
    {
        // Any running timer is stopped first, so at most one countdown callback is registered per
        // component. With endTime 0 or below no timer starts, and the text and slider keep their
        // previous values.
        stopCountDown();
        if (endTime > 0)
        {
            timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, countdown, -1, string.Empty);
            // Example: startTime 0, endTime 120,000 and now 30,000 ms give mTotalTime 120,
            // remainTime 90, curPassTime 30 and a slider value of 0.25. The text shows 90 s in
            // HH-MM-SS form.
            mTotalTime = (long)((endTime - startTime) * 0.001f);
            long nowTime = TimeUtils.currentMilliseconds(false);
            remainTime = (long)((endTime - nowTime) * 0.001f);
            long curPassTime = mTotalTime - remainTime;
            ui_countDownText.text = StringUtils.NumberTimeFormat(remainTime * 1000, "HH-MM-SS");
            float value = (float)curPassTime / mTotalTime;
            ui_countDownSlider.value = value;
        }
    }

    /// <summary>
    /// 倒数计时
    /// </summary>
    public void countdown()
    {
        // Runs on each timer tick and lowers the stored seconds instead of re-reading the clock.
        // When remainTime drops below 0 the timer stops and the last shown values stay; otherwise
        // the text and slider use the same formula as countDownEvt.
        remainTime -= 1;
        if (remainTime < 0)
        {
            stopCountDown();
        }
        else
        {
            ui_countDownText.text = StringUtils.NumberTimeFormat(remainTime * 1000, "HH-MM-SS");
            long curPassTime = mTotalTime - remainTime;
            ui_countDownSlider.value = (float)curPassTime / mTotalTime;
        }
    }

    /// <summary>
    /// 是否有地砖事件
    /// </summary>
    public bool isHaveTileEvents()
    {
        // True when either dictionary still holds an event after the last update.
        bool ret = true;
        if (marchEvts.Count <= 0 && buildEvts.Count <= 0)
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// 是否显示倒计时滑块
    /// </summary>
    public void isShowCountDownSlider(bool isShow)
    {
        ui_countDownSlider.gameObject.SetActive(isShow);
        ui_countDownText.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 是否显示倒计时数量
    /// </summary>
    public void isShowCountDownNumber(bool isShow, int count = 0)
    {
        // All three parts follow isShow first. When shown, the number badge stays only for a count
        // above 1, so 0 or 1 leaves just the type image. Example: count 3 shows "3", count 1 shows
        // the icon alone.
        ui_typeImage.gameObject.SetActive(isShow);
        ui_numImage.gameObject.SetActive(isShow);
        ui_numText.gameObject.SetActive(isShow);
        if (isShow)
        {
            if (count > 0)
            {
                if (count > 1)
                {
                    ui_numImage.gameObject.SetActive(true);
                    ui_numText.gameObject.SetActive(true);
                    ui_numText.text = count.ToString();
                }
                else
                {
                    ui_numImage.gameObject.SetActive(false);
                    ui_numText.gameObject.SetActive(false);
                }
            }
            else
            {
                ui_numImage.gameObject.SetActive(false);
                ui_numText.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置倒计时滑块位置
    /// </summary>
    /// <param name="coord"></param>
    public void setSliderCoord(Vector2 coord)
    {
        setObjToLayerAtCoord(ui_countDown.gameObject, coord, EnumMapLayer.marchCountDownLayer, true);
    }

    /// <summary>
    /// 停止倒计时
    /// </summary>
    public void stopCountDown()
    {
        // Called before every new countdown, from reset, and when the countdown is hidden or runs
        // out. timerId keeps its old value afterwards.
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
    }

    /// <summary>
    /// 获取周围坐标
    /// </summary>
    /// <param name="coord"></param>
    /// <returns></returns>
    public List<Vector2> getAroundCoords(Vector2 coord, MarchEvtType type)
    {
        // Filters the controller's surrounding coordinates by event type. For tun tian it keeps
        // tiles owned by the current user whose element type is res; for garrison it keeps tiles
        // whose unionId equals the user's union id. Any other type returns an empty list, and
        // tiles without map info are skipped.
        List<Vector2> coords = SingletonEx<RegionMapviewCtr>.instance.getAroundCoords(coord);
        List<Vector2> retList = new List<Vector2>();
        for (int i = 0; i < coords.Count; i++)
        {
            MapTileInfo tileInfo = SingletonEx<RegionMapviewCtr>.instance.GetMapInfoByCoor(coords[i]);
            bool isElement = false;

            switch (type)
            {
                case MarchEvtType.evtTunTian:
                    if (tileInfo != null && tileInfo.playerId == SingletonEx<DataMgr>.instance.user.userId && RegionMapManager.instance.GetMapElementTypeById(tileInfo.elementType) == EnumMapElementType.res)
                    {
                        isElement = true;
                    }
                    break;
                case MarchEvtType.evtQuartere:
                    if (tileInfo != null)
                    {
                        // myUnion is dereferenced for every tile with map info, so this branch
                        // needs the user to have a union object.
                        if (tileInfo.unionId.Equals(SingletonEx<DataMgr>.instance.user.myUnion.unionId))
                        {
                            isElement = true;
                        }
                    }
                    break;
            }

            if (isElement)
            {
                retList.Add(coords[i]);
            }
        }

        return retList;
    }

    public void handleCreateBuildShow(MapBuildEvent evt)
    {
        if (evt != null)
        {
            // Picks a model name from the element type being built. Only FenJiDi and BingZhan have
            // a name; other types keep string.Empty.
            string curBuildName = string.Empty;
            EnumMapElementType curElementType = RegionMapManager.instance.GetMapElementTypeById(evt.elementType);
            switch (curElementType)
            {
                case EnumMapElementType.FenJiDi:
                    curBuildName = "city_130100";
                    break;
                case EnumMapElementType.BingZhan:
                    curBuildName = "build_140100";
                    break;
                default:
                    break;
            }
            // The model is created on first use and reused while its name matches. A different
            // element type destroys it and instantiates the other model, whose name is set so the
            // next comparison works.
            if (um_BuildEffect == null)
            {
                um_BuildEffect = SingletonTemplate<Res>.Singleton.InstantiateModel(curBuildName);
                um_BuildEffect.gameObject.name = curBuildName;
            }
            else
            {
                if (!um_BuildEffect.name.Equals(curBuildName))
                {
                    GameObject.DestroyImmediate(um_BuildEffect);
                    um_BuildEffect = SingletonTemplate<Res>.Singleton.InstantiateModel(curBuildName);
                    um_BuildEffect.gameObject.name = curBuildName;
                }
            }
            setObjTo3DLayerAtCoord(um_BuildEffect, mCoord, false, EnumMap3DLayer.ground);
        }
        else
        {
            // Without a create event the model is only hidden, not destroyed, so a later create
            // event can reuse it.
            if (um_BuildEffect != null)
            {
                um_BuildEffect.SetActive(false);
            }
        }
    }

    public void handleZhuFangShow()
    {
        setZhuShouImage(mCoord);
    }

    public void setZhuShouImage(Vector2 coord)
    {
        // Counts main garrison events per owner group. Groups with zero are left out, so
        // handleZhuShouCount builds badges only for groups that are present. Example: 2 own and 1
        // other give {own: 2, other: 1}.
        int ownCount = getMarchEvtCount(MarchEvtType.evtQuartere, EnumEvtBelong.own);
        int unioncount = getMarchEvtCount(MarchEvtType.evtQuartere, EnumEvtBelong.union);
        int otherCount = getMarchEvtCount(MarchEvtType.evtQuartere, EnumEvtBelong.other);

        Dictionary<EnumEvtBelong, int> zhuShou = new Dictionary<EnumEvtBelong, int>();
        if (ownCount > 0)
        {
            zhuShou[EnumEvtBelong.own] = ownCount;
        }
        if (unioncount > 0)
        {
            zhuShou[EnumEvtBelong.union] = unioncount;
        }
        if (otherCount > 0)
        {
            zhuShou[EnumEvtBelong.other] = otherCount;
        }

        handleZhuShouCount(zhuShou);
    }

    /// <summary>
    /// 设置驻守图标和数量
    /// </summary>
    /// <param name="zhuShou">驻守信息</param>
    public void handleZhuShouCount(Dictionary<EnumEvtBelong, int> zhuShou)
    {
        if (zhuShou.Values.Count < 0)
        {
            ui_zhuShouObj.gameObject.SetActive(false);
            return;
        }
        // Each owner group gets its own badge from getZhuShouObj at a fixed offset: own (0, -60),
        // union (-16, -44), other (-32, -28), stepping 16 units left and up per group. An empty
        // dictionary creates no badge.
        int i = 0;
        foreach (EnumEvtBelong belongKey in zhuShou.Keys)
        {
            GameObject zhuShuouObj = getZhuShouObj();
            zhuShuouObj.name = zhuShuouObj.name + "驻守";
            i++;
            int value = zhuShou[belongKey];
            // The badge object needs children named zhuShouBgNum, zhuShouTypeImage and zhuShouNum,
            // because the results are used without null checks.
            Transform bgNumImage = ToolsEx.FindScriptInChilds<Transform>(zhuShuouObj, "zhuShouBgNum");
            Image curImage = ToolsEx.FindScriptInChilds<Image>(zhuShuouObj, "zhuShouTypeImage") as Image;
            Text curText = ToolsEx.FindScriptInChilds<Text>(zhuShuouObj, "zhuShouNum") as Text;

            int buttonId = 0;
            Vector2 temppos = Vector2.zero;
            switch (belongKey)
            {
                case EnumEvtBelong.invalid:
                    break;
                case EnumEvtBelong.own:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_SHOU_SELF;
                    temppos = new Vector2(0f, -60f);
                    break;
                case EnumEvtBelong.union:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_SHOU_SAMEIDIOMS;
                    temppos = new Vector2(-16f, -44f);
                    break;
                case EnumEvtBelong.other:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_SHOU_OTHER;
                    temppos = new Vector2(-32f, -28f);
                    break;
                default:
                    break;
            }

            zhuShuouObj.transform.localPosition = temppos;

            t_battleButtonBean bean = BeanFactory.getTileMenuButton(buttonId);
            string spriteName = string.Empty;
            if (bean != null)
            {
                spriteName = bean.pic;
            }
            SingletonTemplate<Res>.Singleton.SetImageSprite(curImage, spriteName);
            curImage.SetNativeSize();

            // Entries from setZhuShouImage are always above 0. A single event shows the icon only;
            // two or more also show the number.
            if (value > 0)
            {
                zhuShuouObj.SetActive(true);
                if (value > 1)
                {
                    bgNumImage.gameObject.SetActive(true);
                    curText.gameObject.SetActive(true);
                    curText.text = value.ToString();
                }
                else
                {
                    bgNumImage.gameObject.SetActive(false);
                    curText.gameObject.SetActive(false);
                }
            }
            else
            {
                bgNumImage.gameObject.SetActive(false);
                curText.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 获取驻守克隆物体
    /// </summary>
    /// <returns></returns>
    public GameObject getZhuShouObj()
    {
        // Returns the template itself while it is active. Otherwise it makes a copy under this
        // GameObject at unit scale and records it in tempCloneOjbs, so destroyCloneOjbs removes it
        // on the next displayeView or reset.
        if (ui_zhuShouObj.gameObject.activeSelf)
        {
            return ui_zhuShouObj.gameObject;
        }
        GameObject ret = GameObject.Instantiate(ui_zhuShouObj.gameObject);
        ret.transform.parent = this.gameObject.transform;
        ret.transform.localScale = Vector3.one;
        tempCloneOjbs.Add(ret);

        return ret;
    }

    /// <summary>
    /// 处理主坊，演习、操练图标显示和播放动画
    /// </summary>
    /// <param name="zhuFangEvt"></param>
    /// <param name="yanXiEvt"></param>
    /// <param name="tunTianEvt"></param>
    public void handleZhuFangTonden(MarchEvtModel zhuFangEvt = null, MarchEvtModel yanXiEvt = null, MarchEvtModel tunTianEvt = null)
    {
        // The last non-null argument wins, so the preference order is tun tian, then training,
        // then garrison. With no arguments, as displayeView passes during a create event,
        // setZhuFangTonden gets null and hides the status effect.
        MarchEvtModel evt = null;
        if (zhuFangEvt != null)
        {
            evt = zhuFangEvt;
        }
        if (yanXiEvt != null)
        {
            evt = yanXiEvt;
        }
        if (tunTianEvt != null)
        {
            evt = tunTianEvt;
        }

        setZhuFangTonden(evt);
    }

    /// <summary>
    /// 设置主坊，演习等图片
    /// </summary>
    /// <param name="evt">演习等行军事件</param>
    public void setZhuFangTonden(MarchEvtModel evt = null)
    {
        // The status effect needs the event and the tile's map info, and the tile's element type
        // must be res or invalid; anything else hides it.
        MapTileInfo mapTile = SingletonEx<DataMgr>.instance.getMapInfo(RegionMapManager.instance.getStarIdByCoord(mCoord), mCoord);
        bool isShow = evt != null && mapTile != null;
        if (isShow)
        {
            EnumMapElementType curType = RegionMapManager.instance.GetMapElementTypeById(mapTile.elementType);
            if (curType != EnumMapElementType.res && curType != EnumMapElementType.invalid)
            {
                isShow = false;
            }
            if (isShow)
            {
                // Type rules: tun tian needs a res tile owned by the event's user, and training
                // adds nothing. A garrison from a user who does not own the tile needs a tile
                // union, and the event's union must match supUnionId when that is above 0,
                // otherwise unionId.
                switch (evt.evtSD.type)
                {
                    case MarchEvtType.evtTunTian:
                        if (mapTile.playerId != evt.evtSD.userId || curType != EnumMapElementType.res)
                        {
                            isShow = false;
                        }
                        break;
                    case MarchEvtType.evtQuartere:
                        if (curType != EnumMapElementType.res && curType != EnumMapElementType.invalid)
                        {
                            isShow = false;
                        }
                        else
                        {
                            // Example: a non-owner's event with unionId 8 on a tile with unionId 8
                            // and supUnionId 3. supUnionId is set and 3 differs from 8, so the
                            // effect is hidden.
                            if (mapTile.playerId != evt.evtSD.userId)
                            {
                                if (mapTile.unionId > 0)
                                {
                                    if (mapTile.supUnionId > 0)
                                    {
                                        if (mapTile.supUnionId != evt.evtSD.unionId)
                                        {
                                            isShow = false;
                                        }
                                    }
                                    else
                                    {
                                        if (mapTile.unionId != evt.evtSD.unionId)
                                        {
                                            isShow = false;
                                        }
                                    }
                                }
                                else
                                {
                                    isShow = false;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        if (isShow)
        {
            setCenterCoordImage(mCoord, evt);
        }
        else
        {
            // Hiding keeps the effect object, so setCenterCoordImage can reuse it while its name
            // still matches.
            if (ue_evtStatusEft != null)
            {
                ue_evtStatusEft.SetActive(isShow);
            }
        }
    }

    /// <summary>
    /// 设置中心坐标点图片
    /// </summary>
    /// <param name="centerCoord">中心坐标</param>
    /// <param name="evt">行军事件</param>
    public void setCenterCoordImage(Vector2 centerCoord, MarchEvtModel evt)
    {
        // The effect path comes from the tile menu button table. Non-main events add a "_2"
        // suffix, so main and non-main events get different effects.
        string path = getEvtStatusEffecttName(evt.evtSD.type);
        if (!evt.isMainEvt)
        {
            path += "_2";
        }

        // A new effect is instantiated only when none exists or its name differs from the wanted
        // path. Naming it after the path below is what lets later calls reuse it.
        if (ue_evtStatusEft == null || !ue_evtStatusEft.name.Equals(path))
        {
            GameObject.DestroyImmediate(ue_evtStatusEft);

            ue_evtStatusEft = SingletonTemplate<Res>.Singleton.InstantiateCEffect(path);
        }
        // If ue_evtStatusEft is still null here, nothing is shown and the next call tries to
        // create it again.
        if (ue_evtStatusEft != null)
        {
            ue_evtStatusEft.SetActive(true);
            setObjTo3DLayerAtCoord(ue_evtStatusEft, centerCoord, false, EnumMap3DLayer.ground);
            ue_evtStatusEft.name = path;
        }
    }

    /// <summary>
    /// 获取行军事件类型图标
    /// </summary>
    /// <param name="type"></param>
    /// <returns>路径+图标名称</returns>
    public string getEvtStatusEffecttName(MarchEvtType type)
    {
        // Only fight draw, tun tian, training and garrison have an effect id. Other types keep -1,
        // and the lookup for that id decides the result; a null bean gives string.Empty.
        string ret = string.Empty;
        int id = -1;
        switch (type)
        {
            case MarchEvtType.evtFightDraw:
                id = (int)EnumButtonEvent.TILE_SHOW_ZHANPING;
                break;
            case MarchEvtType.evtTunTian:
                id = (int)EnumButtonEvent.TILE_SHOW_ZHUFANG_CANGCHU;
                break;
            case MarchEvtType.evtTraining:
                id = (int)EnumButtonEvent.TILE_SHOW_ZHUFANG_YANXI;
                break;
            case MarchEvtType.evtQuartere:
                id = (int)EnumButtonEvent.TILE_SHOW_SHOU;
                break;
        }
        t_battleButtonBean bean = BeanFactory.getTileMenuButton(id);
        if (bean != null)
        {
            ret = bean.pic;
        }
        return ret;
    }

    public void handleFightDraw(MarchEvtModel marchEvt)
    {
        // A null event hides the effect and rebuilds the union and other-player badges. A non-null
        // event changes anything only when its startTime and endTime are both above 0; otherwise
        // no fight-draw badges are rebuilt after displayeView removed the old ones.
        if (marchEvt == null)
        {
            setFightDrawEffectShow(marchEvt != null);
            setFightDrawIconAndCount();
        }
        else
        {
            if (marchEvt.evtSD.startTime > 0 && marchEvt.evtSD.endTime > 0)
            {
                setFightDrawEffectShow(marchEvt != null);
                setFightDrawIconAndCount();
            }
        }
    }

    void setFightDrawIconAndCount()
    {
        // Counts only the main fight-draw events of union members and other players; the user's
        // own fight draws are not counted here.
        int unioncount = getMarchEvtCount(MarchEvtType.evtFightDraw, EnumEvtBelong.union);
        int otherCount = getMarchEvtCount(MarchEvtType.evtFightDraw, EnumEvtBelong.other);

        Dictionary<EnumEvtBelong, int> fightDraw = new Dictionary<EnumEvtBelong, int>();
        if (unioncount > 0)
        {
            fightDraw[EnumEvtBelong.union] = unioncount;
        }
        if (otherCount > 0)
        {
            fightDraw[EnumEvtBelong.other] = otherCount;
        }

        handleFightDrawIconAndCount(fightDraw);
    }

    void handleFightDrawIconAndCount(Dictionary<EnumEvtBelong, int> infos)
    {
        // Each owner group clones the whole ui_countDown, hides all its children and turns on only
        // numImage, typeImage and numText, giving a badge without slider or time text. Every clone
        // goes to tempCloneOjbs and is destroyed on the next displayeView or reset.
        if (infos.Values.Count < 0) return;
        int i = 0;
        foreach (EnumEvtBelong belongKey in infos.Keys)
        {
            i++;
            GameObject countDownObj = GameObject.Instantiate(ui_countDown.gameObject);
            countDownObj.gameObject.SetActive(true);
            countDownObj.name = countDownObj.name + "战平";
            countDownObj.transform.parent = this.gameObject.transform;
            countDownObj.transform.localScale = Vector3.one;
            tempCloneOjbs.Add(countDownObj);

            //检查子节点
            int count = countDownObj.transform.childCount;
            for (int j = 0; j < count; j++)
            {
                Transform childTransform = countDownObj.transform.GetChild(j);
                childTransform.gameObject.SetActive(false);
            }

            // The i-th group is shifted i * 5 units left: -5 for the first, -10 for the second.
            countDownObj.transform.localPosition = new Vector2(-i * 5, 0);
            int value = infos[belongKey];

            // ui_countDown must contain children named numImage, typeImage and numText, because
            // the results are used without null checks.
            Transform numImage = ToolsEx.FindScriptInChilds<Transform>(countDownObj, "numImage");

            numImage.gameObject.SetActive(true);
            Image typeImage = ToolsEx.FindScriptInChilds<Image>(countDownObj, "typeImage");

            Text numText = ToolsEx.FindScriptInChilds<Text>(countDownObj, "numText");
            numText.gameObject.SetActive(true);

            int buttonId = 0;
            switch (belongKey)
            {
                case EnumEvtBelong.invalid:
                    break;
                case EnumEvtBelong.own:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_ZHANPING_SELF;
                    break;
                case EnumEvtBelong.union:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_ZHANPING_SAMEIDIOMS;
                    break;
                case EnumEvtBelong.other:
                    buttonId = (int)EnumButtonEvent.TILE_SHOW_ZHANPING_OTHER;
                    break;
                default:
                    break;
            }

            t_battleButtonBean bean = BeanFactory.getTileMenuButton(buttonId);
            string spriteName = string.Empty;
            if (bean != null)
            {
                spriteName = bean.pic;
            }
            SingletonTemplate<Res>.Singleton.SetImageSprite(typeImage, spriteName);
            typeImage.gameObject.SetActive(true);
            typeImage.SetNativeSize();

            // Values here are always above 0, since empty groups are left out. A single event
            // shows the icon only; two or more also show the number.
            if (value > 0)
            {
                countDownObj.SetActive(true);
                if (value > 1)
                {
                    numImage.gameObject.SetActive(true);
                    numText.gameObject.SetActive(true);
                    numText.text = value.ToString();
                }
                else
                {
                    numImage.gameObject.SetActive(false);
                    numText.gameObject.SetActive(false);
                }
            }
            else
            {
                numImage.gameObject.SetActive(false);
                numText.gameObject.SetActive(false);
            }
        }
    }

    public void setFightDrawEffectShow(bool isShow)
    {
        // The fight-draw effect is created once from the TILE_SHOW_ZHANPING button's pic and
        // reused; hiding only deactivates it. When shown, it is placed on this tile's coordinate.
        if (isShow)
        {
            if (ue_marchFightDraw == null)
            {
                t_battleButtonBean bean = BeanFactory.getTileMenuButton((int)EnumButtonEvent.TILE_SHOW_ZHANPING);
                string path = bean == null ? string.Empty : bean.pic;

                ue_marchFightDraw = SingletonTemplate<Res>.Singleton.InstantiateCEffect(path);
            }
            ue_marchFightDraw.SetActive(isShow);
        }
        else
        {
            if (ue_marchFightDraw != null)
            {
                ue_marchFightDraw.SetActive(isShow);
            }
        }

        if (isShow)
        {
            setFightDrawEffect(mCoord);
        }
    }

    /// <summary>
    /// 设置战平的图片特效位置，战斗特效位置
    /// </summary>
    /// <param name="coord">战平坐标</param>
    public void setFightDrawEffect(Vector2 coord)
    {
        setObjTo3DLayerAtCoord(ue_marchFightDraw, coord, false, EnumMap3DLayer.ground);
    }

    /// <summary>
    /// 是否有战斗
    /// </summary>
    /// <returns></returns>
    public bool isHaveFightDraw()
    {
        return isHaveMarchEvtType(MarchEvtType.evtFightDraw);
    }

    /// <summary>
    /// 是否包含行军类型
    /// </summary>
    /// <param name="evtType"></param>
    /// <returns></returns>
    public bool isHaveMarchEvtType(MarchEvtType evtType)
    {
        // Unlike getMarchEvts, an event counts only when its endPoint equals this tile's mCoord,
        // so stored events that end elsewhere are ignored. The search stops at the first match.
        bool ret = false;
        foreach (MarchEvtModel evt in marchEvts.Values)
        {
            if (evt.evtSD.type == evtType && ToolsEx.isEqualCoord(mCoord, evt.evtSD.endPoint))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
}
