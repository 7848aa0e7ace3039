/*
 * Fills one hero slot of a troop panel through three nested components. The outer component wraps
 * an info component, which wraps an icon component. Each is bound to its own GameObject by
 * AutoSetGoProperty and receives the same hero data, army, city and troop arguments. DoStart must
 * run on each layer before refreshView, because DoStart creates the inner component that
 * refreshView forwards to. The icon layer decides, from the troop's location type and status,
 * whether the slot can be dragged or dropped on. A valid drop is passed to
 * ArmyConfigCtr.buduiHuhuan as a position and hero uid pair.
 */
using System;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

public class BuduiHuhuanHeroComp : ComponentEx
{
    public Transform ui_HeorInfo;
    private HuhuanHeroInfoComp heroInfoComp;
    public int pos;
    public c_HeroData curData;

    /// <summary>
    /// heroIndex is kept as pos. ui_HeorInfo is only filled by AutoSetGoProperty, so the binding
    /// has to come before it is used on the last line.
    /// </summary>
    public void DoStart(GameObject go, int heroIndex, c_HeroData heroSquadData, int armyId, int cityId, int curTroopIndex, TroopItem troopItem)
    {
        this.AutoSetGoProperty(this, go);
        pos = heroIndex;
        curData = heroSquadData;
        heroInfoComp = new HuhuanHeroInfoComp();
        heroInfoComp.DoStart(ui_HeorInfo.gameObject, heroIndex, heroSquadData, armyId, cityId, curTroopIndex, troopItem);
    }

    /// <summary>
    /// Only curData is replaced here, and pos stays fixed. heroInfoComp is null until DoStart has
    /// run.
    /// </summary>
    public void refreshView(c_HeroData heroSquadData, int armyId, int cityId, TroopItem troopInfo)
    {
        curData = heroSquadData;
        heroInfoComp.refreshView(heroSquadData, armyId, cityId, troopInfo);
    }
}

public class HuhuanHeroInfoComp : ComponentEx
{
    public Image ui_SoldierTypeImage;

    public Transform ui_HeroIcon;
    public Text ui_CostText;
    public Text ui_SoldierNum;
    private HuhuanHeroIconComp heroIcon;

    /// <summary>
    /// The icon component is created before displayView, but it is started only after this layer's
    /// texts are set.
    /// </summary>
    public void DoStart(GameObject go, int heroIndex, c_HeroData heroSquadData, int armyId, int cityId, int curTroopIndex, TroopItem troopItem)
    {
        this.AutoSetGoProperty(this, go);
        heroIcon = new HuhuanHeroIconComp();
        displayView(heroSquadData);
        heroIcon.DoStart(ui_HeroIcon.gameObject, heroIndex, heroSquadData, armyId, cityId, curTroopIndex, troopItem);
    }

    /// <summary>
    /// With null data the cost, soldier count and soldier-type image are hidden. Otherwise all
    /// three are filled from the hero data and shown again, which undoes an earlier hide.
    /// </summary>
    private void displayView(c_HeroData heroSquadData)
    {
        if (heroSquadData == null)
        {
            ui_SoldierTypeImage.gameObject.SetActive(false);
            ui_CostText.gameObject.SetActive(false);
            ui_SoldierNum.gameObject.SetActive(false);
        }
        else
        {
            ui_CostText.text = "cost " + heroSquadData.heroConfig.cost;
            ui_SoldierNum.text = heroSquadData.heroSD.military.ToString();
            var res = SingletonTemplate<Res>.Singleton;
            res.SetImageSprite(ui_SoldierTypeImage, heroSquadData.soldierPic);
            ui_SoldierTypeImage.gameObject.SetActive(true);
            ui_CostText.gameObject.SetActive(true);
            ui_SoldierNum.gameObject.SetActive(true);
        }
    }

    public void refreshView(c_HeroData heroSquadData, int armyId, int cityId, TroopItem troopInfo)
    {
        displayView(heroSquadData);
        heroIcon.refreshView(heroSquadData, armyId, cityId, troopInfo);
    }
}

public class HuhuanHeroIconComp : ComponentEx
{
    /// <summary>
    /// The slot object itself. Its Image, ZUIDrag and ZUIDrop components are looked up on every
    /// refresh rather than cached.
    /// </summary>
    GameObject curGo;

    #region "无武将item"

    public Text ui_NoHero;

    #endregion

    #region "有武将item"

    public Transform ui_HeroPanel;
    public Image ui_SoldierType;
    public Image ui_XingjiIcon;
    public Text ui_SoldierLvText;
    public Text ui_NameText;
    public Text ui_LvText;

    #endregion

    /// <summary>
    /// State captured in DoStart. refreshView replaces the data, army, city and troop, but pos and
    /// troopIndex keep their DoStart values.
    /// </summary>
    c_HeroData curHeroSquadData;
    int pos;
    int curArmyId;
    int curCityId;
    int troopIndex;
    TroopItem curTroopItem;

    public void DoStart(GameObject go, int heroIndex, c_HeroData heroSquadData, int armyId, int cityId, int curTroopIndex, TroopItem troopItem)
    {
        this.AutoSetGoProperty(this, go);
        curGo = go;
        pos = heroIndex;
        curHeroSquadData = heroSquadData;
        curTroopItem = troopItem;
        curArmyId = armyId;
        curCityId = cityId;
        troopIndex = curTroopIndex;
        displayView(curHeroSquadData);
        // The drop handler is registered once, so every drop on this slot goes to onDrop.
        ZUIDrop zuiDrop = curGo.GetComponent<ZUIDrop>();
        zuiDrop.OnDropHandler = onDrop;
    }

    private void displayView(c_HeroData heroSquadData)
    {
        ZUIDrag zuiDrag = curGo.GetComponent<ZUIDrag>();
        // Drop is re-enabled on each refresh because the locked empty-slot branch below turns it
        // off.
        curGo.GetComponent<ZUIDrop>().enabled = true;
        if (heroSquadData == null)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(curGo.GetComponent<Image>(), "chuzheng_kongkapai");
            // An empty slot 3 is locked when troopIndex is above the city buff's forward value.
            // For example, with forward 2 and troopIndex 3 the slot shows the locked text with the
            // troop number and refuses drops. With forward 3 it shows the plain empty text.
            if (troopIndex > SingletonEx<DataMgr>.instance.getCityBuff(SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.cityId).forward && pos == 3)
            {
                ui_NoHero.text = BeanFactory.getLanguageContent(10023) + "\n" + BeanFactory.getLanguageContent(20007) + troopIndex + BeanFactory.getLanguageContent(20006);
                curGo.GetComponent<ZUIDrop>().enabled = false;
            }
            else
            {
                ui_NoHero.text = BeanFactory.getLanguageContent(10010);
                ui_NoHero.color = Color.white;
            }
            ui_NoHero.gameObject.SetActive(true);
            ui_HeroPanel.gameObject.SetActive(false);
            // An empty slot has nothing to carry, so dragging is always off.
            zuiDrag.enabled = false;
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_XingjiIcon, heroSquadData.qualityPic);
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroPanel.GetComponent<Image>(), heroSquadData.heroConfig.avatarPic);
            ui_NameText.text = heroSquadData.heroConfig.name;
            ui_LvText.text = "Lv. " + heroSquadData.Level;
            ui_SoldierLvText.text = heroSquadData.attackDistance.ToString();
            ui_NoHero.gameObject.SetActive(false);
            ui_HeroPanel.gameObject.SetActive(true);
            HeroStatusType ststus;
            // Dragging is allowed only at ZhuJiDi or FenJiDi with a non-null troop. Troop status
            // wait, tired or hurt allows it. Status draft allows it only when this hero's own
            // status is not draft. Every other case grays the slot and disables drag.
            if (curTroopItem.type == EnumMapElementType.ZhuJiDi || curTroopItem.type == EnumMapElementType.FenJiDi)
            {
                if (curTroopItem.troop != null)
                {
                    ststus = curTroopItem.getStatus(TroopStatusDisplayType.birthplace);
                    if (ststus == HeroStatusType.wait || ststus == HeroStatusType.tired || ststus == HeroStatusType.hurt)
                    {
                        curGo.setToGrayIncludeChilds<Image>(false);
                        zuiDrag.enabled = true;
                        // The drag payload is "pos_uid". For example, slot 1 holding uid 5001
                        // carries "1_5001", which the target's onDrop splits on the underscore.
                        zuiDrag.CustomData = pos + "_" + heroSquadData.heroSD.uId;
                        zuiDrag.draggingObjCall = getDragObj;
                    }
                    else if (ststus == HeroStatusType.draft)
                    {
                        if (heroSquadData.heroStatus == HeroStatusType.draft)
                        {
                            curGo.setToGrayIncludeChilds<Image>(true);
                            zuiDrag.enabled = false;
                        }
                        else
                        {
                            curGo.setToGrayIncludeChilds<Image>(false);
                            zuiDrag.enabled = true;
                            zuiDrag.CustomData = pos + "_" + heroSquadData.heroSD.uId;
                            zuiDrag.draggingObjCall = getDragObj;
                        }
                    }
                    else
                    {
                        curGo.setToGrayIncludeChilds<Image>(true);
                        zuiDrag.enabled = false;
                    }
                }
                else
                {
                    curGo.setToGrayIncludeChilds<Image>(true);
                    zuiDrag.enabled = false;
                }
            }
            else
            {
                curGo.setToGrayIncludeChilds<Image>(true);
                zuiDrag.enabled = false;
            }
        }
    }

    public void refreshView(c_HeroData heroSquadData, int armyId, int cityId, TroopItem troopInfo)
    {
        curHeroSquadData = heroSquadData;
        curArmyId = armyId;
        curCityId = cityId;
        curTroopItem = troopInfo;
        displayView(curHeroSquadData);
    }


    /// <summary>
    /// The slot is cloned to make the drag visual. Centering its anchors and pivot places the clone
    /// around its own center rather than the original layout corner.
    /// </summary>
    GameObject getDragObj()
    {
        GameObject go = GameObject.Instantiate(curGo);
        RectTransform rt = go.transform as RectTransform;
        rt.anchorMin = Vector2.one * 0.5f;
        rt.anchorMax = Vector2.one * 0.5f;
        rt.pivot = Vector2.one * 0.5f;

        return go;
    }

    /// <summary>
    /// Runs on the target slot. customData is the payload of the dragged slot.
    /// </summary>
    void onDrop(object customData)
    {
        Debug.LogError("互换成功onDrop     " + customData);
        string[] items = StringExtension.split(customData.ToString(), '_');
        // Payloads that do not split into exactly two parts are ignored.
        if (items != null && items.Length == 2)
        {
            // Dropping a hero onto the slot that already holds it does nothing. long.Parse throws
            // if the uid part is not numeric.
            if (curHeroSquadData != null && curHeroSquadData.heroSD != null && curHeroSquadData.heroSD.uId == long.Parse(items[1])) return;

            if (curTroopItem.type == EnumMapElementType.ZhuJiDi || curTroopItem.type == EnumMapElementType.FenJiDi)
            {
                if (curTroopItem.troop != null)
                {
                    var status = curTroopItem.getStatus(TroopStatusDisplayType.birthplace);
                    // An occupied target is refused while the troop is in draft. Any status other
                    // than draft, wait, hurt or tired is refused for empty targets too. Each
                    // refusal shows a notification for 2 seconds.
                    if (curHeroSquadData != null && status == HeroStatusType.draft)
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10179), 2f, true);
                        return;
                    }
                    else if (!(status == HeroStatusType.draft || status == HeroStatusType.wait || status == HeroStatusType.hurt || status == HeroStatusType.tired))
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10180), 2f, true);
                        return;
                    }
                }
            }
            // The cost check gets the dragged uid, the troop and the target position. Otherwise
            // the request pairs this slot's pos with the dragged uid. For example, "1_5001"
            // dropped on slot 2 becomes "2_5001", and the source position is dropped.
            if (SingletonEx<ArmyConfigCtr>.instance.isMorethanCost(Convert.ToInt64(items[1]), curTroopItem, pos))
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10308), 2f, true);
            }
            else
            {
                SingletonEx<ArmyConfigCtr>.instance.buduiHuhuan(pos + "_" + items[1], true, curArmyId, curCityId);
            }
        }
    }
}
