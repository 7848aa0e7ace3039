/*
 * Draws one march on the region map: a soldier model that moves from the march's start point to
 * its end point, a path line whose progress fills in over time, and a countdown label and slider
 * that follow the soldier. updateEvent is the entry point: it stores the event, notifies the troop
 * UI, hides the item, and then either starts a timed march (initMarchEvent then initProgress) or
 * parks the soldier at the end point. The soldier's DOTween move, the path material tween and the
 * one-second countdown timer all run for remainTime seconds, so they all finish together.
 * resetRect, stopAnimation and stopCountDown cancel these before they are restarted or the item is
 * reused.
 */
using UnityEngine;
using CLRSharp;
using System;
using System.Collections.Generic;
using CalcJunctionPointHelp;
using ProtoDeclare;
using Message;
using DG.Tweening;

public class MarchPathItem : ComponentEx
{
    public Transform uf_marchPath;
    public Tweener pathTweener;
    public UnityEngine.UI.Image marchBg;
    /// <summary>
    /// The march event being shown; several methods read evt.evtSD and assume it is set.
    /// </summary>
    public MarchEvtModel evt;
    public RectTransform rTs;
    public GameObject um_soldier;
    public Transform ui_soldierBtn;
    public UnityEngine.UI.Text ui_remainTime;
    /// <summary>
    /// Set by initMarchEvent to 1, 2 or 3 from the event's user and union ids.
    /// </summary>
    public int priority;
    public Transform ui_soldierType;
    public Transform ui_bgTime;
    public UnityEngine.UI.Slider ui_countDownSlider;
    public GameObject ue_TroopSelect;
    /// <summary>
    /// Seconds left in the march; initProgress sets it from the event's end time, and countdown
    /// lowers it by one per tick.
    /// </summary>
    public long remainTime;
    /// <summary>
    /// Whole march duration in seconds; the slider fraction is (mTotalTime - remainTime) /
    /// mTotalTime.
    /// </summary>
    public long mTotalTime;
    /// <summary>
    /// Id of the repeating countdown timer, stopped before a new one is added so that only one
    /// countdown runs.
    /// </summary>
    public long timerId;
    public Vector2 picSize;
    /// <summary>
    /// True only for go-out and go-back events; displayItem shows the item only when this is set.
    /// </summary>
    public bool isShowPathItem;
    public MarchPathBelongType belong;
    public Color pathColor;
    public UIFollowModel follow;
    private bool isCheck;

    public MarchPathItem()
    {
    }

    public MarchPathBelongType Belong
    { get { return belong; }
        // Sets the line color from the belong type: own is green, union is blue, and nature, peace
        // and enemy are red. The path effect is recolored too, but only once it exists.
        set { belong = value;
            switch (belong)
            {
                case MarchPathBelongType.nature:
                    pathColor = ColorEx.redNormal;
                    break;
                case MarchPathBelongType.own:
                    pathColor = ColorEx.greenNormal;
                    break;
                case MarchPathBelongType.union:
                    pathColor = ColorEx.blueNormal;
                    break;
                case MarchPathBelongType.peace:
                    pathColor = ColorEx.redNormal;
                    break;
                case MarchPathBelongType.enemy:
                    pathColor = ColorEx.redNormal;
                    break;
            }
            if (uf_marchPath != null)
            {
                var lineRenderHelp = uf_marchPath.gameObject.FindScriptInChild<LineRenderHelp>();
                lineRenderHelp.setPathColorWithBelong(belong);
            }
        }
    }

    public bool IsCheck
    {
        get { return isCheck; }
        set
        {
            isCheck = value;
            // Checking attaches the shared troop-select marker to the soldier. It is fetched only
            // when none is held yet and the map view is loaded, and it is shown at half scale just
            // above the model.
            if (isCheck)
            {
                if (ue_TroopSelect == null && SingletonEx<RegionMapviewCtr>.instance.isLoadView)
                {
                    ue_TroopSelect = SingletonEx<RegionMapviewCtr>.instance.getTroopSelect(evt.Belong);
                    if (ue_TroopSelect != null&&um_soldier!=null)
                    {
                        ue_TroopSelect.transform.parent = um_soldier.transform;
                        ue_TroopSelect.transform.localScale = Vector3.one*0.5f;
                        ue_TroopSelect.gameObject.SetActive(true);
                        ue_TroopSelect.transform.localPosition = new Vector3(0, 0.1f, 0);
                    }
                }
            }
            else
            {
                // Unchecking hands the marker back to the view controller through
                // resetTroopSelect.
                resetTroopSelect();
            }
        }
    }

    public void resetTroopSelect()
    {
        // The view controller is asked to reset the marker only if this item holds one, so another
        // item's marker is left alone.
        if (ue_TroopSelect != null)
        {
            SingletonEx<RegionMapviewCtr>.instance.resetTroopSelect();
            ue_TroopSelect = null;
        }
    }

    override protected void HandleStart(params object[] parma)
    {
        base.HandleStart(parma);
    }
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty<MarchPathItem>(this, go);
    }
    public override void origin_Start(params object[] parma)
    {
        base.origin_Start();
    gameObject.transform.localScale = Vector3.one;
        marchBg = gameObject.GetComponent<UnityEngine.UI.Image>();
        // Each item creates its own soldier model and gives it a box collider with a click
        // handler, so taps on the model reach onClickSoldier.
        um_soldier = SingletonTemplate<Res>.Singleton.InstantiateModel("soldier_3_2");

        var bcCollider = um_soldier.getOrAddComponent<BoxCollider>();
        bcCollider.size = new Vector3(0.2f, 0.1f, 0.3f);
        bcCollider.center=new Vector3(0,0.4f,0);
        var boxClickHandler = um_soldier.getOrAddComponent<BoxColliderClickHandler>();
        // Old listeners are cleared first so that a repeated start leaves only one click callback.
        boxClickHandler.removeAllListeners();
        boxClickHandler.addListener(onClickSoldier);

        // Removing before adding keeps regionMapShow registered once, even if the start runs
        // again.
        GlobalED.removeListener(EventId.regionMapShow, regionMapShow);
        GlobalED.addListener(EventId.regionMapShow, regionMapShow);
        SingletonEx<RegionMapviewCtr>.instance.addTo3DLayer(um_soldier, EnumMap3DLayer.ground);
        um_soldier.transform.localScale= Vector3.one*1.5f;
        ui_soldierBtn.gameObject.SetActive(true);
        var uiPos = um_soldier.transform.FindChild("uiPos");
        bind(ViewSelf(), new object[] { });
    }
    public void regionMapShow(BaseEvent data = null)
    {
        playSoldierAnimation(um_soldier);
    }

    //更新有关联事件
    public void updateRelationEvt(MarchEvtModel marchEvent ) {
        // A null event skips the manager and troop-panel updates. Note that the body reads the evt
        // field rather than the argument; updateEvent passes the same object.
        if (marchEvent != null)
        {
            SingletonTemplate<MarchPathMgr>.Singleton.handleDesFlag(evt.evtSD);
            TroopItem reVal = new TroopItem();
            reVal.init(evt);
            SingletonEx<MainInterfaceCtr>.instance.updateTroopInfo(reVal);
        }
    }
    public void updateEvent(MarchEvtModel marchEvent ) {
        evt = marchEvent;
        updateRelationEvt(evt); 
 
        if (evt == null)
        {
            return;
        }
        // Events with no field type leave the item in its current state; only the event reference
        // changes.
        if (evt.evtSD.filedType == Message.EnumFieldType.noField)
        {
            return;
        }
        // The item is hidden first. Later it is either shown through displayItem or kept hidden by
        // resetRect.
        initBaseObj();
        isShowPathItem = false;
        switch (evt.evtSD.type)
        {
            case MarchEvtType.evtGoOut:
                isShowPathItem = true;
                break;
            case MarchEvtType.evtGoBack:
                isShowPathItem = true;
                break;
            case MarchEvtType.eveOver:
                break;
            case MarchEvtType.evtFightDraw:
                break;
            case MarchEvtType.evtTunTian:
                break;
            case MarchEvtType.evtTraining:
                Debug.LogError("evtTraining");
                break;
            case MarchEvtType.evtSweeping:
                Debug.LogError("evtSweeping");
                break;
            case MarchEvtType.evtQuartere:
                Debug.LogError("evtQuartere");
                break;
            case MarchEvtType.evtDispatch:
                Debug.LogError("evtDispatch");
                break;
            default:
                break;
        }
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_soldierType.GetComponent<UnityEngine.UI.Image>(), BeanFactory.getTileMenuButton(31).pic);
        var sId = evt.evtSD.uId.ToString();
        // Both the model and its click handler are named after the event uId, so a click can be
        // linked back to this march.
        um_soldier.gameObject.name = sId;
        um_soldier.GetComponent<BoxColliderClickHandler>().handleId = sId;
        if (isShowPathItem)
        {
            initMarchEvent(marchEvent.evtSD);
            setBelong(evt.evtSD);
        }
        else
        {
            // Events without a path are placed at their end point in view space and then reset,
            // which hides them and clears the path length.
            rTs.transform.localPosition = RegionMapManager.instance.coordToViewPos(evt.evtSD.endPoint.pointToVec2());
            gameObject.name = evt.evtSD.endPoint.pointToVec2().ToString();
            resetRect();
        }
    }
    public void initBaseObj() {

        gameObject.SetActive(false);
        displayItem(DisplayType.none);
        rTs = gameObject.getOrAddComponent<RectTransform>();
        // Only the width comes from the current rect; the height is fixed at 1.
        picSize = new Vector2(rTs.sizeDelta.x, 1);
    }
    public void setBelong(long userId,long unionId) {
        // The checks run in order: own user first, then a missing union (id 0 or less) counts as
        // nature, then a matching union, and anything else is peace.
        if (userId == SingletonEx<DataMgr>.instance.user.userId)
        {
            Belong = MarchPathBelongType.own;
        }
        else if (unionId <= 0)
        {
            Belong = MarchPathBelongType.nature;
        }
        else if (SingletonEx<DataMgr>.instance.user.myUnion.unionId == unionId)
        {
            Belong = MarchPathBelongType.union;
        }
        else
        {
            Belong = MarchPathBelongType.peace;
        }
    }
    public void setBelong(MarchEvent marchEvt) {
        if (marchEvt != null)
        {
            setBelong(marchEvt.userId, marchEvt.unionId);
        }
    }
    public void initMarchEvent(MarchEvent marchEvent)
    {
        resetRect();
        // For example, an event with userId 5 and unionId 1 gets priority 2.
        if (marchEvent.userId == 1)
        {
            priority = 1;
        }
        else if (marchEvent.unionId == 1)
        {
            priority = 2;
        }
        else
        {
            priority = 3;
        }
        initProgress();
    }
    public Vector2 getCurrentTroopMapPosition()
    {
        if (um_soldier != null)
        {
            var pos = um_soldier.transform.position;
            // Returns the soldier's world x and z as a 2D map position, or zero when there is no
            // model.
            return new Vector2(pos.x, um_soldier.transform.position.z);
        }
        return Vector2.zero;
    }

    public List<Vector3> createPath(Message.Point startPoint,Message.Point endPoint)
    {
       return createPath(startPoint.pointToVec2(), endPoint.pointToVec2());
    }

    public List<Vector3> createPath(Vector2 startCoord, Vector2 endCoord)
    {
        List<Vector3> pointList=new List<Vector3>();
        Vector2 perPoint = (endCoord - startCoord)*0.2f;
        // The loop bound is 1, so only i = 0 runs. The list therefore holds just the start point
        // and the end point, with y fixed at 0.
        for (var i=0; i < 1; i++)
        {
            Vector3 pos=new Vector3(startCoord.x + perPoint.x*i,0, startCoord.y + perPoint.y*i);
            pointList.Add(pos);
        }
        pointList.Add(new Vector3(endCoord.x, 0, endCoord.y));
        return pointList;
    }

    public void initProgress()
    {
        var evt_ = evt.evtSD;
        long lTotalTime = TimeUtils.currentMilliseconds(false);
        // Times are in milliseconds and are turned into seconds. For example, start 0, end 60000
        // and now 15000 give mTotalTime 60, remainTime 45, lPassTime 15 and perValue 0.25.
        mTotalTime = (long)((evt_.endTime - evt_.startTime) * 0.001f);
        remainTime = (long)((evt_.endTime - lTotalTime) * 0.001f); //秒
        long lPassTime = mTotalTime - remainTime;
        ui_remainTime.text = StringUtils.NumberTimeFormat(remainTime * 1000, "HH-MM-SS");
        float perValue = (float)lPassTime / mTotalTime;
        // Running tweens are killed before new ones are started from the current progress.
        stopAnimation();
        // The path effect is created once and parented to this item, and is reused on later calls.
        if (uf_marchPath == null || uf_marchPath.gameObject == null)
        {
            var go = GameObject.Instantiate(SingletonBehaviour<EffectAssetManager>.Singleton.GetEffectAsset("general_xunlu_01", 2));
            go.transform.parent = gameObject.transform;
            uf_marchPath = go.transform;
        }
        float lineWidth = 0.1f;
        float pathWidth = (int)ToolsEx.getDistance(evt_.startPoint.pointToVec2(), (Vector3)evt_.endPoint.pointToVec2()) * 2;
        var lineRenderer = uf_marchPath.gameObject.FindScriptInChild<LineRenderer>();
        lineRenderer.SetColors(pathColor, pathColor);
        var lineRenderHelp = lineRenderer.gameObject.getOrAddComponent<LineRenderHelp>();
        List<Vector3> pointList = createPath(evt_.startPoint, evt_.endPoint);
        lineRenderHelp.DoStart(lineRenderer, lineWidth, pointList, 0.26f, perValue);
        SetStartToEndCoord(evt_.startPoint.pointToVec2(), evt_.endPoint.pointToVec2());
        var boardVec2 = rTs.sizeDelta;
        ui_countDownSlider.value = perValue;
        float sliderWidth = perValue * boardVec2.x;
        System.DateTime n = new System.DateTime(evt_.startTime);
        System.DateTime n2 = new System.DateTime(evt_.endTime);
        var endPoint = new Vector3(evt_.endPoint.x, 0, evt_.endPoint.y);
        SingletonEx<RegionMapviewCtr>.instance.addTo3DLayer(um_soldier, evt_.startPoint, 0,EnumMap3DLayer.ground);
        um_soldier.transform.setLocalRotation(0, 0, 0);
        um_soldier.transform.setLocalY(1f);
        var startPoint = new Vector3(evt_.startPoint.x, 0, evt_.startPoint.y);
        // The soldier starts at the fraction of the route already travelled. With perValue 0.25 it
        // is placed a quarter of the way from start to end.
        var updatePosi = (endPoint - startPoint) * perValue + startPoint;
        um_soldier.transform.localPosition = updatePosi;
        um_soldier.transform.rotation = ToolsEx.SetForwardtoTarget(um_soldier.transform, endPoint);
        // It then moves linearly to the end point over the remaining seconds, keeping its current
        // height.
        um_soldier.transform.DOMove(new Vector3(evt_.endPoint.x, um_soldier.transform.position.y, evt_.endPoint.y), remainTime, false).SetEase(Ease.Linear);
        // Any earlier path tween is killed so that two tweens never drive the same material value.
        if (pathTweener != null)
        {
            pathTweener.Kill();
        }
        pathTweener = lineRenderer.sharedMaterial.DOFloat(1.0f, "_PasssScale", remainTime).SetEase(Ease.Linear);
        if (follow == null)
        {
            follow = gameObject.getOrAddComponent<UIFollowModel>();
        }
        // The UI follows a child named "uiPos" if the model has one, and otherwise follows the
        // model's root.
        var uiPos = um_soldier.transform.FindChild("uiPos");
        if (uiPos == null)
        {
            uiPos = um_soldier.transform;
        }
        follow.DoStart(uiPos.gameObject);
        // The old timer is stopped before a new one-second countdown is registered, so restarting
        // a march does not double the ticks.
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
        timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, countdown, -1, string.Empty);
    }
    public void countdown()
    {
        remainTime--;
        // When time runs out, remainTime is pinned at -1 and the timer stops. If the label or
        // slider is gone, the timer stops as well.
        if (remainTime < 0)
        {
            remainTime = -1;
            stopCountDown();
        }
        else if (ui_remainTime != null && ui_countDownSlider != null)
        {
            long lPassTime = mTotalTime - remainTime;
            ui_remainTime.text = StringUtils.NumberTimeFormat(remainTime * 1000, "HH-MM-SS");
            float perValue = (float)lPassTime / mTotalTime;
            ui_countDownSlider.value = perValue;
        }
        else {
            stopCountDown();
        }
    }
    public void stopCountDown()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
    }

    public void displayItem(DisplayType type)
    {
        // Items without a path are always hidden. For path items, "one" shows the UI without the
        // soldier, and "two" and "three" change nothing.
        if (isShowPathItem) {
            switch (type)
            {
                case DisplayType.none:
                    gameObject.SetActive(false);
                    break;
                case DisplayType.all:
                    gameObject.SetActive(true);
                    setModelActive(um_soldier, true);
                    break;
                case DisplayType.one:
                    gameObject.SetActive(true);
                    setModelActive(um_soldier, false);
                    break;

                case DisplayType.two:
                    break;
                case DisplayType.three:
                    break;
            }
        } else {
            gameObject.SetActive(false);
        }
    }
    public void setModelActive(GameObject obj, bool isActive)
    {
        if (obj == null)
        {
            return;
        }
        obj.SetActive(isActive);
        // Making the model visible also restarts its looping animation.
        if (isActive)
        {
            playSoldierAnimation(obj);
        }
    }
    public void onClickSoldier()
    {
        // A type named after this class's full name plus "_L" is looked up in LSHelp.env. If it
        // has a parameterless onClickSoldier, that method is called on lsInstance. Otherwise the
        // built-in handler runs.
        var ls = LSHelp.env.GetType(GetType().FullName + "_L");
        if (ls != null)
        {
            var lsm = ls.GetMethod("onClickSoldier", MethodParamList.constEmpty());
            if (lsm == null)
            {
                onClickSoldierEx();
            }
            else
            {
                LSHelp.CallMethod(ls, lsInstance, "onClickSoldier", MethodParamList.constEmpty());
            }
        }
        else
        {
            onClickSoldierEx();
        }
    }
    public void onClickSoldierEx()
    {
        // Tile menus are hidden before the march info for this item is shown.
        SingletonEx<RegionMapviewCtr>.instance.hideTileMenu(MapTileMenu.HideType.all);
        Debug.LogError("test:" + evt.evtSD.type + " x:" + evt.evtSD.endPoint.x + " y :" + evt.evtSD.endPoint.y);
        SingletonTemplate<MarchPathMgr>.Singleton.showMarchItemInfo(this);
    }

    public void showMarchInfo() {
        gameObject.transform.SetParent(gameObject.transform.parent);
    }
    public void hideMarchInfo() {
        // Hiding the info unchecks the item, which releases the troop-select marker.
        IsCheck = false;
    }

    public void resetRect()
    {
        // Stops the timer and tweens, moves the soldier back under this object at the event's end
        // point (or at the origin when there is no event), turns off UI following, hides the item
        // and sets the length to zero.
        stopCountDown();
        stopAnimation();
        um_soldier.transform.SetParent(gameObject.transform);
        var pos = Vector3.zero;
        if (evt != null)
        {
             pos = new Vector3(evt.evtSD.endPoint.x, 0, evt.evtSD.endPoint.y);
        }
        um_soldier.transform.position = pos;
        if (follow != null)
            follow.enabled = false;
        displayItem(DisplayType.none);
        // A length of zero also deactivates the path effect, through the length setter.
        length = 0f;
    }

    public float length
    {
        // The path length is stored as the rect width. Setting it above 0.5 shows the path effect,
        // and any smaller value hides it.
        get { return rTs.sizeDelta.x; }
        set
        {
            var boardVec2 = rTs.sizeDelta;
            boardVec2.x = value;
            rTs.sizeDelta = boardVec2;
            if (uf_marchPath != null && uf_marchPath.gameObject != null)
            {
                uf_marchPath.gameObject.SetActive(value > 0.5f);
            }
        }
    }

    /// <summary>
    /// 将路径的两点设为指定
    /// </summary>
    /// <param name="startCoord">起始坐标。</param>
    /// <param name="endCoord">终止坐标。</param>
    public void SetStartToEndCoord(Vector2 startCoord, Vector2 endCoord)
    {
        // Equal coordinates return early and leave the length unchanged. Otherwise the length is
        // the straight-line distance between the view positions; for example, (0,0) to (30,40)
        // gives 50.
        if (startCoord.Equals(endCoord)) { return; }
        var startPos = RegionMapManager.instance.coordToViewPos(startCoord);
        var endPos = RegionMapManager.instance.coordToViewPos(endCoord);
        var width = System.Math.Abs(startPos.x - endPos.x);
        var heigth = System.Math.Abs(startPos.y - endPos.y);
        length = (float)System.Math.Sqrt(width * width + heigth * heigth);
        SetStartToEndPos(startPos, endPos);
    }
    /// <summary>
    /// 将路径的两点设为指定
    /// </summary>
    /// <param name="_Startpos"></param>
    /// <param name="_Endpos"></param>
    public void SetStartToEndPos(Vector3 _Startpos, Vector3 _Endpos)
    {
        var angle = ToolsEx.angle_360(new Vector2(1, 0), (_Endpos - _Startpos).normalized);
        Vector3 _vector = new Vector3(0, 0, angle);
    }

    public void reset()
    {
        // Order matters here. The marker is released and the rect is reset while evt is still set,
        // and only then is the event cleared.
        IsCheck = false;
        resetRect();
        evt = null;
    }
    public void playSoldierAnimation(GameObject modelObj)
    {
        if (modelObj != null)
        {
            // Looks up the Animation component among the model's children and plays attack1 on
            // loop.
            var ani = modelObj.FindScriptInChild<global::UnityEngine.Animation>();
            ani.wrapMode = WrapMode.Loop;
            ani.PlayExt(AnimStateEnum.attack1);
        }
    }

    public void stopAnimation()
    {
        // Kills DOTween tweens on the soldier and path transforms. The path material tween is
        // handled separately through pathTweener.
        um_soldier.transform.DOKill();
        if (uf_marchPath != null)
        {
            uf_marchPath.DOKill();
        }
    }

    public void setObjToLayerAtCoord(ref Transform obj, Transform objParent, bool isRotaion = false)
    {
    }
}
