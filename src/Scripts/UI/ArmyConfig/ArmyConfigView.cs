/*
 * Shows one troop at a time from the army-config controller's model and lets the player edit it.
 * The troop is picked by CurIndex in curCityTroops, and the screen shows its city, cost against
 * the city's cap, soldiers, siege value, speed with the city's march bonus, three squad slots, a
 * draft-status label and a sorted hero card list. OnLoadCompleted registers the view with
 * ArmyConfigCtr, sets the labels and calls display, which is the central redraw; the paging
 * buttons call display again. The shared model holds CurIndex, curCity and isShowHeroList. The
 * screen switches between the button panel, the hero card list and a swap mode in MiddlePanel;
 * dropping a hero on the drop panel takes it off the troop, after a confirmation for some heroes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// 行军配置
/// </summary>
public class ArmyConfigView : UIView<ArmyConfigView>
{
    //根节点
    [AutoSet(AutoSetType.Node)]
    public Transform ui_ArmyConfigView;
    /// <summary>
    /// Clicking this button on the mask background closes the hero card list. OnLoadCompleted
    /// disables it while the newbie guide is open.
    /// </summary>
    [AutoSet("Panel/ArmyConfigBG/BG(Mask)")]
    public UnityEngine.UI.Button ui_ArmyConfig;

    [AutoSet(AutoSetType.Node)]
    public UnityEngine.UI.Button ui_BackButton;

    /// <summary>
    /// The top panel is hidden while swap mode is shown and shown again when swap mode closes.
    /// </summary>
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel")]
    public Transform ui_topPanel;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/cityInfo")]
    public Transform ui_troopInfo;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/cityInfo/cityName")]
    public UnityEngine.UI.Text ui_cityName;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/cityInfo/curTypeTxt")]
    public UnityEngine.UI.Text ui_curTypeTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/cityInfo/costBG/costNum")]
    public UnityEngine.UI.Text ui_costNum;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/soldierTitleTxt")]
    public UnityEngine.UI.Text ui_soldierTitleTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/soldierNum")]
    public UnityEngine.UI.Text ui_soldierNum;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/speedTitleTxt")]
    public UnityEngine.UI.Text ui_speedTitleTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/speedTxt")]
    public UnityEngine.UI.Text ui_speedTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/gongchengTitleTxt")]
    public UnityEngine.UI.Text ui_gongchengTitleTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/TopPanel/attrInfo/gongchengNum")]
    public UnityEngine.UI.Text ui_gongchengNum;

    /// <summary>
    /// ui_Panel1 to ui_Panel3 each receive one clone of ui_squadObj in showSquadData, so panel
    /// order matches squad positions 1, 2 and 3.
    /// </summary>
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/ArmyConfigInfo/Layout")]
    public Transform ui_aramyInfo;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/ArmyConfigInfo/Layout/ArmyConfigPanel1")]
    public Transform ui_Panel1;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/ArmyConfigInfo/Layout/ArmyConfigPanel2")]
    public Transform ui_Panel2;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/ArmyConfigInfo/Layout/ArmyConfigPanel3")]
    public Transform ui_Panel3;

    /// <summary>
    /// Template for the squad slots; OnLoadCompleted hides it and showSquadData clones it three
    /// times.
    /// </summary>
    [AutoSet("Panel/PrefabCollector/SquadItem/squad")]
    public Transform ui_squadObj;

    /// <summary>
    /// display checks whether this panel is active to decide whether swap mode is on.
    /// </summary>
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/MiddlePanel")]
    public Transform ui_MiddlePanel;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/MiddlePanel/ButtonExit")]
    public UnityEngine.UI.Button ui_ExitConfigurateTroopsButton;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/MiddlePanel/MidleText")]
    public UnityEngine.UI.Text ui_ConfigurateTroopsDesText;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/TopToolbarChange/MiddlePanel/ConfigurateTroopsPanel")]
    public Transform ui_ConfigurateTroopsPanel;

    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown")]
    public Transform ui_downPanel;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/LastPage")]
    public UnityEngine.UI.Button ui_lastBtn;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/NextPage")]
    public UnityEngine.UI.Button ui_nextBtn;

    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel")]
    public Transform ui_btnPanel;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/PeizhiBtn")]
    public UnityEngine.UI.Button ui_peizhiBtn;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/ZhengbingBtn")]
    public UnityEngine.UI.Button ui_zhengbingBtn;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/HuanhuanBtn")]
    public UnityEngine.UI.Button ui_huhuanBtn;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/PeizhiBtn/Text")]
    public UnityEngine.UI.Text ui_peizhiTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/ZhengbingBtn/Text")]
    public UnityEngine.UI.Text ui_zhengbingTxt;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/TopToolbar/BtnPanel/HuanhuanBtn/Text")]
    public UnityEngine.UI.Text ui_huhuanTxt;
    /// <summary>
    /// Draft-status label, filled at the end of display.
    /// </summary>
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/Content/Pos3Btn/Draft/BG/NumText")]
    public UnityEngine.UI.Text ui_curCbNun;

    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/HeroCardList")]
    public UnityEngine.UI.ScrollRect ui_HeroCardList;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/HeroCardList/HeroCardPanel")]
    public Transform ui_HeroCardPanel;
    /// <summary>
    /// Template cloned once per hero card; showHeroCardList hides it after each rebuild.
    /// </summary>
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/HeroCardList/Item_Cell")]
    public Transform ui_HeroItemCell;
    [AutoSet("Panel/ArmyConfigPanel/ArmyConfigMain/Top/ArmyConfigDown/HeroCardList/Viewport/Content")]
    public Transform ui_heroCardContent;

    [AutoSet(AutoSetType.Node)]
    public Transform ui_PanelDrop;

    /// <summary>
    /// Set by display from the model's CurIndex. showSquadData, costIsOverflow and OnZhengBing read
    /// it afterwards, so display must have run first.
    /// </summary>
    public TroopItem curTroopInfo;

    //当前队伍的数据
    private List<SquadItemComponent> squadItemComponentList;
    /// <summary>
    /// Pool of hero cards, grown or shrunk in showHeroCardList to match the hero count.
    /// </summary>
    private List<HeroCardComponent> HeroCardComponentList;

    /// <summary>
    /// Created empty in OnLoadCompleted and never filled in this class. In swap mode display
    /// refreshes each entry with the troop at the same index.
    /// </summary>
    public List<BuduiHuahuanCellComp> buduiHuhuanCellList;

    /// <summary>
    /// Keeps the last drop payload, so dropOneHero can use it even when it runs later from the
    /// confirmation popup's OK callback.
    /// </summary>
    private string _dropHeroStr = string.Empty;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        // The rest of this method reads the ui_ fields, so this binding call comes first.
        AutoSetGoProperty(this);
        // Registers this instance as the controller's view so the controller can reach it.
        SingletonEx<ArmyConfigCtr>.instance.view = this;

        RootObject.SetActive(true);
        // Points the canvas at the main UI camera owned by CommonCtr's view.
        ui_ArmyConfigView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        buduiHuhuanCellList = new List<BuduiHuahuanCellComp>();
        ui_huhuanBtn.transform.flipX();
        ui_peizhiTxt.text = BeanFactory.getLanguageContent(20002);
        ui_zhengbingTxt.text = BeanFactory.getLanguageContent(10002);
        ui_huhuanTxt.text = BeanFactory.getLanguageContent(20003);

        ui_soldierTitleTxt.text = BeanFactory.getLanguageContent(10029);
        ui_gongchengTitleTxt.text = BeanFactory.getLanguageContent(10013);
        ui_speedTitleTxt.text = BeanFactory.getLanguageContent(10014);

        // Reset before display, so the screen always opens with the button panel and not the hero
        // list.
        SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList = false;//从配置状态进入把显示武将列表设置为false

        ui_PanelDrop.gameObject.getOrAddComponent<ZUIDrop>().OnDropHandler = onDropBottom;

        // The template is hidden and both pools are created before display, because display fills
        // them through showSquadData and showHeroCardList.
        ui_squadObj.gameObject.SetActive(false);
        squadItemComponentList = new List<SquadItemComponent>();
        HeroCardComponentList = new List<HeroCardComponent>();
        display();

        //设置启始时用户是否点击行军
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
        {
            ui_ArmyConfig.enabled = false;//进入引导设置false

        }
        else
        {
            ui_ArmyConfig.enabled = true;
        }
    }
    /// <summary>
    /// 下阵一个英雄 customData 武将的位置与ID
    /// </summary>
    /// <param name="customData"></param>
    void onDropBottom(object customData)
    {
        Debug.LogError("下阵一个英雄 " + customData);
        // The payload is expected as "position_id", for example "2_10045", which splits into
        // ["2","10045"]. Any payload that does not split into exactly two parts is logged and
        // ignored. long.Parse throws if the id part is not numeric.
        _dropHeroStr = customData.ToString();
        var posWithId = _dropHeroStr.split('_');
        if (posWithId == null || posWithId.Length != 2)
        {
            Debug.LogError("configArmy error posWithId=" + _dropHeroStr);
            return;
        }

        //判断是否是名将，展示对应提示
        var hero = SingletonEx<DataMgr>.instance.getHero(long.Parse(posWithId[1]));
        // A hero id that DataMgr does not know ends the drop with no message.
        if (hero == null)
        {
            return;
        }

        //临战判断
        if (hero.military > BeanFactory.getAnythingBean(59).value)
        {
            // When the hero's military value is above anything-bean 59, a tip popup asks for
            // confirmation, and only its OK button runs dropOneHero. Otherwise the hero is removed
            // at once.
            SingletonEx<CommonCtr>.instance.ShowThirdView(string.Empty, BeanFactory.getLanguageContent(20312))
                          .setOk(null, dropOneHero)
                          .setTitle(EnumPopupTitleType.tip);
            return;
        }

        dropOneHero();
    }

    void dropOneHero()
    {
        // Passes the stored "position_id" string to the controller with false as the second
        // argument, which is the path onDropBottom's summary describes as taking a hero off the
        // troop.
        SingletonEx<ArmyConfigCtr>.instance.heroConfig(_dropHeroStr, false);
    }

    public void display()
    {
        // Redraws everything for the troop at CurIndex: paging buttons, city header, stats, squad
        // slots, draft label, hero list and, in swap mode, the swap cells.
        int curIndex = SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex;

        // With 3 troops, index 0 hides "last" and shows "next", and index 2 hides "next". With a
        // single troop both buttons are hidden.
        ui_lastBtn.gameObject.SetActive(curIndex != 0);

        ui_nextBtn.gameObject.SetActive(curIndex != SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops.Count - 1);

        curTroopInfo = SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops[SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex];
        if (curTroopInfo != null)
        {
            // curCity is reloaded only when it is missing or belongs to another city, so paging
            // between troops of the same city keeps the cached city.
            if ((SingletonEx<ArmyConfigCtr>.instance.Model.curCity == null) || (SingletonEx<ArmyConfigCtr>.instance.Model.curCity.uId != curTroopInfo.cityId))
            {
                SingletonEx<ArmyConfigCtr>.instance.Model.curCity = SingletonEx<DataMgr>.instance.getCityById(curTroopInfo.cityId);
            }
            // The army uid is shown plus one, so uid 0 is displayed as 1.
            ui_cityName.text = SingletonEx<ArmyConfigCtr>.instance.Model.curCity.getCityName() + "----" + BeanFactory.getLanguageContent(10070) + (curTroopInfo.army.uid + 1); //城郭中军
            ui_troopInfo.gameObject.SetActive(true);
            Message.CityBuff cityA = SingletonEx<DataMgr>.instance.getCityBuff(SingletonEx<ArmyConfigCtr>.instance.Model.curCity.uId);
            // For the two base element types the status text is the birthplace one, the cost cap
            // comes from cityId, and the config and swap buttons are shown. All other types hide
            // both buttons.
            if (curTroopInfo.type == EnumMapElementType.FenJiDi || curTroopInfo.type == EnumMapElementType.ZhuJiDi)
            {
                ui_curTypeTxt.text = curTroopInfo.statusText(TroopStatusDisplayType.birthplace);
                int citycost = SingletonEx<DataMgr>.instance.getCityBuff(curTroopInfo.cityId).cost;
                // For example, a troop cost of 8 in a city whose buff cost is 12 shows "COST
                // 8/12".
                ui_costNum.text = "COST  " + curTroopInfo.costNum + "/" + citycost;
                ui_soldierNum.text = curTroopInfo.totalSoldier+"";
                ui_gongchengNum.text = "" +curTroopInfo.totalSiege;
                // Here the coloured bonus is added only when both the city march speed and the
                // troop's minimum speed are nonzero. For example, 50 and 10 show "50" followed by
                // a cyan "+10".
                if (cityA.marchSpeed != 0 && curTroopInfo.minSpeed != 0)
                {
                    ui_speedTxt.text = curTroopInfo.minSpeed + "<color=#32fffe>+" + cityA.marchSpeed + "</color>";
                }
                else
                {
                    ui_speedTxt.text = curTroopInfo.minSpeed+"";
                }
                ui_peizhiBtn.gameObject.SetActive(true);
                ui_huhuanBtn.gameObject.SetActive(true);
            }
            else
            {
                ui_peizhiBtn.gameObject.SetActive(false);
                ui_huhuanBtn.gameObject.SetActive(false);
                // A non-base entry without a troop hides the whole troop info block.
                if (curTroopInfo.troop == null)
                {
                    ui_troopInfo.gameObject.SetActive(false);
                }
                else
                {
                    ui_curTypeTxt.text = curTroopInfo.statusText(TroopStatusDisplayType.outstation);
                    // Outside the base case the cost cap comes from the troop's own cityId, not
                    // the entry's cityId.
                    int citycost = SingletonEx<DataMgr>.instance.getCityBuff(curTroopInfo.troop.cityId).cost;
                    ui_costNum.text = "COST  " + curTroopInfo.costNum + "/" + citycost;
                    ui_soldierNum.text = curTroopInfo.totalSoldier+"";
                    ui_gongchengNum.text = "" + curTroopInfo.totalSiege;
                    // If the current city has no buff, the buff of the troop's city is used
                    // instead. Unlike the base branch, the bonus is shown whenever marchSpeed is
                    // nonzero, even if minSpeed is 0.
                    if (cityA == null)
                    {
                        cityA = SingletonEx<DataMgr>.instance.getCityBuff(curTroopInfo.troop.cityId);
                    }
                    if (cityA.marchSpeed == 0)
                    {
                        ui_speedTxt.text = curTroopInfo.minSpeed + "";
                    }
                    else
                    {
                        ui_speedTxt.text = curTroopInfo.minSpeed + "<color=#32fffe>+" + cityA.marchSpeed + "</color>";
                    }
                    
                }
            }
            showSquadData();
        }
        // Draft label rules: empty with no troop; the "drafting" text while the troop has draft
        // events; at a base, the city's draft event count over its draftQueue (0 when there is no
        // buff), for example "1/3"; anywhere else, the count over 1.
        if (curTroopInfo.troop == null)
        {
            ui_curCbNun.text = string.Empty;
        }
        else
        {
            if (SingletonEx<DataMgr>.instance.getTroopDraftEventCount(curTroopInfo.troopId) > 0)
            {
                ui_curCbNun.text = BeanFactory.getLanguageContent(20004);//部队征兵中
            }
            else if (curTroopInfo.type == EnumMapElementType.FenJiDi || curTroopInfo.type == EnumMapElementType.ZhuJiDi)
            {
                var cityBuff = SingletonEx<DataMgr>.instance.getCityBuff(curTroopInfo.cityId);
                ui_curCbNun.text = SingletonEx<DataMgr>.instance.getCityDraftEventCount(curTroopInfo.cityId).Count + "/" + (cityBuff != null ? cityBuff.draftQueue.ToString() : "0");
            }
            else
            {
                ui_curCbNun.text = SingletonEx<DataMgr>.instance.getCityDraftEventCount(curTroopInfo.cityId).Count + "/" + 1;
            }
        }

        // Hero-list visibility is set before the cards are rebuilt.
        setHeroListActive();
        showHeroCardList();
        if (ui_MiddlePanel.gameObject.activeSelf)//处于换兵状态
        {
            // Swap mode takes the troop list of the CityTroopGroup entry whose city is the same
            // object as curCity; if several entries match, the last one wins. Cells and troops are
            // then paired by index, so cell i shows troop i.
            CityTroopGroup troopGroup = new CityTroopGroup(-1);
            List<TroopItem> tempTroopList = new List<TroopItem>();

            for (int i = 0; i < troopGroup.cityTroop.Count; i++)
            {
                CityTroopItem cityTroop = troopGroup.cityTroop[i];
                if (SingletonEx<ArmyConfigCtr>.instance.Model.curCity == cityTroop.city)
                {
                    tempTroopList = cityTroop.troops;
                }
            }

            for (int i = 0; i < buduiHuhuanCellList.Count; i++)
            {
                buduiHuhuanCellList[i].refreshCell(tempTroopList[i]);
            }
        }
    }

    public void showSquadData()
    {
        // The three slot objects are created only on the first call; later calls reuse them and
        // only refresh their data.
        if (squadItemComponentList.Count == 0)
        {
            GameObject obj = GameObject.Instantiate(ui_squadObj.gameObject);
            obj.SetActive(true);
            obj.transform.SetParent(ui_Panel1);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            SquadItemComponent squadItemComponent = new SquadItemComponent();
            squadItemComponent.DoStart(obj.transform);
            squadItemComponentList.Add(squadItemComponent);

            GameObject obj2 = GameObject.Instantiate(ui_squadObj.gameObject);
            obj2.SetActive(true);
            obj2.transform.SetParent(ui_Panel2);
            obj2.transform.localScale = Vector3.one;
            obj2.transform.localPosition = Vector3.zero;
            SquadItemComponent squadItemComponent2 = new SquadItemComponent();
            squadItemComponent2.DoStart(obj2.transform);
            squadItemComponentList.Add(squadItemComponent2);

            GameObject obj3 = GameObject.Instantiate(ui_squadObj.gameObject);
            obj3.SetActive(true);
            obj3.transform.SetParent(ui_Panel3);
            obj3.transform.localScale = Vector3.one;
            obj3.transform.localPosition = Vector3.zero;
            SquadItemComponent squadItemComponent3 = new SquadItemComponent();
            squadItemComponent3.DoStart(obj3.transform);
            squadItemComponentList.Add(squadItemComponent3);
        }
        // Slot list index i shows the troop's hero at position i+1, together with that position
        // and the troop id.
        squadItemComponentList[0].desplay(curTroopInfo.getHero(1), 1, curTroopInfo.troopId);
        squadItemComponentList[1].desplay(curTroopInfo.getHero(2), 2, curTroopInfo.troopId);
        squadItemComponentList[2].desplay(curTroopInfo.getHero(3), 3, curTroopInfo.troopId);
    }

    private void showHeroCardList()
    {
        // Heroes are sorted by the controller's comparer, so card order follows that sort and not
        // DataMgr's order.
        List<c_HeroData> HeroDatas = SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
        HeroDatas.Sort(SingletonEx<ArmyConfigCtr>.instance.SortHeroInfoByStatusAndStar);

        // The pool is resized to the hero count. With 10 heroes and 7 cards, 3 clones are added;
        // with 5 heroes and 7 cards, the first 2 cards are destroyed and removed from the front of
        // the list.
        int count = HeroDatas.Count - HeroCardComponentList.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject obj = GameObject.Instantiate(ui_HeroItemCell.gameObject);
                obj.SetActive(true);
                obj.transform.SetParent(ui_heroCardContent);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                HeroCardComponent heroCardComponent = new HeroCardComponent();
                heroCardComponent.DoStart(obj);
                HeroCardComponentList.Add(heroCardComponent);
            }
        }
        else if (count < 0)
        {
            for (int i = 0; i < -count; i++)
            {
                GameObject.DestroyImmediate(HeroCardComponentList[0].obj);
                HeroCardComponentList.RemoveAt(0);
            }
        }

        //设置HeroCardPanel的数据
        for (int i = 0; i < HeroDatas.Count; i++)
        {
            // Every card is refilled, because after a re-sort the same card may hold a different
            // hero.
            HeroCardComponentList[i].desplay(HeroDatas[i],HeroCardComponent.HeroInfoType.normal);
        }
        ui_HeroItemCell.gameObject.SetActive(false);
    }

    private void setHeroListActive()
    {
        // The hero card panel and the button panel are never shown together; isShowHeroList
        // chooses which one is visible.
        ui_HeroCardPanel.gameObject.SetActive(SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList);
        ui_btnPanel.gameObject.SetActive(!SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList);

        // Each visible change also updates the drag setting of every squad slot.
        setPanelDragable();
    }
    private void setPanelDragable()
    {
        // The slot list is null until OnLoadCompleted creates it.
        if (squadItemComponentList != null)
        {
            foreach (var squadBase in squadItemComponentList)
            {
                squadBase.setDragEnable();
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Only the C# lists are cleared; the cloned GameObjects are not destroyed here.
        squadItemComponentList.Clear();
        HeroCardComponentList.Clear();
    }
    protected override void AddListener()
    {
        base.AddListener();
        // The paging, config, draft and swap buttons are wired here; back, close-list and
        // exit-swap follow.
        ui_lastBtn.onClick.AddListener(OnLast);
        ui_nextBtn.onClick.AddListener(OnNext);
        ui_peizhiBtn.onClick.AddListener(OnPeiZhi);
        ui_zhengbingBtn.onClick.AddListener(OnZhengBing);
        ui_huhuanBtn.onClick.AddListener(OnHuHuan);

        ui_BackButton.onClick.AddListener(OnBack);

        ui_ArmyConfig.onClick.AddListener(OnCloseHeroCardList);
        ui_ExitConfigurateTroopsButton.onClick.AddListener(OnCloseHuhuan);
    }

    private void OnBack()
    {
        // Back pops the current scene off SceneManagerEx's stack.
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    private void OnCloseHeroCardList()
    {
        // Tapping the mask background returns from the hero list to the button panel.
        SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList = false;
        setHeroListActive();
    }
    void OnLast()
    {
        // The index stops at 0, but display still redraws even when the index did not change.
        if (SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex > 0)
            SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex--;
        display();
    }

    void OnNext()
    {
        // The index stops at the last troop, Count - 1, and display redraws either way.
        if (SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex + 1 < SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops.Count)
            SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex++;
        display();
    }
    void OnPeiZhi()
    {
        // Shows the hero list and sends guide step "14" to the newbie controller.
        SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList = true;
        setHeroListActive();
        SingletonEx<NewbieCtr>.instance.dispatchNextGuide("14");
    }

    void OnZhengBing()
    {
        // Drafting needs troop data; without it a notice is shown for 2 seconds and nothing else
        // happens.
        if (curTroopInfo == null || curTroopInfo.troop == null)
        {
            Debug.LogError("没有部队数据，不能征兵");
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10104),2);
            return;
        }

        // At a base, a building blocks drafting when its cId is in the same hundreds group as
        // anything-bean 94 and is 1 to 98 below it. For example, with a bean value of 305, a
        // building with cId 302 blocks drafting (3 == 3, difference 3), while cId 305 does not
        // (difference 0).
        var mapType = RegionMapManager.instance.GetMapElementTypeById(SingletonEx<ArmyConfigCtr>.instance.Model.curCity.elementType);
        if (mapType == EnumMapElementType.ZhuJiDi || mapType == EnumMapElementType.FenJiDi)
        {
            for (int i = 0; i < SingletonEx<ArmyConfigCtr>.instance.Model.curCity.buildingList.Count; i++)
            {
                int ncId = BeanFactory.getAnythingBean(94).value;
                if ((ncId / 100 == SingletonEx<ArmyConfigCtr>.instance.Model.curCity.buildingList[i].cId / 100) &&
                 (ncId - SingletonEx<ArmyConfigCtr>.instance.Model.curCity.buildingList[i].cId > 0) &&
                 (ncId - SingletonEx<ArmyConfigCtr>.instance.Model.curCity.buildingList[i].cId < 99))
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10102),2);
                    return;
                }
            }
        }

        // Drafting is allowed only while the troop status is wait, tired, hurt or draft; any other
        // status shows notice 20149.
        HeroStatusType statustype = curTroopInfo.getStatus(TroopStatusDisplayType.outstation);
        if (statustype != HeroStatusType.wait && statustype != HeroStatusType.tired &&
            statustype != HeroStatusType.hurt && statustype != HeroStatusType.draft)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20149),2);
            return;
        }

        // The draft screen gets a fresh model built from the current troop and city before its
        // scene is pushed.
        SingletonEx<DraftSoldierCtr>.instance.Model = new DraftSoldierModel(SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops[SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex],
             SingletonEx<ArmyConfigCtr>.instance.Model.curCity);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_DraftSoldier, typeof(SceneNormal));
    }
    void OnHuHuan()
    {
        // Enters swap mode and creates a new BuduiHuHuanComponent on the swap panel on each click;
        // this method adds nothing to buduiHuhuanCellList.
        isDisplayHuhuan(true);
        BuduiHuHuanComponent mBuduiHuhuanComponent = new BuduiHuHuanComponent();
        mBuduiHuhuanComponent.DoStart(ui_ConfigurateTroopsPanel.gameObject);
    }

    void OnCloseHuhuan()
    {
        isDisplayHuhuan(false);
    }

    /// <summary>
    /// 是否展示换兵状态界面
    /// </summary>
    /// <param name="isDisplay"></param>
    private void isDisplayHuhuan(bool isDisplay)
    {
        // Swap mode shows the middle panel and hides the top and bottom panels; display reads the
        // middle panel's active state to decide whether to refresh the swap cells.
        ui_MiddlePanel.gameObject.SetActive(isDisplay);
        ui_topPanel.gameObject.SetActive(!isDisplay);
        ui_downPanel.gameObject.SetActive(!isDisplay);
    }


    public void UseClickPeizhi()
    {
        // Runs OnPeiZhi only when the button's object is active, the component is enabled and it
        // is active and enabled in the hierarchy; for non-base troops display hides the button, so
        // this does nothing.
        if(ui_peizhiBtn.gameObject.activeSelf && ui_peizhiBtn.enabled && ui_peizhiBtn.isActiveAndEnabled)
        {
            OnPeiZhi();
        }
    }
    /// <summary>
    /// 配置武将时验证cost是否超标
    /// </summary>
    public bool costIsOverflow(long heroId, int pos)
    {
        bool costIsOver = false;
        var heroData = SingletonEx<DataMgr>.instance.getHeroData(heroId);
        // The total starts as the new hero's cost plus the troop's current cost. For example, with
        // a troop cost of 8 and a hero costing 3, the total is 11.
        int costnum = heroData.heroConfig.cost + curTroopInfo.costNum;

        bool isNotChange = false;
        foreach (var hero in curTroopInfo.heros.Values)
        {
            // If the hero is already in the troop, it is only moving, so its own cost is taken
            // back out (11 - 3 = 8).
            if (hero.heroSD.uId == heroData.heroSD.uId)
            {
                isNotChange = true;
                costnum -= hero.heroConfig.cost;
            }
        }
        if (!isNotChange)
        {
            // Otherwise the cost of the hero already in the target slot is taken out, because that
            // hero is being replaced. For example, a slot hero costing 2 gives 11 - 2 = 9.
            for (int i = 0; i < squadItemComponentList.Count; i++)
            {
                if (squadItemComponentList[i].pos == pos && squadItemComponentList[i].squadData != null)
                {
                    costnum -= squadItemComponentList[i].squadData.heroConfig.cost;
                }
            }
        }

        // Compared with the city buff's cost cap, and only strictly greater counts as over. With a
        // cap of 10, a total of 11 is over, while 9 or 10 is not.
        if (costnum > SingletonEx<DataMgr>.instance.getCityBuff(curTroopInfo.cityId).cost)
        {
            costIsOver = true;
        }
        else
        {
            costIsOver = false;
        }
        return costIsOver;
    }
}
