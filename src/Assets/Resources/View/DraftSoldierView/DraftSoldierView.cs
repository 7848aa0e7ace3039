/*
 * Hosts the draft panel. On load it registers itself with DraftSoldierCtr, gives the controller a
 * fresh FunctionGroup and builds one DraftSoldierCellCom per hero slot, while displayResourse
 * shows used resources against owned ones and the city's recruit number. The cells write their
 * selections into DraftSoldierCtr's Model and fire the FunctionGroup, which calls displayResourse
 * back under key 3. The draft button checks the city's queue limit, turns the non-zero selections
 * into one recruit request and closes the scene. The toggle switches the model's isUseMore mode
 * and clears every selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DraftSoldierView : UIView<DraftSoldierView>
{
    public Transform ui_DraftSoldierView;
    public Button ui_CloseForPlane;
    public Button ui_ButtonClose;
    public Text ui_titleTxt;
    public Button ui_DraftBtn;
    public Text ui_DraftBtnTxt;
    public Image ui_taigangIcon;
    public Image ui_H2Icon;
    public Image ui_waterIcon;
    public Text ui_taigangTxt;
    public Text ui_H2Txt;
    public Text ui_waterTxt;
    public Transform ui_useStarMoneyObj;
    public Image ui_cashIcon;
    public Text ui_cashTxt;
    public Text ui_TipTxt;
    public Toggle ui_Toggle;
    public Transform ui_Checkmark;
    public Text ui_toggleLabel;
    public Text ui_toggleTxt;

    public Transform ui_PanelSquadCell;
    public Transform ui_PanelSquadList;
    public Transform ui_PanelSquadContent;
    public Text ui_curSoldierTitile;
    public Text ui_draftNumTitle;

    Message.CityBuff curcityBuff;
    int curRecruitNum;
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // The controller's hero-list listener calls back into this view through this reference.
        SingletonEx<DraftSoldierCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_DraftSoldierView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        // A new group drops callbacks left by cells of an earlier opening; it must exist before
        // dispaly and the cells' DoStart add to it.
        SingletonEx<DraftSoldierCtr>.instance.functionGroup = new FunctionGroup();
        // Set before the listener is added below, so restoring the saved state does not run
        // onValueChange.
        ui_Toggle.isOn = SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore;
        ui_Toggle.onValueChanged.AddListener(onValueChange);
        ui_Checkmark.gameObject.SetActive(false);
        Res.Singleton.SetImageSprite(ui_taigangIcon, BeanFactory.getIconNameBeanById(1).pic);
        Res.Singleton.SetImageSprite(ui_cashIcon, BeanFactory.getIconNameBeanById(6).pic);
        Res.Singleton.SetImageSprite(ui_H2Icon, BeanFactory.getIconNameBeanById(3).pic);
        Res.Singleton.SetImageSprite(ui_waterIcon, BeanFactory.getIconNameBeanById(4).pic);

        ui_titleTxt.text = BeanFactory.getLanguageContent(20008);
        ui_DraftBtnTxt.text = BeanFactory.getLanguageContent(10002);
        ui_TipTxt.text = BeanFactory.getLanguageContent(20009);
        ui_curSoldierTitile.text = BeanFactory.getLanguageContent(20010);
        ui_draftNumTitle.text = BeanFactory.getLanguageContent(20011);
        ui_toggleLabel.text = BeanFactory.getLanguageContent(20012);

        // Read once here; a null buff makes the draft button do nothing and keeps the toggle from
        // taking effect.
        curcityBuff = SingletonEx<DataMgr>.instance.getCityBuff(SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troop.cityId);
        curRecruitNum = SingletonEx<DataMgr>.instance.getCityRecruitNum(SingletonEx<DraftSoldierCtr>.instance.Model.city);

        displayResourse();
        dispaly();
    }

    protected override void AddListener()
    {
        base.AddListener();
        ui_CloseForPlane.onClick.AddListener(onClose);
        ui_ButtonClose.onClick.AddListener(onClose);
        ui_DraftBtn.onClick.AddListener(onChuZheng);
    }

    void onClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    void onChuZheng()
    {
        // With no buff or a queue size of 0 the button returns without any notice.
        if (curcityBuff == null || curcityBuff.draftQueue == 0)
        {
            return;
        }
        if (!SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore)
        {
            List<int> eventList = SingletonEx<DataMgr>.instance.getCityDraftEventCount(SingletonEx<DraftSoldierCtr>.instance.Model.city.uId);
            // A troop that is already drafting may add more; any other troop needs the city's
            // drafting troops to number fewer than draftQueue. E.g. with a queue of 2 and troops 5
            // and 7 drafting, troop 9 is refused but troop 5 gets through.
            if (!eventList.Contains(SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troopId) && eventList.Count >= curcityBuff.draftQueue)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10101), 2f);
                return;
            }
        }

        var msgList = new List<Message.RecruitSoldierInfo>();
        var it = SingletonEx<DraftSoldierCtr>.instance.Model.selectNumList.Values.GetEnumerator();
        while (it.MoveNext())
        {
            var item = it.Current;
            // Slots whose slider was never moved keep heroId 0, and zero counts are dropped.
            if (item.heroId > 0 && item.curNum > 0)
            {
                var m = new Message.RecruitSoldierInfo();
                m.heroId = item.heroId;
                m.count = item.curNum;
                msgList.Add(m);
            }
        }

        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
        {
            SingletonEx<NewbieCtr>.instance.displayMask(true);
        }
        if (msgList.Count > 0)
        {
            // Type 2 is sent in isUseMore mode and type 1 otherwise.
            SingletonEx<DraftSoldierCtr>.instance.reqRecruitSoldier(SingletonEx<DraftSoldierCtr>.instance.Model.city.uId, SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.troopId
, msgList, SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore ? 2 : 1);
        }
        else
        {
            // The panel stays open so the player can pick again.
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10103), 2f);
            return;//没有选择士兵
        }
        onClose();
    }

    public void onValueChange(bool isOn)
    {
        // Either toggle direction takes effect only when the city has a reserveLimit above 0;
        // every slot selection is then cleared and all refreshes re-run, so sliders and totals go
        // back to 0.
        if (curcityBuff != null && curcityBuff.reserveLimit > 0 && curRecruitNum >= 0)
        {
            ui_Checkmark.gameObject.SetActive(true);
            SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore = ui_Toggle.isOn;
            SingletonEx<DraftSoldierCtr>.instance.Model.resetSelectData();
            SingletonEx<DraftSoldierCtr>.instance.functionGroup.eventHappen();
        }
        else
        {
            if (isOn)
            {
                // Setting isOn re-enters this method with false, which reaches the branch below
                // and shows the notice, so a refused switch-on also reports it.
                ui_Toggle.isOn = false;
            }
            else
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801077), 2f);
            }
        }
    }

    public void displayResourse()
    {
        var data = SingletonEx<DraftSoldierCtr>.instance.Model.getAllUsedResourse();
        ui_taigangTxt.text = string.Format(BeanFactory.getLanguageContent(20025), data.titanium, "/" + SingletonEx<DataMgr>.instance.user.steel);
        ui_cashTxt.text = string.Format(BeanFactory.getLanguageContent(20025), data.cash, "/" + SingletonEx<DataMgr>.instance.user.Coin);
        ui_H2Txt.text = string.Format(BeanFactory.getLanguageContent(20025), data.H2, "/" + SingletonEx<DataMgr>.instance.user.H);
        ui_waterTxt.text = string.Format(BeanFactory.getLanguageContent(20025), data.water, "/" + SingletonEx<DataMgr>.instance.user.water);

        if (curcityBuff == null || curcityBuff.reserveLimit <= 1)
        {
            ui_toggleTxt.text = "--/--";
        }
        else
        {
            // Re-read on every refresh, since a successful recruit response stores a new value for
            // the city.
            curRecruitNum = SingletonEx<DataMgr>.instance.getCityRecruitNum(SingletonEx<DraftSoldierCtr>.instance.Model.city);
            if (SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore)
            {
                // In isUseMore mode the text is the count selected across all slots over the
                // city's recruit number; otherwise it shows 0 over it.
                ui_toggleTxt.text = string.Format(BeanFactory.getLanguageContent(20025), data.num, "/" + curRecruitNum);
            }
            else
            {
                ui_toggleTxt.text = string.Format(BeanFactory.getLanguageContent(20025), "0/", curRecruitNum);
            }
        }
    }

    public void dispaly(BaseEvent evt = null)
    {
        if (SingletonEx<DraftSoldierCtr>.instance.Model.troopItem != null)
        {
            // The cash row shows only outside a base, matching getMaxSoliderNum, which limits by
            // cash only when isInCity is false.
            ui_useStarMoneyObj.gameObject.SetActive(!SingletonEx<DraftSoldierCtr>.instance.Model.isInCity);
            // DestroyImmediate lowers childCount at once; Destroy is deferred to the end of the
            // frame, so with it this loop would never end.
            while (ui_PanelSquadContent.childCount > 0)
            {
                GameObject.DestroyImmediate(ui_PanelSquadContent.GetChild(0).gameObject);
            }
            // Removes the showData of the destroyed cells; keys 0–2 are added again by the new
            // cells, and key 3 holds the resource refresh.
            SingletonEx<DraftSoldierCtr>.instance.functionGroup.removeAll();
            SingletonEx<DraftSoldierCtr>.instance.functionGroup.addFun(3, displayResourse);
            // Each clone is appended as the last child, so counting down puts slot 2 first and
            // slot 0 last among the children; slot i shows hero i + 1.
            for (int i = 2; i >= 0; i--)
            {
                GameObject go = GameObject.Instantiate(ui_PanelSquadCell.gameObject);
                go.SetActive(true);
                go.transform.SetParent(ui_PanelSquadContent);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                DraftSoldierCellCom squadCellCom = new DraftSoldierCellCom();
                if (i == 0)
                {
                    squadCellCom.DoStart(go, SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.getHero(1), i);
                }
                else if (i == 1)
                {
                    squadCellCom.DoStart(go, SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.getHero(2), i);
                }
                else if (i == 2)
                {
                    squadCellCom.DoStart(go, SingletonEx<DraftSoldierCtr>.instance.Model.troopItem.getHero(3), i);
                }
            }
            ui_PanelSquadCell.gameObject.SetActive(false);
        }
    }
}
