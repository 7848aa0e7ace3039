/*
 * Drives a three-panel dialog where the player picks one of the FenJiDi cities and, after checks
 * and a typed confirmation, its id is passed to InteriorCtr.reqQianCheng. DoStart binds the
 * widgets, fills the fixed texts and opens the main panel. The main panel shows one of three
 * things: a cooldown countdown, a blocked tip, or the chosen target and its cost. The selection
 * panel rebuilds one FenCityCellComp per candidate city and copies the highlighted id into
 * selectCityId. The confirm panel opens only when every check in showSurePanel passes, and
 * selectCityId and the countdown timer are shared by all three panels.
 */
using UnityEngine;
using Message;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class QianchengComp : ComponentEx
{
    public UnityEngine.Transform ui_QianchengMainPanel;
    public UnityEngine.UI.Text ui_MainLeftTitle;

    public ZUIScrollText ui_MainLeftContent;
    public UnityEngine.UI.Text ui_MainLeftContentTxt;
    public UnityEngine.UI.Text ui_QianchengDesText;
    public UnityEngine.UI.Text ui_QianchengCdTip;

    public UnityEngine.Transform ui_XuanzeObj;
    public UnityEngine.UI.Text ui_XuanzefenchengText;
    public UnityEngine.UI.Button ui_XuanzeCityBtn;
    public UnityEngine.UI.Text ui_XuanzeText;
    public UnityEngine.UI.Text ui_ZhuanshiNum; //需要资源数量

    public UnityEngine.UI.Button ui_QianchengButton;
    public UnityEngine.UI.Text ui_QianchengBtnTxt;

    public UnityEngine.UI.Button ui_CitySelectClose;
    public UnityEngine.Transform ui_CitySelectPanel;
    public UnityEngine.UI.Text ui_SelectLeftTitle; //选择分城
    public UnityEngine.UI.Text ui_SelectLeftContent; //未成为分城需要迁城

    public UnityEngine.UI.Text ui_SelectRightTitle; //选择
    public UnityEngine.UI.Text ui_SelectRightTip;

    public UnityEngine.UI.Button ui_SelectBtn;
    public UnityEngine.UI.Text ui_SelectBtnTxt;

    public UnityEngine.Transform ui_CityListContent;
    public UnityEngine.Transform ui_CityCell;

    public UnityEngine.Transform ui_QianchengSuerPanel;
    public UnityEngine.UI.Text ui_SureTitleTxt;
    public UnityEngine.UI.Text ui_SureTipContent;

    public UnityEngine.UI.Text ui_SureBtnTip;
    public UnityEngine.UI.InputField ui_InputFieldSure;
    public UnityEngine.UI.Text ui_PlaceholderEx;

    public UnityEngine.UI.Button ui_SureBtn;
    public UnityEngine.UI.Text ui_SureBtnTxt;
    public UnityEngine.UI.Button ui_CancelBtn;
    public UnityEngine.UI.Text ui_CancelBtnTxt;

    //inputfield
    InputfieldComp inputfieldComp;

    /// <summary>
    /// Id of the chosen target city; 0 means none, which keeps the main button grayed and makes
    /// onSureBtn skip the request.
    /// </summary>
    private int selectCityId;
    /// <summary>
    /// Controllers for the cells currently in the selection list, replaced on every showCityList
    /// call.
    /// </summary>
    List<FenCityCellComp> citylistCom;

    /// <summary>
    /// Handle of the running cooldown timer, 0 when none runs.
    /// </summary>
    private long timerId;
    /// <summary>
    /// Cooldown seconds left, reduced by one on each CdCountdownCB call.
    /// </summary>
    private int remainTime;

    /// <summary>
    /// Must run before any other member, since every later line dereferences the widget fields that
    /// AutoSetGoProperty fills from go; listeners are added here once, and the select and confirm
    /// panels start hidden.
    /// </summary>
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        selectCityId = 0;
        citylistCom = new List<FenCityCellComp>();
        timerId = 0;
        remainTime = 0;
        ui_MainLeftTitle.text = BeanFactory.getLanguageContent(20156);
        ui_MainLeftContent.SetText(BeanFactory.getLanguageContent(19803001));
        ui_QianchengDesText.text = BeanFactory.getLanguageContent(20157);
        ui_XuanzefenchengText.text = BeanFactory.getLanguageContent(20158);
        ui_XuanzeCityBtn.onClick.AddListener(showSelectPanel);
        // The cost shown is the value of anything bean 120, the same value tested for colour in
        // showMainPanel and for affordability in showSurePanel.
        ui_ZhuanshiNum.text = BeanFactory.getAnythingBean(120).value.ToString();
        ui_QianchengButton.onClick.AddListener(showSurePanel);
        ui_QianchengBtnTxt.text = BeanFactory.getLanguageContent(20268);

        ui_QianchengMainPanel.gameObject.SetActive(true);

        ui_CitySelectClose.onClick.AddListener(hideSelectPanel);
        ui_SelectLeftTitle.text = BeanFactory.getLanguageContent(30017);
        ui_SelectLeftContent.text = BeanFactory.getLanguageContent(19803002);
        ui_SelectRightTitle.text = BeanFactory.getLanguageContent(10096);
        ui_SelectRightTip.text = BeanFactory.getLanguageContent(20159);
        ui_SelectBtn.onClick.AddListener(CitySelectClick);
        ui_SelectBtnTxt.text = BeanFactory.getLanguageContent(30011);
        // The cell is a template cloned by showCityList; hiding it keeps the template itself out
        // of the visible list.
        ui_CityCell.gameObject.SetActive(false);
        ui_CitySelectPanel.gameObject.SetActive(false);

        ui_SureTitleTxt.text = BeanFactory.getLanguageContent(10096);
        ui_SureTipContent.text = BeanFactory.getLanguageContent(19803002);
        ui_PlaceholderEx.text = BeanFactory.getLanguageContent(20155);
        ui_SureBtn.onClick.AddListener(onSureBtn);
        ui_SureBtnTxt.text = BeanFactory.getLanguageContent(30011);
        ui_CancelBtn.onClick.AddListener(hideSurePanel);
        ui_CancelBtnTxt.text = BeanFactory.getLanguageContent(10060);
        ui_QianchengSuerPanel.gameObject.SetActive(false);
        inputfieldComp = new InputfieldComp();

        display();
    }
    /// <summary>
    /// Public entry that re-renders the main panel from current user and city data.
    /// </summary>
    public void display()
    {
        showMainPanel();
    }

    //main panel
    private void showMainPanel()
    {
        // Stopping the previous timer first keeps repeated calls from running two countdowns that
        // both decrement remainTime.
        if (timerId != 0)
        {
            TimeInfoMgr.instance.StopTimer(timerId);
            timerId = 0;
        }
        remainTime = (int)DataMgr.instance.user.QianchengCdTime.getRemainTime();
        ui_QianchengCdTip.gameObject.SetActive(false);
        ui_XuanzeObj.gameObject.SetActive(false);
        // The states are checked in order and are exclusive: an active cooldown wins over
        // isOccupied, and only when neither holds is the target selector shown; tip and selector
        // are both hidden first so each call starts clean.
        if (remainTime > 0)
        {
            // QianchengCdTime 迁城CD时间
            ui_QianchengCdTip.gameObject.SetActive(true);
            ui_QianchengCdTip.text = string.Format(BeanFactory.getLanguageContent(20153), remainTime.CoverttoCountdownWithDay());
            // CdCountdownCB subtracts one per call, so the text tracks real seconds only if the
            // timer fires once per interval of 1.
            timerId = TimeInfoMgr.instance.AddTimer(1, CdCountdownCB, remainTime);
        }
        else if (DataMgr.instance.isOccupied())
        {
            ui_QianchengCdTip.gameObject.SetActive(true);
            ui_QianchengCdTip.text = BeanFactory.getLanguageContent(20152);
        }
        else
        {
            ui_XuanzeObj.gameObject.SetActive(true);
            // Red marks a token count below the cost; this is display only, the purchase gate is
            // ToolsEx.ShowIsCanBuyView in showSurePanel.
            if (DataMgr.instance.user.token < BeanFactory.getAnythingBean(120).value)
            {
                ui_ZhuanshiNum.color = Color.red;
            }
            else
            {
                ui_ZhuanshiNum.color = Color.white;
            }

            // When getCityById returns null, for example with selectCityId 0, the placeholder text
            // shows and the button is grayed.
            City selectCity = DataMgr.instance.getCityById(selectCityId);
            if (selectCity != null)
            {
                ui_XuanzeText.text = selectCity.name + "(" + selectCity.coord.x + "," + selectCity.coord.y + ")";
                ui_QianchengButton.gameObject.setToGray(false);
            }
            else
            {
                ui_XuanzeText.text = BeanFactory.getLanguageContent(20154);
                ui_QianchengButton.gameObject.setToGray(true);
            }
        }
    }

    //delay 1s cb
    private void CdCountdownCB()
    {
        remainTime -= 1;
        // If the tip text object has been destroyed, the callback does nothing further.
        if (ui_QianchengCdTip != null)
        {
            if (remainTime > 0)
            {
                ui_QianchengCdTip.text = string.Format(BeanFactory.getLanguageContent(20153), remainTime.CoverttoCountdownWithDay());
            }
            else
            {
                // At zero the timer is stopped and showMainPanel re-evaluates, now falling through
                // to the occupied or selector state.
                TimeInfoMgr.instance.StopTimer(timerId);
                timerId = 0;
                showMainPanel();
            }
        }
    }

    //select city
    private void showSelectPanel()
    {
        ui_CitySelectPanel.gameObject.SetActive(true);
        showCityList();
    }
    private void hideSelectPanel()
    {
        ui_CitySelectPanel.gameObject.SetActive(false);
    }
    private void showCityList()
    {
        // DestroyImmediate removes the child at once, so childCount drops and i-- keeps the loop
        // on index 0 until the container is empty.
        for (int i = 0; i < ui_CityListContent.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_CityListContent.GetChild(i).gameObject);
            i--;
        }
        citylistCom = new List<FenCityCellComp>();
        List<City> cityList = getFenChengList();
        foreach(City city in cityList)
        {
            GameObject cell = GameObject.Instantiate(ui_CityCell.gameObject) as GameObject;
            cell.SetActive(true);
            cell.transform.SetParent(ui_CityListContent);
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = Vector3.zero;
            FenCityCellComp cellcomp = new FenCityCellComp();
            // Each new cell starts highlighted only if its city matches selectCityId, so reopening
            // the panel restores the previous choice.
            cellcomp.DoStart(cell, city, selectCityId);
            citylistCom.Add(cellcomp);
        }
    }
    /// <summary>
    /// Broadcasts the clicked id to every cell, so each cell both toggles its highlight and stores
    /// that same id, which CitySelectClick later reads from the first cell.
    /// </summary>
    public void oneCityCellClick(int cityId)
    {
        foreach (FenCityCellComp cell in citylistCom)
        {
            cell.setSelected(cityId);
        }
    }
    /// <summary>
    /// Commits the highlighted id, or 0 when the list is empty; the main panel is refreshed before
    /// the select panel hides so label and button already reflect the new choice.
    /// </summary>
    public void CitySelectClick()
    {
        int citycellId = 0;
        if (citylistCom != null && citylistCom.Count > 0)
        {
            citycellId = citylistCom[0].getLastSelectCityID();
        }
        selectCityId = citycellId;

        showMainPanel();
        hideSelectPanel();
    }
    /// <summary>
    /// Candidate targets are all cities DataMgr returns for type FenJiDi.
    /// </summary>
    public List<City> getFenChengList()
    {
        return DataMgr.instance.getCityByType(EnumMapElementType.FenJiDi);
    }

    //sure panel
    private void showSurePanel()
    {
        // Checks run in this order and stop at the first failure: a selected city, affordability
        // of bean 120 via ToolsEx.ShowIsCanBuyView (no notice is added here on that path), no
        // build events, troops at home and idle, and no draft events.
        City fenCity = DataMgr.instance.getCityById(selectCityId);
        City maincity = DataMgr.instance.getMainCity();
        if (fenCity == null)
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20160), 2.0f, true);
            return;
        }

        if (!ToolsEx.ShowIsCanBuyView(BeanFactory.getAnythingBean(120).value))
        {
            return;
        }

        if (!IsBuildEventCanQiancheng(maincity.uId, fenCity.uId))
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20161), 2.0f, true);
            return;
        }

        if (!IsTroopCanQiancheng(maincity.uId, fenCity.uId))
        {
            CommonCtr.instance.view.AddNotify(20162, 2.0f, true);
            return;
        }

        if (!IsTroopInDraft(maincity.uId, fenCity.uId))
        {
            CommonCtr.instance.view.AddNotify(20163, 2.0f, true);
            return;
        }

        showSurePaneData(fenCity);
    }
    private void showSurePaneData(City city)
    {
        // The prompt embeds the expected input text (anything bean 34) and the target label, and
        // the input field is initialised again each time the panel opens.
        string tip = city.name + "(" + city.coord.x + "," + city.coord.y + ")";
        ui_SureBtnTip.text = string.Format(BeanFactory.getLanguageContent(20151),BeanFactory.getAnythingBean(34).text,tip);
        ui_QianchengSuerPanel.gameObject.SetActive(true);
        inputfieldComp.DoStart(ui_InputFieldSure.gameObject, ui_PlaceholderEx);
    }
    private void hideSurePanel()
    {
        // Clearing the text means a reopened panel never starts with a previously typed answer.
        ui_InputFieldSure.text = string.Empty;
        ui_QianchengSuerPanel.gameObject.SetActive(false);
    }
    private void onSureBtn()
    {
        // Only an exact, case-sensitive match with bean 34's text proceeds; on a match the panel
        // closes even when selectCityId is 0 and no request is sent.
        if (ui_InputFieldSure.text == BeanFactory.getAnythingBean(34).text)
        {
            if (selectCityId > 0)
            {
                InteriorCtr.instance.reqQianCheng(selectCityId);
            }
            hideSurePanel();
        }
        else
        {
            // On mismatch the notice shows the placeholder text followed by the expected string,
            // and the panel stays open.
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20155) + "  " + (BeanFactory.getAnythingBean(34).text), 2.0f, true);
        }
    }

    public bool IsBuildEventCanQiancheng(int maincityId, int fenCityId)
    {
        // True only when neither city has a build event; the main city's list is extended with the
        // other city's events before counting.
        List<CityBuildEvent> eventList = DataMgr.instance.getCityBuildEventByCityId(maincityId);
        eventList.AddRange(DataMgr.instance.getCityBuildEventByCityId(fenCityId));
        return (eventList.Count == 0);
    }
    public bool IsTroopCanQiancheng(int maincityId, int fenCityId)
    {
        // Starts true so two cities without troops pass; the first troop away from its home city
        // (cityId differs from curCityId) or with a birthplace status other than wait, tired or
        // hurt fails the check.
        bool canQianCheng = true;
        List<Troop> troops = DataMgr.instance.getCityTroops(maincityId);
        troops.AddRange(DataMgr.instance.getCityTroops(fenCityId));
        foreach (Troop troop in troops)
        {
            if (troop.cityId != troop.curCityId)
            {
                canQianCheng = false;
                break;
            }

            HeroStatusType type = DataMgr.instance.getTroopStatus(troop, TroopStatusDisplayType.birthplace);
            if (
                type == HeroStatusType.wait
                || type == HeroStatusType.tired
                || type == HeroStatusType.hurt
                )
            {

            }
            else
            {
                canQianCheng = false;
                break;
            }
        }
        return canQianCheng;
    }
    public bool IsTroopInDraft(int maincityId, int fenCityId)
    {
        // True when the two cities together have no draft events, which is the result that lets
        // showSurePanel continue.
        int draftCount1 = DataMgr.instance.getCityDraftEventCount(maincityId).Count;
        int draftCount2 = DataMgr.instance.getCityDraftEventCount(fenCityId).Count;
        int draftCount = (draftCount1 + draftCount2);
        return (draftCount == 0);
    }

    public void qianchengSuccess()
    {
        // Moves the map view to the main city, handing it successFlash, whose body is empty, as
        // the callback.
        RegionMapManager.instance.toPositionToMainCity(successFlash);
    }
    public void successFlash()
    {
    }
}

/// <summary>
/// One row of the selection list: a click hands its city's uId to InteriorCtr.qianchengCitySelect,
/// and the highlight follows whatever id setSelected last received.
/// </summary>
public class FenCityCellComp : ComponentEx
{
    public UnityEngine.UI.Button ui_CityBtn;
    public UnityEngine.UI.Image ui_SelectedBg; //选中背景
    public UnityEngine.UI.Text ui_CityBtnTxt;

    private City _city;
    /// <summary>
    /// Last id passed to setSelected, not necessarily this cell's own city; after oneCityCellClick
    /// every cell holds the same value.
    /// </summary>
    private int _cityId;
    public void DoStart(GameObject go, City city, int cityId)
    {
        this.AutoSetGoProperty(this, go);
        _city = city;
        // DoStart needs a non-null city, as the label dereferences it immediately.
        ui_CityBtnTxt.text = _city.name + "(" + _city.coord.x + "," + _city.coord.y + ")";
        ui_CityBtn.onClick.AddListener(clicked);
        setSelected(cityId);
    }
    private void clicked()
    {
        InteriorCtr.instance.qianchengCitySelect(_city.uId);
    }
    public void setSelected(int cityId)
    {
        _cityId = cityId;
        // Example: with cells for cities 5 and 8, setSelected(8) shows the background only on the
        // second cell, while both record 8.
        if (_city != null && _city.uId == cityId)
        {
            ui_SelectedBg.gameObject.SetActive(true);
        }
        else
        {
            ui_SelectedBg.gameObject.SetActive(false);
        }
    }
    public int getLastSelectCityID()
    {
        return _cityId;
    }
}
