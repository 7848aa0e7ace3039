/*
 * Fills a battle report detail panel from a WarReport. DoStart binds the prefab's widgets, then
 * builds the two troop panels and result header, the award and durability block, and the player's
 * hero list, re-laying out each scroll area after its children change. The player's side is chosen
 * by matching the given user id against the report's attacker and defender ids. That choice is
 * kept in fields for the button handlers, which are rewired on every display to share the report,
 * enter the battle through FightCtr, or confirm a jump to the battle coordinates.
 */
using System;
using UnityEngine;
using Data.Beans;
using Data.DAO;
using UnityEngine.UI;
using Message;
using System.Linq;
using UnityEngine.Events;
using SLG.GameEngine;
using UnityEngine.EventSystems;
public class BattleReportInfoComponent : ComponentEx
{
    ///////////////////////////////////////////
    //Define The BattleReportInfo.prefab UI autobind variables.//
    //DO NOT CHANGE THE FOLLOWING.Unless you know what you are doing.//
    ///////////////////////////////////////////


	public UIScrollRectEx ui_BattleReportInfoView;
	public Button ui_FenxiangButton;
	public Button ui_HuifangButton;
	public Image ui_BattleReportResultImage;
	public Transform ui_ReportSelfTroopInfo;
	public Transform ui_ReportEmenyTroopInfo;
	public Transform ui_BattleLocationList;
	public Text ui_BattleTesultText;
	public Text ui_BattleLocationDesText;
	public Button ui_LocationButton;
	public Transform ui_ImageLine;
	public Text ui_BattleLocationText;
	public Text ui_TipsText;
	public Transform ui_BattleResultAwardList;
	public Transform ui_BattleResultAwardPanel;
	public Text ui_BattleResultAwardText;
	public Text ui_JianShaoNaijiuText;
	public Text ui_OccupyLandText;
	public Transform ui_ImageLineDown;
	public Transform ui_AwardCell;
	public Transform ui_AwardListPanel;
	public Transform ui_AwardPanel;
	public Transform ui_HeroTitleImageBg;
	public Transform ui_HeroCellPanel;
	public Transform ui_BattleMyHerosList;
	public Transform ui_BattleMyHerosPanel;

    //////////////////////////////////////////////
    //END//
    //////////////////////////////////////////////
    private WarReport curBattleReportData;//当前战报数据
    /// <summary>
    /// Fresh instances are made on each DoStart and bound to the self and enemy troop transforms;
    /// which WarUser each one shows depends on whether the player attacked or defended.
    /// </summary>
    private ReportTroopComponent selfTroop;
    private ReportTroopComponent emenyTroop;
    private Message.WarUser selfUserInf;//自己的部队信息
    private WarUser EmenyUserInf;//敌人的部队信息
    private Point fightPos;//确定跳转目标点

    private long curUId;//当前玩家Id
    private string userName;//战报上存储的玩家名称
    

    private int resultType = -1;//-1:什么都没有 0:战斗中 1:胜利 2:失败 3:侦查
    /// <summary>
    /// Picks which set of result headings is shown; it keeps its earlier value when the player
    /// matches neither side of the report.
    /// </summary>
    private bool selfIsAttacker = true;


    /// <summary>
    /// uId is compared with the report's attacker and defender ids to choose the player's side, and
    /// uName is passed on to both troop panels.
    /// </summary>
    public void DoStart(GameObject go, WarReport battleReportData, long uId,string uName)
    {
        this.AutoSetGoProperty(this, go);
        this.curBattleReportData = battleReportData;
        this.curUId=uId;
        this.userName=uName;
        fightPos = null;
        //部队
        selfTroop = new ReportTroopComponent();
        emenyTroop = new ReportTroopComponent();
        displayView();

        // The outer scroll offset is read before re-listing and restored afterwards, so rebuilding
        // the children does not move the view.
        var offset = ui_BattleReportInfoView.GetOffset();
        ui_BattleReportInfoView.ReListChildern();
        ui_BattleReportInfoView.Reposition(true, true);
        ui_BattleReportInfoView.GotoOffset(offset);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void displayView()
    {

        displayReportTroop();//敌我部队
        displayResultAward();//战斗结果的奖励
        displayMyHeros();//武将信息


    }
    public void showShareBtn(bool isShow)
    {
        ui_FenxiangButton.gameObject.SetActive(isShow);
    }
    private void displayReportTroop()
    {
        // Listeners are cleared before they are added, so calling DoStart again on the same object
        // does not make one click run a handler several times.
        ui_FenxiangButton.onClick.RemoveAllListeners();
        ui_HuifangButton.onClick.RemoveAllListeners();
        ui_LocationButton.onClick.RemoveAllListeners();
        ui_FenxiangButton.onClick.AddListener(onShare);
        ui_HuifangButton.onClick.AddListener(onDisplayBattle);
        ui_LocationButton.onClick.AddListener(onLocation);

        // Only type 0 reports show the share button; onShare also uses type 0 to build the report
        // id from the user id instead of the union id.
        if (curBattleReportData.type == 0)
        {
            showShareBtn(true);
        }
        else
        {
            showShareBtn(false);
        }

        // These replace the WarUsers from an earlier call and remain in place only when curUId
        // matches neither the attacker nor the defender.
        selfUserInf = new WarUser();
        EmenyUserInf = new WarUser();
        if (curBattleReportData.atkUId == curUId)//自己是进攻者
        {
            selfIsAttacker = true;
            selfUserInf = curBattleReportData.atkUser;
            EmenyUserInf = curBattleReportData.dfdUser;
            selfTroop.DoStart(ui_ReportSelfTroopInfo.gameObject, selfUserInf, true,curUId,userName);
            emenyTroop.DoStart(ui_ReportEmenyTroopInfo.gameObject, EmenyUserInf, false, curUId, userName);

            // The report's result is read from the attacker's side, so for an attacker, result 1
            // and 2 map straight to resultType 1 and 2.
            if (curBattleReportData.result == 1)
            {
                resultType = 1;
            }
            if (curBattleReportData.result == 2)
            {
                resultType = 2;
            }
        }//end i attacker
        else if (curBattleReportData.dfdUId == curUId)//我是防御者
        {
            selfIsAttacker = false;
            selfUserInf = curBattleReportData.dfdUser;
            EmenyUserInf = curBattleReportData.atkUser;
            selfTroop.DoStart(ui_ReportSelfTroopInfo.gameObject, selfUserInf, false, curUId, userName);
            emenyTroop.DoStart(ui_ReportEmenyTroopInfo.gameObject, EmenyUserInf, true, curUId, userName);
            // For a defender the mapping flips: result 1 becomes resultType 2, and result 2
            // becomes resultType 1.
            if (curBattleReportData.result == 1)
            {
                resultType = 2;
            }
            if (curBattleReportData.result == 2)
            {
                resultType = 1;
            }

        }//end is defenser

        // Results 0 and 3 apply to either side; any other result leaves resultType at its earlier
        // value.
        if (curBattleReportData.result == 0)
        {
            resultType = 0;
        }

        if (curBattleReportData.result == 3)
        {
            resultType = 3;
        }
        // The result sprite is picked from resultType by ToolsEx.
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_BattleReportResultImage, ToolsEx.battleReportResult(resultType));
        ui_BattleReportResultImage.SetNativeSize();//刷新图片大小
        // Attacker and defender use separate heading language ids, but both use desc for the tip
        // on results 1 to 3. Result 0, or a leftover -1, reaches the else branch, which formats
        // restCount into the tip.
        if (selfIsAttacker == true)
        {
            if (resultType == 1)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10130);//你方胜利
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else if (resultType == 2)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10131);//你方惨败
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else if (resultType == 3)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10210);//你方侦查有无发现
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10132);//战斗中...
                ui_TipsText.text = string.Format(BeanFactory.getLanguageContent(10138), curBattleReportData.restCount);
            }
        }
        else if (selfIsAttacker == false)
        {
            if (resultType == 1)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10133);//你方战胜
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else if (resultType == 2)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10134);//你方战败
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else if (resultType == 3)
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10210);//你方侦查有无发现
                ui_TipsText.text = BeanFactory.getLanguageContent(curBattleReportData.desc);
            }
            else
            {
                ui_BattleTesultText.text = BeanFactory.getLanguageContent(10135);//战斗中...
                ui_TipsText.text = string.Format(BeanFactory.getLanguageContent(10138), curBattleReportData.restCount);
            }
        }

        string netName = string.Empty;
        t_landNameBean landData;

        // A tiledName from the report wins. Otherwise the name comes from the land table by
        // tiledType as name + "Lv." + level (level 3 gives "...Lv.3"), and it stays empty when no
        // entry exists.
        if (((string)curBattleReportData.tiledName).isNullOrEmpty() || curBattleReportData.tiledName.Equals(string.Empty))
        {
            landData = BeanFactory.getLandNameBeanById(curBattleReportData.tiledType);
            if (landData != null)
            {
                netName = landData.name + "Lv." + landData.level;
            }
        }
        else
        {
            netName = curBattleReportData.tiledName;
        }



        int startype = curBattleReportData.starId;
        t_starDesBean starDesData = BeanFactory.getStarDesBean(startype);
        // Builds, for example, "<star name> <tile name> (12,34)" from the star table entry and the
        // report coordinates.
        ui_BattleLocationText.text = starDesData.name + " " + netName + " " + "(" + curBattleReportData.x + "," + curBattleReportData.y + ")";

        //修改坐标框的宽度
        ZUITools.FixTextBoundsToItsContent(ui_BattleLocationText, true, false);
        ZUITools.FixTextBoundsToItsContent(ui_BattleTesultText, true, false);
       
        ZUITools.FixTextBoundsToItsContent(ui_BattleLocationDesText, true, false);
        // The location button takes the label's fitted size, so its click area matches the text.
        ui_LocationButton.gameObject.GetComponent<RectTransform>().sizeDelta = ui_BattleLocationText.gameObject.GetComponent<RectTransform>().sizeDelta;
        //重新调整位置

        var locationScroll = GameObjectExtension.getComponent<UIScrollRectEx>(ui_BattleLocationList.gameObject);
        // The location list is re-laid out after the text widths change, keeping its scroll
        // offset, and horizontal scrolling is then turned off.
        var offset = locationScroll.GetOffset();
        locationScroll.ReListChildern();
        locationScroll.Reposition(true, true);
        locationScroll.GotoOffset(offset);
        //禁止横向滑动
        GameObjectExtension.getComponent<ScrollRect>(ui_BattleLocationList.gameObject).horizontal = false;
    }

    /// <summary>
    /// 展示战斗结果的奖励
    /// </summary>
    private void displayResultAward()
    {
        // isShowAward runs first because it sets the active states of the award list panel, the
        // durability text and the occupy text, which the check below reads.
        isShowAward();
        //防止和父级容器超出滑动区域
        var offset = GameObjectExtension.getComponent<UIScrollRectEx>(ui_BattleResultAwardList.gameObject);
        offset.ReListChildern();
        offset.Reposition(true, true);
        offset.EnableAllChildren();
        offset.GotoOffset(offset.GetOffset());

        GameObjectExtension.getComponent<ScrollRect>(ui_BattleResultAwardList.gameObject).vertical = false;
        ui_BattleResultAwardList.gameObject.GetComponent<RectTransform>().sizeDelta = ui_BattleResultAwardPanel.gameObject.GetComponent<RectTransform>().sizeDelta;
        // The whole award block hides only when all three parts are hidden; otherwise the lower
        // divider line is shown with it.
        if (ui_OccupyLandText.gameObject.activeSelf == false && ui_JianShaoNaijiuText.gameObject.activeSelf == false && ui_AwardListPanel.gameObject.activeSelf == false)
        {

            ui_BattleResultAwardList.gameObject.SetActive(false);
        }
        else
        {
            ui_ImageLineDown.gameObject.SetActive(true);
            ui_BattleResultAwardList.gameObject.SetActive(true);
        }
        //展示奖励
        if (curBattleReportData.items.Count > 0)
        {
            // The award panel shows only when the report has items, the same rule isShowAward
            // applies.
            ui_AwardListPanel.gameObject.SetActive(true);
            GameObjectExtension.getComponent<ScrollRect>(ui_AwardListPanel.gameObject).horizontal = false;
        }
        else
        {
            ui_AwardListPanel.gameObject.SetActive(false);
        }

        //展示耐久度的减少
        string dctype = curBattleReportData.sDesc;
        String[] dctypeArr = StringExtension.split(dctype, '+');
        // The durability text shows whenever sDesc splits into at least one entry.
        if (dctypeArr != null && dctypeArr.Length > 0)
        {
            ui_JianShaoNaijiuText.gameObject.SetActive(true);
        }
        else
        {
            ui_JianShaoNaijiuText.gameObject.SetActive(false);
        }
        // The occupy-land text is always hidden.
        ui_OccupyLandText.gameObject.SetActive(false);
        return;
    }
    /// <summary>
    /// 判断展示的奖励边框的显示
    /// </summary>
    private void isShowAward()
    {

        //获取当前数据
        //设置战斗地
        string netName = string.Empty;
        t_landNameBean landData;
       
        if (((string)curBattleReportData.tiledName).isNullOrEmpty() || curBattleReportData.tiledName.Equals(string.Empty))
        {
            landData = BeanFactory.getLandNameBeanById(curBattleReportData.tiledType);
            if (landData != null)
            {
                netName = landData.name + "Lv." + landData.level;
            }
        }
        else
        {
            netName = curBattleReportData.tiledName;
        }

        int startype = curBattleReportData.starId;
        t_starDesBean starDesData = BeanFactory.getStarDesBean(startype);

        ui_BattleResultAwardText.text = "【"+BeanFactory.getLanguageContent(10090)+"】";
        
        
        //数据部分
        for (int i = 0; i < ui_AwardPanel.childCount; i++)
        {

            // DestroyImmediate detaches the child at once, so childCount drops and i-- keeps the
            // loop at index 0; with three children, index 0 is destroyed three times.
            GameObject.DestroyImmediate(ui_AwardPanel.GetChild(i).gameObject);
            i--;
        }
        if (curBattleReportData.items.Count > 0)
        {
            ui_AwardListPanel.gameObject.SetActive(true);
            for (int i = 0; i < curBattleReportData.items.Count; i++)
            {
                // Each cell is a clone of the ui_AwardCell template. SetParent keeps the world
                // position by default, so scale and local position are reset afterwards.
                GameObject itemGo = (GameObject)GameObject.Instantiate(ui_AwardCell.gameObject);
                itemGo.transform.SetParent(ui_AwardPanel);
                itemGo.transform.localScale = Vector3.one;
                itemGo.transform.localPosition = Vector3.zero;
                AwardCellComponent aCell = new AwardCellComponent();
                aCell.DoStart(itemGo, curBattleReportData.items[i]);
                itemGo.SetActive(true);
            }

            //防止和父级容器超出滑动区域
            var myOffset = GameObjectExtension.getComponent<UIScrollRectEx>(ui_AwardListPanel.gameObject);
            // A 25-unit gap between award cells is set before re-listing so that the layout uses
            // it.
            myOffset.CellSpace = 25;
            var offset = myOffset.GetOffset();
            myOffset.ReListChildern();
            myOffset.Reposition(true, true);
            myOffset.GotoOffset(offset);
            GameObjectExtension.getComponent<ScrollRect>(ui_AwardListPanel.gameObject).horizontal = false;
        }
        else
        {
            ui_AwardListPanel.gameObject.SetActive(false);
        }


        //展示耐久度的减少

        string dctype = curBattleReportData.sDesc;
        // sDesc holds language ids joined by '+', one per output line; sPara holds one argument
        // group per line joined by '-', with each group's arguments joined by '+'.
        String[] dctypeArr = StringExtension.split(dctype, '+');

        string dcvalue = curBattleReportData.sPara;
        String[] dcvalueArr = StringExtension.split(dcvalue, '-');//传过来的攻击方耐久掉落，要与原备注的顺序一样

        string str = string.Empty;
        //文字拼接
        if (dctypeArr != null && dctypeArr.Length > 0)
        {
            for (int i = 0; i < dctypeArr.Length; i++)
            {
                String temp = dctypeArr[i];
                // Convert.ToInt32 throws FormatException for any entry that is not a whole number.
                String tmpDesString = BeanFactory.getLanguageContent(Convert.ToInt32(temp));
                if (dcvalueArr != null)
                {
                    // Entry i of sDesc reads group i of sPara, so sPara must hold at least as many
                    // groups as sDesc has entries.
                    String value = dcvalueArr[i];
                    string[] vv = StringExtension.split(value, '+');
                    if (vv != null)
                    {
                        for (int vt = 0; vt < vv.Length; vt++)
                        {
                            String vvstring = vv[vt];
                            // An argument wrapped in single quotes is a language id: the quotes
                            // are stripped and the text for that id replaces it. Example: sDesc
                            // "501+502" with sPara "30+40-'7'" gives template 501 formatted with
                            // 30 and 40, a newline, then template 502 formatted with the text of
                            // id 7.
                            if (vvstring.Contains("'"))
                            {
                                vvstring = vv[vt].Replace("'",string.Empty);
                                vv[vt] = BeanFactory.getLanguageContent(Convert.ToInt32(vvstring));
                            }
                        }
                        // The string array is passed as the params object array, so element n
                        // fills placeholder {n}.
                        str += string.Format(tmpDesString, vv);
                    }
                    else
                    {
                        str += tmpDesString;
                    }
                }
                else
                {//没有就不管了
                    str += tmpDesString;
                }

                if (i != dctypeArr.Length - 1)
                {
                    str += "\n";
                }
            }
            ui_JianShaoNaijiuText.text = str;
            // The height is fitted to the joined lines before the text is shown.
            ZUITools.FixTextBoundsToItsContent(ui_JianShaoNaijiuText,false, true);
            ui_JianShaoNaijiuText.gameObject.SetActive(true);
        }
        else
        {
            ui_JianShaoNaijiuText.gameObject.SetActive(false);
        }

        ui_OccupyLandText.gameObject.SetActive(false);

    }

    /// <summary>
    /// 玩家武将
    /// </summary>
    private void displayMyHeros()
    {
        //数据部分
        for (int i = 0; i < ui_BattleMyHerosPanel.childCount; i++)
        {

            GameObject.DestroyImmediate(ui_BattleMyHerosPanel.GetChild(i).gameObject);
            i--;
        }

        GameObject itemGo = (GameObject)GameObject.Instantiate(ui_HeroTitleImageBg.gameObject);
        itemGo.transform.SetParent(ui_BattleMyHerosPanel);
        itemGo.transform.localScale = Vector3.one;
        itemGo.transform.localPosition = Vector3.zero;
        HeroTitleComponent hcell = new HeroTitleComponent();
        hcell.DoStart(itemGo);
        itemGo.SetActive(true);

        //进行数据项的排序
        selfUserInf.heros.Sort(SingletonEx<BattleReportCtr>.instance.SortHeroInfoByLocation);
        // Heroes are sorted in place with BattleReportCtr's comparer before the cells are made, so
        // the cells follow that order.
        for (int i = 0; i < selfUserInf.heros.Count; i++)
        {
            GameObject itemGo1 = (GameObject)GameObject.Instantiate(ui_HeroCellPanel.gameObject);
            itemGo1.transform.SetParent(ui_BattleMyHerosPanel);
            itemGo1.transform.localScale = Vector3.one;
            itemGo1.transform.localPosition = Vector3.zero;

            BattleMyHeroComponent bcell = new BattleMyHeroComponent();
            bcell.DoStart(itemGo1, selfUserInf.heros[i]);
            itemGo1.SetActive(true);
        }

        //防止和父级容器超出滑动区域
        var offset = GameObjectExtension.getComponent<UIScrollRectEx>(ui_BattleMyHerosList.gameObject);
        // The offset is saved, the children enabled, the list rebuilt and the offset restored; the
        // children are enabled again after the list is resized to the panel.
        var ppp = offset.GetOffset();
        offset.EnableAllChildren();
        offset.ReListChildern();
        offset.Reposition(true, true);
        offset.GotoOffset(ppp);

        GameObjectExtension.getComponent<ScrollRect>(ui_BattleMyHerosList.gameObject).vertical = false;
        // The list rect takes the hero panel's size, and vertical scrolling is disabled.
        ui_BattleMyHerosList.gameObject.GetComponent<RectTransform>().sizeDelta = ui_BattleMyHerosPanel.gameObject.GetComponent<RectTransform>().sizeDelta;
        offset.EnableAllChildren();
        return;
    }

    #region 事件处理
    /// <summary>
    /// 战报分享
    /// </summary>
    private void onShare()
    {

        // Both sides need heroes, otherwise a notice is shown. The player's list is sorted with
        // the comparer and the enemy's with its negation, and the last element of each is used.
        // The share therefore names the hero the comparer ranks last for the player and first for
        // the enemy.
        if (selfUserInf.heros.Count > 0 && EmenyUserInf.heros.Count > 0)
        {
            selfUserInf.heros.Sort(SingletonEx<BattleReportCtr>.instance.SortHeroInfoByLocation);
            EmenyUserInf.heros.Sort((obj1, obj2) => -SingletonEx<BattleReportCtr>.instance.SortHeroInfoByLocation(obj1, obj2));
            //战报ID
            string reportId = string.Empty;
            string reportContent = string.Empty;
            string netName = string.Empty;
            t_landNameBean landData;

            if (((string)curBattleReportData.tiledName).isNullOrEmpty() || curBattleReportData.tiledName.Equals(string.Empty))
            {
                landData = BeanFactory.getLandNameBeanById(curBattleReportData.tiledType);
                if (landData != null)
                {
                    netName = landData.name + "Lv." + landData.level;
                }
            }
            else
            {
                netName = curBattleReportData.tiledName;
            }

            int startype = curBattleReportData.starId;
            t_starDesBean starDesData = BeanFactory.getStarDesBean(startype);
            // Both branches put the attacker's hero first and the defender's second in template
            // 10364. Sides are matched against DataMgr's user id here, and if neither matches, the
            // content stays empty.
            if (curBattleReportData.atkUId==SingletonEx<DataMgr>.instance.user.userId)
            {
                reportContent = string.Format(BeanFactory.getLanguageContent(10364), new string[]{
                            getHeroNameById(selfUserInf.heros[selfUserInf.heros.Count - 1].cId), getHeroNameById(EmenyUserInf.heros[EmenyUserInf.heros.Count - 1].cId), starDesData.name, netName, curBattleReportData.x + string.Empty, curBattleReportData.y+string.Empty});
            }
         
            if (curBattleReportData.dfdUId==SingletonEx<DataMgr>.instance.user.userId)
            {
                reportContent = string.Format(BeanFactory.getLanguageContent(10364), new string[]{
                            getHeroNameById(EmenyUserInf.heros[EmenyUserInf.heros.Count - 1].cId), getHeroNameById(selfUserInf.heros[selfUserInf.heros.Count - 1].cId), starDesData.name, netName, curBattleReportData.x + string.Empty, curBattleReportData.y+string.Empty});
            }
            
            // Example: report 900 of type 0 for user 42 gives the id "900+42"; other types use the
            // union id instead.
            if (curBattleReportData.type == 0)
            {
                reportId = curBattleReportData.warReportId + "+" + SingletonEx<DataMgr>.instance.user.userId;
            }
            else
            {
                reportId = curBattleReportData.warReportId + "+" + SingletonEx<DataMgr>.instance.user.myUnion.unionId;
            }
            SingletonEx<BattleReportCtr>.instance.shareReport(reportId, reportContent);
          
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10363), 2f, true);
        }

      
    }
    /// <summary>
    /// 通过武将ID召获取武将名
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    private string getHeroNameById(int heroId)
    {
        // Returns the name from the hero table entry for heroId.
        string heroName = string.Empty;
        t_herolistBean tmpheroData = BeanFactory.getHerolistBean(heroId);
        heroName = tmpheroData.name;
        return heroName;
    }
    private void onDisplayBattle()
    {
        // Passes the whole report to FightCtr to enter the battle.
        SingletonEx<FightCtr>.instance.EnterTheBattle(curBattleReportData);
    }
    private void onLocation()
    {
        // Shows the coordinates in a confirm popup; the map moves only when the popup is
        // confirmed.
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), string.Format(BeanFactory.getLanguageContent(10085), curBattleReportData.x + string.Empty, curBattleReportData.y + string.Empty),
            PopupType.SingleBtn, null, moveToPos);
       
    }
    private void moveToPos()
    {
        // The scene pop and the union view close run before the null check, so they happen even
        // without report data. After that, the map moves to the report coordinates and shows the
        // tile menu.
        Singleton<SceneManagerEx>.instance.PopScene();
        SingletonEx<UnionMainCtr>.instance.closeView();
        if (curBattleReportData == null)
        {
            return;
        }
        Vector2 pos = new Vector2(curBattleReportData.x, curBattleReportData.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(pos);
    }
    #endregion
}
