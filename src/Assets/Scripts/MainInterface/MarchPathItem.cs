/*
 * Drives one troop detail panel for a march event. origin_Start wires the buttons, reads the
 * speed-up cost and hands the TroopItem passed as the first parameter to updateTroopInfo. For the
 * player's own troop, the panel shows hero and soldier data and calls handleMarchTime. That method
 * sets the two action buttons by event type and, for outgoing marches, runs a countdown that
 * advances usedTime until the retreat window closes. For another player's troop, both buttons are
 * hidden and an OtherTroopHeroInfo is shown instead. Button taps move the region map to a
 * coordinate, or confirm and request a retreat or instant completion through PaibingCtr.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Message;
using DG.Tweening;

public class TroopInfoItem : ComponentEx
{
    /// <summary>
    /// Set by updateTroopInfo; every button handler below reads Evt.evtSD from it.
    /// </summary>
    public TroopItem troopItem;
    /// <summary>
    /// Cost of completing a return march: 20 unless anything bean 65 supplies a value in
    /// origin_Start. handleMarchTime also uses it to gray the speed button when ToolsEx.isCanBuy
    /// rejects it.
    /// </summary>
    private int speedCost = 20;
    public Image ui_QitaWanjiaItem;
    public Transform ui_HeroItem;
    public GameObject mGo;
    public Button ui_chetuiButton;
    public Button ui_LocationImageBgF;
    public Button ui_LocationImageBgT;
    public Text ui_chetuiText;
    public Button ui_speedButton;
    public Text ui_speedButtonText;
    public Text ui_speedDiamondText;
    public Text ui_SoldierNumText;
    public Text ui_TroopStatusText;
    public Text ui_LocationF;
    public Text ui_LocationT;

    /// <summary>
    /// Handle returned by TimeInfoMgr.AddTimer. StopTimer is called with it before each refresh, so
    /// only one countdown at a time updates usedTime.
    /// </summary>
    public long timer;
    /// <summary>
    /// Elapsed march time, seeded from ToolsEx.getUsedTime and raised by one on each countdown
    /// callback; checkCheTui compares it with getRetreatHandleTime.
    /// </summary>
    public long usedTime;
    /// <summary>
    /// Set back to true by handleMarchTime and cleared only by checkCheTui once the window runs
    /// out; retreat() reads it for outgoing marches.
    /// </summary>
    public bool isCanRetreat = true;

	public void DoStart(GameObject go, TroopItem troop)
    {
        // Binds this component to go through AutoSetGoProperty, passing troop along.
        AutoSetGoProperty(this, go, troop);
    }

    /// <summary>
    /// Listeners and the speed cost are set before updateTroopInfo runs, because handleMarchTime
    /// reads speedCost to decide whether the speed button is grayed.
    /// </summary>
    public override void origin_Start(params object[] param)
    {
        base.origin_Start();
        mGo = gameObject;
        addListeners();
		Data.Beans.t_anythingBean vipdrop = BeanFactory.getAnythingBean(65);
		if(vipdrop!= null){
            speedCost = vipdrop.value;
            ui_speedDiamondText.text = vipdrop.value.ToString();           
		}
        ui_speedButtonText.text = BeanFactory.getLanguageContent(30111);
		TroopItem troop = null;
        if (param.Length > 0)
        {
            troop = (TroopItem)param[0];
        }
        updateTroopInfo(troop);
    }

    public void addListeners() {
        // Removing first keeps each button at a single handler when addListeners runs more than
        // once.
        removeListeners();
        ui_LocationImageBgT.onClick.AddListener(onTapEndCoordButton);
        ui_LocationImageBgF.onClick.AddListener(onTapStartCoordButton);
        ui_speedButton.onClick.AddListener(onCompleteMarchEvt);
        ui_chetuiButton.onClick.AddListener(retreat);
    }

    public void removeListeners() {
        ui_LocationImageBgT.onClick.RemoveListener(onTapEndCoordButton);
        ui_LocationImageBgF.onClick.RemoveListener(onTapStartCoordButton);
        ui_chetuiButton.onClick.RemoveListener(retreat);
        ui_speedButton.onClick.RemoveListener(onCompleteMarchEvt);
    }


    /// <summary>
    /// Ownership is decided by comparing the event's userId with the logged-in user's id. The timer
    /// is stopped before either branch, so a countdown left from the previously shown troop cannot
    /// keep changing this panel.
    /// </summary>
    public void updateTroopInfo(TroopItem troop)
    {
        this.troopItem = troop;

        ui_LocationF.text = ToolsEx.coordToString(troopItem.Evt.evtSD.startPoint);
        ui_LocationT.text = ToolsEx.coordToString(troopItem.Evt.evtSD.endPoint);
        Singleton<TimeInfoMgr>.instance.StopTimer(this.timer);
        if (SingletonEx<DataMgr>.instance.user.userId == troopItem.Evt.evtSD.userId)
        {
            ui_TroopStatusText.text = troopItem.statusText(TroopStatusDisplayType.outstation);
            ui_SoldierNumText.text = troopItem.totalSoldier.ToString();
            this.ui_HeroItem.gameObject.SetActive(true);
            this.ui_QitaWanjiaItem.gameObject.SetActive(false);
            //部队英雄信息
            TroopHeroInfoComponent info = new TroopHeroInfoComponent();
            // A new TroopHeroInfoComponent is bound to the hero node on every refresh.
            info.DoStart(this.ui_HeroItem.gameObject, this.troopItem.showHeroData, TroopHeroInfoComponent.TroopHeroInfoType.normal);
            handleMarchTime(this.troopItem.Evt.evtSD);
        }
        else
        {
            ui_TroopStatusText.text = this.troopItem.Evt.evtStatusTxt;
            this.ui_SoldierNumText.text = "????";
            this.ui_HeroItem.gameObject.SetActive(false);
            this.ui_QitaWanjiaItem.gameObject.SetActive(true);
            // Both action buttons are hidden here. handleMarchTime, which shows them again, is
            // reached only in the own-troop branch.
            ui_chetuiButton.gameObject.SetActive(false);
            ui_speedButton.gameObject.SetActive(false);
            string iconName = null;
            // The first sprite is used only when the event has a positive union id equal to the
            // player's. An event union id of 0 or less always picks the second sprite, even if the
            // player's own union id is also 0.
            if (this.troopItem.Evt.evtSD.unionId > 0 && this.troopItem.Evt.evtSD.unionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId)
            {
                iconName = "chuzheng_troop_youhao";
            }
            else
            {
                iconName = "chuzheng_troop_didui";
            }
            SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_QitaWanjiaItem, iconName);
            //其他玩家信息
            OtherTroopHeroInfo otherInfo = new OtherTroopHeroInfo();
            otherInfo.DoStart(this.ui_QitaWanjiaItem.gameObject,this.troopItem.Evt);
        }
    }

    /// <summary>
    /// Resolves the language id through BeanFactory.getLanguageContent and forwards the text to the
    /// string overload.
    /// </summary>
    void setCheTuiButton(int languageId) {
        setCheTuiButton(BeanFactory.getLanguageContent(languageId));
    }
    void setCheTuiButton(string btnText){
        ui_chetuiText.text = btnText;
    }

    /// <summary>
    /// Only grays the button and its child Images. retreat() checks isCanRetreat itself for
    /// outgoing marches and does not rely on this.
    /// </summary>
    void setCheTuiButtonEnable(bool enable) {
        if (ui_chetuiButton != null)
        {
            ui_chetuiButton.gameObject.setToGrayIncludeChilds<Image>(!enable);
        }
    }

    /// <summary>
    /// Puts the buttons into a default state first: speed hidden, the other button shown and
    /// enabled, text 30109, isCanRetreat true. It then adjusts them by event type, so a panel
    /// reused for another troop carries no state over. A null evt leaves just the default.
    /// </summary>
    public void handleMarchTime(Message.MarchEvent evt)
    {
        //清除上次倒计时
        Singleton<TimeInfoMgr>.instance.StopTimer(this.timer);
        ui_speedButton.gameObject.SetActive(false);
        ui_chetuiButton.gameObject.SetActive(true);
		setCheTuiButtonEnable (true);
        setCheTuiButton(BeanFactory.getLanguageContent(30109));
        isCanRetreat = true;
        if (evt != null)
        {
            switch (evt.type)
            {
                case Message.MarchEvtType.evtGoOut:
                    //(行军事件)
                    setCheTuiButton(BeanFactory.getLanguageContent(30109));
                    // Example: with a retreat window of 120 and usedTime 45, checkCheTui returns
                    // 75 and a timer is added with interval 1f. Each callback adds one to
                    // usedTime; at 120 checkCheTui returns 0 and grays the button. If the window
                    // has already passed, the button is disabled at once and no timer is added.
                    this.usedTime = ToolsEx.getUsedTime(evt.startTime);
                    int countdown = checkCheTui();
                    if (countdown > 0)
                    {
                        this.timer = Singleton<TimeInfoMgr>.instance.AddTimer(1f, new TimeInfoMgr.Action(this.countdown), countdown, string.Empty);
                    }
                    break;
                case Message.MarchEvtType.evtGoBack:
                    ui_speedButton.gameObject.SetActive(true);
                    // On a return march only the speed button is offered, grayed when speedCost
                    // cannot be paid.
                    ui_speedButton.gameObject.setToGrayIncludeChilds<Image>(!ToolsEx.isCanBuy(this.speedCost));
                    ui_chetuiButton.gameObject.SetActive(false);
                    break;
                // eveOver keeps the default state set above.
                case Message.MarchEvtType.eveOver:
                    break;
                case Message.MarchEvtType.evtFightDraw:
                    setCheTuiButton(30109);
                    break;
                case Message.MarchEvtType.evtTunTian:
                    setCheTuiButton(30109);
                    break;
                case Message.MarchEvtType.evtTraining:
                    setCheTuiButton(30109);
                    break;
                case Message.MarchEvtType.evtSweeping:
                    setCheTuiButton(30109);
                    break;
                case Message.MarchEvtType.evtQuartere:
                    setCheTuiButton(30109);
                    break;
                // evtDispatch is the only type that switches the text to 30110; the other stay
                // types repeat the default 30109.
                case Message.MarchEvtType.evtDispatch:
                    setCheTuiButton(30110);
                    break;
            }
        }
    }

    /// <summary>
    /// Timer callback: advances usedTime by one per tick and lets checkCheTui disable the button
    /// when the window ends; the return value is not used here.
    /// </summary>
    public void countdown()
    {
        usedTime++;
        checkCheTui();
    }

    /// <summary>
    /// Returns getRetreatHandleTime minus usedTime. A result of zero or less clears isCanRetreat
    /// and grays the button; this method never enables it again.
    /// </summary>
    int checkCheTui()
    {
        //撤退倒计时判断
        int remainTime = getRetreatHandleTime() - (int)usedTime;
        if (remainTime <= 0)
        {
            isCanRetreat = false;
            setCheTuiButtonEnable(false);
        }
        return remainTime;
    }

    public void onTapStartCoordButton()
    {
        // Both coordinate buttons parse back the text that updateTroopInfo wrote with
        // ToolsEx.coordToString.
        toPositionToCoord(ui_LocationF.text);
    }
    public void onTapEndCoordButton()
    {
        toPositionToCoord(ui_LocationT.text);
    }

    public void toPositionToCoord(string coordStr)
    {
        Vector2 vec = ToolsEx.stringToCoord(coordStr);
        // The map moves only when both parsed components are non-negative; anything else is
        // ignored.
        if (vec.x >= 0 && vec.y >= 0)
        {
            RegionMapManager.instance.toPositionToCoordinate(vec, null);
        }
    }

    public void onCompleteMarchEvt() {
        // ShowIsCanBuyView gates the request on speedCost. The request carries the same fields as
        // OnRetreat but uses MarchHandleType.mapComplete.
        if (ToolsEx.ShowIsCanBuyView(this.speedCost))
        {
            MarchHandleType marchHandType = MarchHandleType.mapComplete;
            MarchEvent evtSD = this.troopItem.Evt.evtSD;
            SingletonEx<PaibingCtr>.instance.reqMarchEvent(
                SingletonEx<DataMgr>.instance.user.userId,
                evtSD.starId,
                evtSD.endPoint,
                evtSD.startPoint,
                evtSD.troopId,
                0L,
                marchHandType,
                evtSD.uId);
        }
    }

    public void retreat() {
        // Outgoing marches need isCanRetreat; fight-draw, TunTian, Training, Quartere and Dispatch
        // events always get a confirmation popup; return, over and sweeping events do nothing.
        // Each popup has OnRetreat as its confirm callback, so the request is sent only after the
        // player confirms.
        switch (this.troopItem.Evt.evtSD.type)
        {
            case MarchEvtType.evtGoOut:
                {
                    //如果在行军中（4失修后，若在行军中，被撤回，被放入兵营时会恢复5级）
                    if (isCanRetreat)
                    {
                        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(
                                    BeanFactory.getLanguageContent(10066),
                                    BeanFactory.getLanguageContent(30113),
                                    PopupType.DoubleBtn,
                                    null, OnRetreat);
                    }
                    else
                    {
                        // The window is shown in whole minutes by integer division; for example
                        // 150 becomes 2.
                        int timeout = getRetreatHandleTime() / 60;
                        SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(10106), timeout), 2, true);
                    }
                    break;
                }

            case MarchEvtType.evtGoBack:
                {
                    break;
                }

            case MarchEvtType.eveOver:
                {
                    //已结束
                    break;
                }
            case MarchEvtType.evtFightDraw:
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(
                                BeanFactory.getLanguageContent(10066),
                                BeanFactory.getLanguageContent(30112),
                                PopupType.DoubleBtn,
                                null, OnRetreat);
                    break;
                }
            case MarchEvtType.evtTunTian:
            case MarchEvtType.evtTraining:
            case MarchEvtType.evtQuartere:
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(
                                BeanFactory.getLanguageContent(10066),
                                BeanFactory.getLanguageContent(30112),
                                PopupType.DoubleBtn,
                                null, OnRetreat);
                    break;
                }
            case MarchEvtType.evtDispatch:
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(
                                BeanFactory.getLanguageContent(10066),
                                BeanFactory.getLanguageContent(30114),
                                PopupType.DoubleBtn,
                                null, OnRetreat);
                    break;
                }
            case MarchEvtType.evtSweeping:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Checks against the wall clock instead of the ticking usedTime. Once the window has passed,
    /// it shows notice 10108 with the minutes and sends nothing; otherwise it sends the retreat
    /// directly, with no popup.
    /// </summary>
    void querenRetreat() {
        bool isRetreatOut = isRetreatTimeOut();
        if (isRetreatOut)
        {
            int timeout = getRetreatHandleTime() / 60;
            SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(10108), timeout), 2, true);
            return;
        }
        OnRetreat();
    }

    void OnRetreat() {
        // Builds the request from the stored event: user id, starId, end point, start point,
        // troopId, 0L and the event uId, with MarchHandleType.mapRetreat.
        MarchHandleType marchHandType = MarchHandleType.mapRetreat;
        MarchEvent evtSD = this.troopItem.Evt.evtSD;
        SingletonEx<PaibingCtr>.instance.reqMarchEvent(
            SingletonEx<DataMgr>.instance.user.userId,
            evtSD.starId,
            evtSD.endPoint,
            evtSD.startPoint,
            evtSD.troopId,
            0L,
            marchHandType,
            evtSD.uId);
    }

    bool isRetreatTimeOut() {
        bool isOut = false;
        int timeout = getRetreatHandleTime();
        //服务端当前时间不一致问题
        long hasUsedTime = (long)((TimeUtils.currentMilliseconds() - troopItem.Evt.evtSD.startTime) * 0.001f);
        if (hasUsedTime > timeout)
        {
            isOut = true;
        }
        else {
            isOut = false;
        }
        return isOut;
    }

    /// <summary>
    /// Adds anything bean 58 and the withdrawTime buff of the troop's city, skipping either when
    /// absent; for example 300 + 60 = 360. With both absent the result is 0, so checkCheTui gives
    /// zero or less as soon as usedTime is non-negative.
    /// </summary>
    int getRetreatHandleTime() {
        int retreatTime = 0;
        Data.Beans.t_anythingBean anyInfo = BeanFactory.getAnythingBean(58);
        if (anyInfo != null)
        {
            retreatTime += anyInfo.value;
        }

        Message.CityBuff ct = SingletonEx<DataMgr>.instance.getCityBuff(troopItem.troop.cityId);
        if (ct != null)
        {
            retreatTime += ct.withdrawTime;
        }
        return retreatTime;
    }
}
