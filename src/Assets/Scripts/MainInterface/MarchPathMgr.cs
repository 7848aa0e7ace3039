/*
 * Keeps the march path objects on the region map in step with march events. addMarchItemWithEvent
 * updates the item already holding an event's uId. Otherwise it takes one from a shared pool of at
 * most 10 released items, and at max live items it overwrites the item with the largest priority
 * value. removeMarchItemWithEventId returns items to that pool. Destination flags are kept per
 * star id and coordinate, created or destroyed by scanning DataMgr's march events.
 * showMarchItemInfo handles selection, preferring a script type from LSHelp and falling back to
 * doShowMarchItemInfo. Most entry points do nothing until the region map view has loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MarchPathMgr : SingletonTemplate<MarchPathMgr>
{

    /// <summary>
    /// Script-side instance created by the latest showMarchItemInfo call that found a matching
    /// type.
    /// </summary>
    public CLRSharp.CLRSharp_Instance lsInstance;

    /// <summary>
    /// Destination flag objects keyed by ToolsEx.coordToKey(starId, point); handleDesFlag adds and
    /// removes entries.
    /// </summary>
    public Dictionary<string, GameObject> desFlagDict = new Dictionary<string, GameObject>();
    public Dictionary<string, GameObject> fightDrawDict;
    public Dictionary<string, GameObject> zhuFangDict;
    public Dictionary<string, GameObject> tondenDict;


    public List<Vector2> tempCoords = new List<Vector2>();//不推荐
    private DisplayType curDisplayType = DisplayType.all;
    /// <summary>
    /// Limit on entries in items. Once it is reached, new events reuse an existing item instead of
    /// growing the list.
    /// </summary>
    public int max = 100;
    /// <summary>
    /// Items currently bound to events, in no fixed order; replaceLessUseWithEvent sorts this list
    /// in place.
    /// </summary>
    public List<MarchPathItem> items = new List<MarchPathItem>();

    /// <summary>
    /// Pool of released items. It is static, yet each constructor call replaces it with a new empty
    /// stack.
    /// </summary>
    public static Stack<MarchPathItem> mFreeList;

    public MarchPathItem curShowItem; //当前显示行军详情中的item
    public TroopInfoItem marchDetailInfo;

    public MarchPathMgr()
    {
        mFreeList = new Stack<MarchPathItem>();
    }

    #region "public attr"
    public DisplayType CurDisplayType
    {
        get
        {
            return this.curDisplayType;
        }

        set
        {
            // Only a different value is applied, re-running displayItem on every item that has an
            // event; assigning the same value does not force a refresh.
            if (curDisplayType != value)
            {
                this.curDisplayType = value;
                displayItem(this.curDisplayType);
            }

        }
    }

    //是否有战斗轮
    public bool isHaveFightDraw(Message.Point coord) {
        // Linear scan over all march events; returns true at the first fight draw whose endPoint
        // equals coord.
        bool hasVal = false;
        List<MarchEvtModel> st = SingletonEx<DataMgr>.instance.getMarchEvents();
        for (int i = 0; i < st.Count; i++)
        {
            Message.MarchEvent evt = st[i].evtSD;
            if (evt.type == Message.MarchEvtType.evtFightDraw && ToolsEx.isEqualCoord(coord, evt.endPoint))
            {
                hasVal = true;
                break;
            }
        }
        return hasVal;
    }

    public bool isDurabilityEvent(Message.MarchEvent marchEvt) {
        bool isDurability = false;

        // True for fight draw, Quartere, TunTian, Training and Dispatch; every other type,
        // including outgoing and returning marches, gives false.
        if (marchEvt.type == Message.MarchEvtType.evtFightDraw ||
            marchEvt.type == Message.MarchEvtType.evtQuartere ||
            marchEvt.type == Message.MarchEvtType.evtTunTian ||
            marchEvt.type == Message.MarchEvtType.evtTraining||
            marchEvt.type == Message.MarchEvtType.evtDispatch)
        {
            isDurability = true;
        }
        else
        {
            isDurability = false;
        }
        return isDurability;
    }

    public bool isDurabilityEvent(Message.MapBuildEvent evt) {
        bool isDurability = false;
        // Build-event overload: true for build, dismantle and giveUp only.
        if (evt.type == Message.MapBuildEvtType.build ||
            evt.type == Message.MapBuildEvtType.dismantle || 
            evt.type == Message.MapBuildEvtType.giveUp)
        {
            isDurability = true;
        }
        else
        {
            isDurability = false;
        }
        return isDurability;
    }

    public void handleTileMarchAndBuildEvents(List<Message.MapBuildEvent> list) {
        if (!SingletonEx<RegionMapviewCtr>.instance.isLoadView)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
        }
    }

    public void showMarchEvtTime(MarchEvtModel evt) {
        // Looks up the tile at the event's handleCoord and lets its event component decide whether
        // to show the slider; does nothing if the tile or component is missing.
        Vector2 coord = evt.handleCoord;
        MapTile tile = RegionMapManager.instance.getTileByCoord(coord);
        if (tile != null && tile.tileEvtComp != null)
        {
            tile.tileEvtComp.handleSliderIsShow(evt);
        }
    }

    public MarchPathItem getMarchPathItemByEvtId(long evtId)
    {
        MarchPathItem rs = null;
        // Returns the first item whose event uId equals evtId, skipping items without an event;
        // null when none matches.
        for (int i = 0; i < this.items.Count; i++)
        {
            if (this.items[i].evt != null && evtId == this.items[i].evt.evtSD.uId)
            {
                rs = this.items[i];
                break;
            }
        }
        return rs;
    }

    public void handleDesFlag(Message.MarchEvent marchEvt)
    {
        Message.Point point = null;
        // Outgoing and stay-type events use their endPoint; all others use their startPoint.
        if (marchEvt.type == Message.MarchEvtType.evtGoOut ||
            marchEvt.type == Message.MarchEvtType.evtFightDraw ||
            marchEvt.type == Message.MarchEvtType.evtQuartere ||
            marchEvt.type == Message.MarchEvtType.evtTunTian ||
            marchEvt.type == Message.MarchEvtType.evtTraining ||
             marchEvt.type == Message.MarchEvtType.evtDispatch)
        {
            point = marchEvt.endPoint;
        }
        else {
            point = marchEvt.startPoint;
        }
        string coordKey = ToolsEx.coordToKey(marchEvt.starId, point);
        // isHaveFlag counts only outgoing events ending at the point. A missing flag is created
        // while one exists; otherwise a stored flag is removed from the dictionary and destroyed
        // at once.
        if (isHaveFlag(point))
        {
            if (!desFlagDict.ContainsKey(coordKey))
            {
                desFlagDict[coordKey] = createFlag(point);
            }
        }
        else
        {
            if (desFlagDict.ContainsKey(coordKey))
            {
                GameObject flag = desFlagDict[coordKey];
                desFlagDict.Remove(coordKey);
                GameObject.DestroyImmediate(flag);
            }
        }
    }

    public GameObject createFlag(Message.Point point) {
        return createFlag(ToolsEx.pointToVec2(point));
    }

    public GameObject createFlag(Vector2 coord)
    {
        // Clones the view's flag template into the march flag layer and anchors it at the left
        // edge, middle height, before placing it at the world position of coord.
        GameObject flagGo = GameObject.Instantiate(SingletonEx<RegionMapviewCtr>.instance.view.ui_marchFlag.gameObject) as GameObject;
        SingletonEx<RegionMapviewCtr>.instance.addToLayer(flagGo, EnumMapLayer.marchFlagLayer);
        (flagGo.GetComponent<RectTransform>()).anchorMin = new Vector2(0, 0.5f);
        (flagGo.GetComponent<RectTransform>()).anchorMax = new Vector2(0, 0.5f);
        flagGo.transform.position = RegionMapManager.coordToWorldPos(coord);
        return flagGo;
    }

    public bool isHaveFlag(Message.Point coord)
    {
        bool hasVal = false;
        List<MarchEvtModel> st = SingletonEx<DataMgr>.instance.getMarchEvents();
        for (int i = 0; i < st.Count; i++)
        {
            Message.MarchEvent evt = st[i].evtSD;
            // Qualifies only an outgoing event with a non-null endPoint, a field type other than
            // noField, and an endPoint equal to coord.
            if (evt.endPoint != null && evt.type == Message.MarchEvtType.evtGoOut && evt.filedType != Message.EnumFieldType.noField && ToolsEx.isEqualCoord(coord, evt.endPoint))
            {
                hasVal = true;
                break;
            }
        }
        return hasVal;
    }
    #endregion

    #region "item pool"
    MarchPathItem popMarchItem()
    {
        MarchPathItem rs = null;
        // Reuses the most recently released item if the pool has one; otherwise creates a new
        // GameObject.
        if (mFreeList.Count <= 0)
        {
            rs = createMarchPathItem();
        }
        else
        {
            rs = mFreeList.Pop();
        }
        return rs;
    }
    // 释放回收MarchPathItem
    void pushMarchItem(MarchPathItem marchPathItem)
    {
        // The item leaves the live list and is reset. It is then pooled while fewer than 10 are
        // waiting, otherwise its GameObject is destroyed, so the pool never holds more than 10.
        if (this.items.Contains(marchPathItem))
        {
            this.items.Remove(marchPathItem);
        }
        marchPathItem.reset();
        //避免池子中gameobject过多,造成界面拖影
        if (mFreeList.Count >= 10)
        {
            GameObject.DestroyImmediate(marchPathItem.gameObject);
        }
        else { 
             mFreeList.Push(marchPathItem);
        }
    }

    private MarchPathItem createMarchPathItem()
    {
        // Clones the path item template under the march path layer and binds a new MarchPathItem
        // to it through DoStart.
        GameObject tmpGo = GameObject.Instantiate(SingletonEx<RegionMapviewCtr>.instance.view.ui_marchPathItem.gameObject) as GameObject;
        tmpGo.transform.SetParent(SingletonEx<RegionMapviewCtr>.instance.view.ui_marchPathLayer);
        MarchPathItem newItem = new MarchPathItem();
        newItem.DoStart(tmpGo);
        return newItem;
    }
    #endregion

    /// <summary>
    /// 根据行军事件增加行军路径
    /// </summary>
    /// <param name="marchEvent">March event.</param>
    public void addMarchItemWithEvent(params MarchEvtModel[] marchEvents)
    {
        // Events that arrive before the region map view has loaded are dropped, not queued.
        if (!SingletonEx<RegionMapviewCtr>.instance.isLoadView) {
            return;
        }
        for (int i = 0; i < marchEvents.Length; i++)
        {
            MarchEvtModel marchEvent = marchEvents[i];
            if (ToolsEx.isEqualCoord(new Vector2(188, 233), marchEvent.evtSD.endPoint)) {
                Debug.LogError("find it");
            }
            // An event already shown (same uId) updates its item in place, so a repeated event
            // never adds a second item.
            MarchPathItem marchPathItem = getMarchPathItemByEvtId(marchEvent.evtSD.uId);
            if (marchPathItem != null)
            {
                marchPathItem.updateEvent(marchEvent);
            }
            else
            {
                // At the limit the list stays at max entries: an existing item is repointed at the
                // new event instead of being added.
                if (items.Count >= max)
                {
                    marchPathItem = replaceLessUseWithEvent(marchEvent);
                }
                else
                {
                    marchPathItem = popMarchItem();
                    marchPathItem.updateEvent(marchEvent);
                    items.Add(marchPathItem);
                }
            }
            // Runs for all three branches, so new, updated and reused items all match the current
            // display type.
            marchPathItem.displayItem(this.CurDisplayType);
        }
    }

    //根据事件Id姜部队和路径移除
    public void removeMarchItemWithEventId(long id) {
        // Ignored before the region map view has loaded. An unknown id reaches removeMarchItem as
        // null and is only logged.
        if (!SingletonEx<RegionMapviewCtr>.instance.isLoadView)
        {
            return;
        }
        this.removeMarchItem(this.getMarchPathItemByEvtId(id));
    }

    /// <summary>
    /// The troop detail for the item's troopId is closed before the item is pooled. An item not
    /// found in items is not pooled; its event uId is only logged.
    /// </summary>
    void removeMarchItem(MarchPathItem marchPathItem)
    {
        if (marchPathItem == null)
        {
            Debug.LogError("marchPathItem is not exist.");
        }
        else
        {
            if (this.items.Contains(marchPathItem))
            {

                if (marchPathItem.evt != null)
                {
                    //收回该兵之后，隐藏部队详情界面
                    SingletonEx<MainInterfaceCtr>.instance.hideTroopInfo(marchPathItem.evt.evtSD.troopId);
                }
                this.pushMarchItem(marchPathItem);
            }
            else if (marchPathItem.evt != null)
            {
                Debug.LogError("[fatal error]:" + marchPathItem.evt.evtSD.uId);
            }
        }
    }

    /// <summary>
    /// 超过当前允许最大数量的时候替换优先级较低的事件
    /// </summary>
    /// <returns>The less use with event.</returns>
    MarchPathItem replaceLessUseWithEvent(MarchEvtModel marchEvent)
    {
        // Sorts ascending by priority and reuses the last item, the one with the largest value.
        // Example: priorities 1, 5, 3 sort to 1, 3, 5, and the item with 5 takes the new event.
        // That item stays in items, so the count is unchanged.
        items.Sort(new MarchPathItemCompare());
        MarchPathItem rs = null;
        if (items.Count > 0)
        {
            rs = items[items.Count - 1];
            rs.updateEvent(marchEvent);
        }
        return rs;
    }

    class MarchPathItemCompare : IComparer<MarchPathItem>
    {
        /// <summary>
        /// Compares the integer priority field only. Equal priorities return 0, and List.Sort does
        /// not keep their original order.
        /// </summary>
        public int Compare(MarchPathItem x, MarchPathItem y)
        {
            if (x.priority < y.priority) return -1;
            if (x.priority > y.priority) return 1;
            return 0;
        }
    }

    #region "other"

    /// <summary>
    /// 行军动画轨迹.心跳回调刷新
    /// </summary>
    public void addDrawAnimation()
    {
    }
    /// <summary>
    /// 销毁行军动画轨迹.心跳回调刷新
    /// </summary>
    public void removeDrawAnimation()
	{
	}

    /// <summary>
    /// 增加目的地标识
    /// </summary>
    public void addDesImage()
	{
	}
    /// <summary>
    /// 销毁目的地标识
    /// </summary>
    public void removeDesImage()
    {
    }
    #endregion
    public void setToViewTop(MarchPathItem item, bool forceDisplay = true)
    {
        if (item != null)
        {
            // SetSiblingIndex(childCount) moves the item to the end of its layer, so Unity UI
            // draws it above its siblings. forceDisplay switches the display type to all, which
            // refreshes items only if it was not already all.
            item.gameObject.transform.SetSiblingIndex(SingletonEx<RegionMapviewCtr>.instance.view.ui_marchPathLayer.childCount);
            if (forceDisplay)
            {
                this.CurDisplayType = DisplayType.all;
            }
        }
    }

    public void unCheckAllMarchItem()
    {
        // Clears IsCheck on every live item; pooled items are not touched.
        foreach (var item in items)
        {
            if (item.IsCheck)
            {
                item.IsCheck = false;
            }
        }
    }

    public void showMarchItemInfo(long evtId)
    {
        MarchPathItem item = this.getMarchPathItemByEvtId(evtId);
        showMarchItemInfo(item);
    }

    public void showMarchItemInfo(MarchPathItem item) {
        // Looks in the LSHelp environment for a type named after this class's full name plus _L.
        // If found, a new instance is stored in lsInstance and its
        // showMarchItemInfo(MarchPathItem) is called if defined. Without the type or that method,
        // doShowMarchItemInfo does the work.
        var type = LSHelp.env.GetType(this.GetType().FullName + "_L");
        if (type != null)
        {
            lsInstance = LSHelp.Instantiate(type);

            var method = type.GetMethod("showMarchItemInfo",
                CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(MarchPathItem))));

            if (method == null) {
                doShowMarchItemInfo(item);
                return;
            }

            LSHelp.CallMethod(type,
                 lsInstance,
                 "showMarchItemInfo",
                CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(MarchPathItem))),
                 item
                );
        }
        else
        {
            doShowMarchItemInfo(item);
        }
    }

    public void doShowMarchItemInfo(MarchPathItem item) {
        // A null item is logged and ignored. Otherwise this becomes the only checked item, is
        // raised to the top with all items displayed, and is kept as curShowItem. The map then
        // follows its troop position while MainInterfaceCtr shows a TroopItem built from its
        // event.
        if (item == null)
        {
            Debug.LogError("showMarchItemInfo:MarchPathItem is not exist:" + item);
            return;
        }
        else
        {
            unCheckAllMarchItem();
            item.IsCheck = true;
            setToViewTop(item, true);
            curShowItem = item;
            curShowItem.showMarchInfo();

            TroopItem troopItem = new TroopItem();
            troopItem.init(item.evt);
            RegionMapManager.instance.toPositionAndFollowObj(item.getCurrentTroopMapPosition(),item);
            SingletonEx<MainInterfaceCtr>.instance.showMarchTroopInfo(troopItem);
            //行军详情点击的时候显示出对应的部队时间按钮
            showMarchEvtTime(item.evt);
          }

    }

    public void hideMarchItemInfo() {
        // Hides the troop panel first, then the open item's detail if there is one, and forgets
        // that item.
        SingletonEx<MainInterfaceCtr>.instance.hideTroopInfo();
        if (curShowItem != null)
        {
            curShowItem.hideMarchInfo();
            curShowItem = null;
        }
    }

    public void displayItem(DisplayType type)
    {
        for (int i = 0; i < this.items.Count; i++)
        {
            MarchPathItem item = this.items[i];
            // Items without an event are skipped.
            if (item.evt != null)
            {
                item.displayItem(type);
            }
        }
    }

    public void reset() {
        // Closes any open detail, then empties both the live list and the pool.
        hideMarchItemInfo();
        items.Clear();
        mFreeList.Clear();
    }
}
