/*
 * Drives one squad slot of the draft panel. DoStart binds a cloned cell to a hero and a slot index
 * (0–2 as DraftSoldierView passes it) and works out how many more soldiers that hero can hold. It
 * also registers showData in the controller's FunctionGroup under the slot index. display chooses
 * between a countdown for a running draft event and the slider view. Moving the slider writes the
 * count and its costs into the model's per-slot dictionaries, then eventHappen re-runs every
 * registered refresh, so sibling cells re-cap their sliders against the shared remaining
 * resources. A confirmed cancel sends a type 3 recruit request for the running event.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

using System.Collections.Generic;
using System;
using DG.Tweening;
using BM;
using Message;

public class DraftSoldierCellCom : ComponentEx
{
    //兵种信息
    public Transform ui_SoldierInfo;
    //数据
    public Transform ui_PanelData;
    public Text ui_curSoldierNum;
    public Text ui_draftTime;
    public Text ui_draftTimeTitle;
    //征兵中
    public Image ui_DragIngBg;
    public Text ui_DraftingNum;
    public Button ui_cancelBtn;
    public Text ui_cancelTxt;
    //操作
    public Transform ui_PanelSlider;
    public Slider ui_Slider;
    public Image ui_SelectAreaBg;
    public Text ui_draftNum;
    public Text ui_draftNumTitle;

    c_HeroData data;
    t_soldierBean bean;
    /// <summary>
    /// Id of the countdown timer from TimeInfoMgr; -1 until display starts one.
    /// </summary>
    long quitDelayId = -1;
    int curIndex;
    /// <summary>
    /// Highest value this slot's slider may take right now: what the remaining resources still
    /// afford plus this slot's own current selection, bounded by configMaxNum.
    /// </summary>
    int curMaxNum;
    /// <summary>
    /// Room left in the hero's troop, clamped so it is never below 0.
    /// </summary>
    int configMaxNum;
    /// <summary>
    /// Running draft event for this troop and slot, or null; while it is set, showData returns at
    /// once and the slider path is hidden.
    /// </summary>
    DraftEvent curEvent;
    CityBuff curCityBuff;

    public void DoStart(GameObject obj, c_HeroData heroSquadData, int index)
    {
        this.AutoSetGoProperty(this, obj);
        data = heroSquadData;
        curIndex = index;

        ui_cancelTxt.text = BeanFactory.getLanguageContent(10060);
        TroopItemDetailInfoSquadItem troopItemDetailInfoSquadItem = new TroopItemDetailInfoSquadItem();
        troopItemDetailInfoSquadItem.DoStart(ui_SoldierInfo.gameObject, index, heroSquadData);
        if (heroSquadData == null)
        {
            ui_PanelSlider.gameObject.SetActive(false);
            ui_PanelData.gameObject.SetActive(false);
        }
        else
        {
            // The soldier type comes from the hero config's amrs entry; its bean supplies the
            // per-soldier costs and time used by showData and valueChangeHandle.
            bean = BeanFactory.getSoldierBean(SingletonEx<DataMgr>.instance.getSoldierdata(heroSquadData.heroConfig.amrs).soldierCid);
            ui_cancelBtn.onClick.RemoveAllListeners();
            ui_cancelBtn.onClick.AddListener(Oncancel);
            ui_Slider.onValueChanged.RemoveAllListeners();
            ui_Slider.onValueChanged.AddListener(valueChangeHandle);

            // Registered under the slot index, so valueChangeHandle in any cell re-runs this
            // cell's showData.
            SingletonEx<DraftSoldierCtr>.instance.functionGroup.addFun(curIndex, showData);

            curCityBuff = SingletonEx<DataMgr>.instance.getCityBuff(SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troop.cityId);
            // Capacity is the city's heroArmyCount plus 100 per hero level; e.g. 500 + 3 × 100 =
            // 800, and with 650 military already present configMaxNum becomes 150.
            var num = curCityBuff.heroArmyCount + data.Level * 100;
            configMaxNum = num - data.heroSD.military;
            configMaxNum = configMaxNum >= 0 ? configMaxNum : 0;
            ui_curSoldierNum.text = string.Format(BeanFactory.getLanguageContent(20249), data.heroSD.military) + "/" + num;
            ui_Slider.minValue = 0;
            // With no room the max becomes 0.1 instead of 0, so the range stays above the min of
            // 0; valueChangeHandle then shows a notice.
            ui_Slider.maxValue = configMaxNum != 0 ? configMaxNum : 0.1f;
            display();
        }
    }

    //取消
    public void Oncancel()
    {
        SingletonEx<CommonCtr>.instance.ShowThirdView(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(20240), PopupType.DoubleBtn).setOk(null, suerCancel);
    }

    public void suerCancel()
    {
        if (curEvent != null)
            SingletonEx<DraftSoldierCtr>.instance.reqRecruitSoldier(SingletonEx<DraftSoldierCtr>.instance.Model.city.uId
                                            , SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troopId, new List<RecruitSoldierInfo>(), 3, curEvent.uId);
    }

    public void display()
    {
        // Stops the countdown of an earlier display call so two timers never write the same label.
        if (quitDelayId > 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(quitDelayId);
        }
        // Squad numbers in the event data start at 1, so slot 0 looks up squad 1.
        curEvent = SingletonEx<DataMgr>.instance.getSquadDraftEvent(SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troopId, curIndex + 1);
        setObjActive(curEvent == null ? false : true);
        if (curEvent == null)
        {
            showData();
        }
        else
        {
            ui_DraftingNum.text = BeanFactory.getLanguageContent(20013) + ":" + curEvent.num;
            // Seconds left, from millisecond timestamps: an endTime 90500 ms after now gives 90.
            var remainTime = (int)(curEvent.endTime - TimeUtils.currentMilliseconds()) / 1000;
            ui_draftTime.text = ToolsEx.CoverttoCountdown(remainTime);
            // The label already shows the current second, so the first tick shows one less.
            remainTime -= 1;
            quitDelayId = Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, () =>
            {
                // Unity's null check turns true once the cell has been destroyed by
                // DraftSoldierView.dispaly, so a tick after a rebuild does nothing.
                if (ui_draftTime == null)
                {
                    return;
                }
                if (remainTime > 0)
                {
                    ui_draftTime.text = ToolsEx.CoverttoCountdown(remainTime);
                    remainTime -= 1;
                }
                else
                {
                    ui_draftTime.text = ToolsEx.CoverttoCountdown(0);
                    Singleton<TimeInfoMgr>.instance.StopTimer(quitDelayId);
                }
            }, remainTime, string.Empty);
        }
    }

    public void setObjActive(bool hasEvent)
    {
        //征兵中
        ui_DragIngBg.gameObject.SetActive(hasEvent);
        ui_DraftingNum.gameObject.SetActive(hasEvent);
        ui_cancelBtn.gameObject.SetActive(hasEvent);
        //操作
        ui_PanelSlider.gameObject.SetActive(!hasEvent);
        ui_Slider.gameObject.SetActive(!hasEvent);
        ui_SelectAreaBg.gameObject.SetActive(!hasEvent);
        ui_draftNum.gameObject.SetActive(!hasEvent);
        ui_draftNumTitle.gameObject.SetActive(!hasEvent);
    }

    public void showData()
    {
        if (curEvent != null)
        {
            return;
        }
        var num = SingletonEx<DraftSoldierCtr>.instance.Model.getMaxSoliderNum(bean);
        // num already counts this slot's own selection as spent, so the slider value is added
        // back. E.g. 40 still affordable, slider at 30 and configMaxNum 150 give curMaxNum 70 and
        // a fill of 70/150 ≈ 0.47.
        curMaxNum = num + (int)ui_Slider.value >= configMaxNum ? configMaxNum : num + (int)ui_Slider.value;
        ui_SelectAreaBg.fillAmount = (float)curMaxNum / (float)configMaxNum;
        ui_draftNum.text = String.Format(BeanFactory.getLanguageContent(20249), ((int)ui_Slider.value).ToString());
        var curColor = ui_draftTimeTitle.color;
        int time;
        if (SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore)
        {
            ui_draftTimeTitle.text = BeanFactory.getLanguageContent(20014);
            // Fades the title in from transparent only when the time label was showing, which is
            // the switch into isUseMore mode.
            if (ui_draftTime.gameObject.activeSelf)
            {
                curColor.a = 0;
                ui_draftTimeTitle.color = curColor;
                curColor.a = 1;
                ui_draftTimeTitle.DOColor(curColor, 0.5f).SetEase(Ease.InCubic);
            }
            ui_draftTime.gameObject.SetActive(false);
        }
        else
        {
            curColor.a = 1;
            ui_draftTimeTitle.color = curColor;
            ui_draftTimeTitle.text = BeanFactory.getLanguageContent(20015);
            ui_draftTime.gameObject.SetActive(true);
            // bean.time is milliseconds per soldier and draftTime cuts the total in
            // ten-thousandths. E.g. 50 soldiers × 2000 ms = 100 s, and a draftTime of 2000 gives
            // 100 × 8000 / 10000 = 80 s.
            time = (int)ui_Slider.value * bean.time / 1000;
            if (curCityBuff != null)
            {
                time = time * (10000 - curCityBuff.draftTime) / 10000;
            }
            ui_draftTime.text = ToolsEx.CoverttoCountdown(time);
        }
        // Resyncs the slider to the model, e.g. back to 0 after resetSelectData; Unity fires
        // onValueChanged when this changes the value, re-entering valueChangeHandle. The labels
        // above were still built from the value before this line.
        ui_Slider.value = SingletonEx<DraftSoldierCtr>.instance.Model.selectNumList[curIndex].curNum;
    }

    void valueChangeHandle(float changeValue)
    {
        // Only warns; the handler still goes on and records the value.
        if (configMaxNum == 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(1024, 2.0f);
        }
        int value = (int)ui_Slider.value;
        if (value >= (int)ui_Slider.maxValue)
        {
            // During the newbie guide, reaching the max locks the slider and passes "44" to
            // dispatchNextGuide.
            if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
            {
                ui_Slider.enabled = false;
                SingletonEx<NewbieCtr>.instance.dispatchNextGuide("44");
            }
        }
        // Clamping re-fires onValueChanged with the value equal to curMaxNum, and that second call
        // records it; this call must return so the larger value is never stored.
        if (value > curMaxNum)
        {
            ui_Slider.value = curMaxNum;
            return;
        }
        // Counts and costs are stored per slot; each cost is the bean's per-soldier value times
        // the count.
        SingletonEx<DraftSoldierCtr>.instance.Model.selectNumList[curIndex].updateData(data.heroSD.uId, value);
        var size = SingletonEx<DraftSoldierCtr>.instance.Model.selectDataList[curIndex];
        size.updateData(bean.titanium * value, bean.H2 * value, bean.water * value, bean.waterCost * value, bean.time * value, bean.cash * value, value);

        // Re-runs every registered refresh: each cell's showData and the view's displayResourse
        // under key 3.
        SingletonEx<DraftSoldierCtr>.instance.functionGroup.eventHappen();
    }
}
