/*
 * Renders one row of the troop-swap list. With no troop it shows a locked description. Otherwise
 * it shows the troop's status, its cost against the city cap, soldiers, siege and speed, plus
 * three hero cells. DoStart builds the row once. refreshCell rewrites the stats and pushes new
 * data into the existing hero cells. ArmyConfigCtr.isMorethanCost reads curTroopInfo and heroList
 * to work out cost changes.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class BuduiHuahuanCellComp : ComponentEx
{
    [AutoAssign]                public Text ui_IndexText;//序列号
    [AutoAssign]                public Transform ui_NotroopPanel;//没有队伍的父物体
    [AutoAssign]                public Text ui_TroopIndex;//队伍那个序列
    [AutoAssign]				public Text ui_LockDes;//队伍锁定理由
	[AutoAssign]				public Transform ui_TroopInfo;//队伍信息父物体
	[AutoAssign]				public Text ui_TroopStatusText;//队伍状态
	[AutoAssign]				public Text ui_CostText;//队伍cost
	[AutoAssign]				public Text ui_BingliText;//兵力
	[AutoAssign]				public Text ui_SuduText;//速度
	[AutoAssign]				public Text ui_GongchengText;//攻城
	[AutoAssign]				public Transform ui_HeroItem;//武将item
    [AutoAssign]                public Transform ui_HeroContent;//装载武将的内容
    [AutoAssign]				public Image ui_BingliImage;//兵力pic
	[AutoAssign]				public Image ui_SuduImage;//速度pic
	[AutoAssign]				public Image ui_GongchengImage;//攻城pic
    /// <summary>
    /// Entry i is built with slot number i + 1 and troopInfo.getHero(i + 1); empty for rows created
    /// with a null troop.
    /// </summary>
    public List<BuduiHuhuanHeroComp> heroList;//武将item
    /// <summary>
    /// Null for locked rows, so isMorethanCost reads its troopId only on rows that have a troop.
    /// </summary>
    public TroopItem  curTroopInfo;//服务器对应的队伍数据
    public void DoStart(GameObject go, int curIndex, TroopItem troopInfo)
    {
        AutoSetGoProperty(this, go);
        heroList = new List<BuduiHuhuanHeroComp>();
        ui_IndexText.text = curIndex.ToString();
        curTroopInfo = troopInfo;
            //图标资源
        Res.Singleton.SetImageSprite(ui_BingliImage, BeanFactory.getIconNameBeanById(62).pic);
        Res.Singleton.SetImageSprite(ui_SuduImage, BeanFactory.getIconNameBeanById(51).pic);
        Res.Singleton.SetImageSprite(ui_GongchengImage, BeanFactory.getIconNameBeanById(50).pic);
        // The locked text is built from the row number alone, so row 4 shows the lock wording
        // joined around the number 4.
        if (troopInfo == null) //如果该位置没有队伍，默认显示对应的队伍封锁描述
        {
            ui_NotroopPanel.gameObject.SetActive(true);
            ui_TroopInfo.gameObject.SetActive(false);
            ui_TroopIndex.text = BeanFactory.getLanguageContent(10070)+curIndex;
			ui_LockDes.text =BeanFactory.getLanguageContent(20005)+ curIndex + BeanFactory.getLanguageContent(20006);

        }else
        {
            HeroStatusType troopStatus = troopInfo.getStatus(TroopStatusDisplayType.birthplace);
            ui_NotroopPanel.gameObject.SetActive(false);
            ui_TroopInfo.gameObject.SetActive(true);
            displayView(troopInfo);
            //清除重置武将panel
            for (int i=0;i<ui_HeroContent.childCount;i--,i++)
            {
                GameObject.DestroyImmediate(ui_HeroContent.GetChild(i).gameObject);
            }
            heroList.Clear();
            //生成三个队伍武将cell
            for (int i=0;i<3;i++)
            {
                GameObject heroCell = GameObject.Instantiate(ui_HeroItem.gameObject);
                heroCell.SetActive(true);
                heroCell.transform.SetParent(ui_HeroContent);
                heroCell.transform.localScale = Vector3.one;
                heroCell.transform.localPosition = Vector3.zero;
                BuduiHuhuanHeroComp buduiHuhuanHeroComp = new BuduiHuhuanHeroComp();
                if(i==0)
                {
                    buduiHuhuanHeroComp.DoStart(heroCell, i + 1, troopInfo.getHero(1), troopInfo.army.uid, troopInfo.cityId, curIndex,troopInfo);
                }
                if (i == 1)
                {
                    buduiHuhuanHeroComp.DoStart(heroCell, i + 1, troopInfo.getHero(2), troopInfo.army.uid, troopInfo.cityId, curIndex, troopInfo);
                }
                if (i == 2)
                {
					buduiHuhuanHeroComp.DoStart(heroCell, i + 1, troopInfo.getHero(3), troopInfo.army.uid, troopInfo.cityId, curIndex, troopInfo);
                }
                heroList.Add(buduiHuhuanHeroComp);
            }
        }
    }

    /// <summary>
    /// Updates in place without recreating cells. If DoStart ran with a null troop, heroList is
    /// empty and only the stat texts change while the info panel stays hidden.
    /// </summary>
    public void refreshCell(TroopItem troopInfo)
    {
        curTroopInfo = troopInfo;
        displayView(troopInfo);
        for (int i=0;i< heroList.Count;i++)//小于布队数目生成行队cell
        {
            if (i == 0)
            {
				heroList[i].refreshView(troopInfo.getHero(1),troopInfo.army.uid, troopInfo.cityId,troopInfo);
            }
            if (i == 1)
            {
				heroList[i].refreshView(troopInfo.getHero(2), troopInfo.army.uid, troopInfo.cityId,troopInfo);
            }
            if (i == 2)
            {
				heroList[i].refreshView(troopInfo.getHero(3), troopInfo.army.uid, troopInfo.cityId,troopInfo);
            }
        }
    }
	/// <summary>
	/// Cost is shown against the city's cost cap, e.g. costNum 9 with a cap of 12 gives "COST
	/// 9/12".
	/// </summary>
	void displayView(TroopItem troopInfo)
	{
		ui_TroopStatusText.text = troopInfo.statusText(TroopStatusDisplayType.birthplace);
        int costLimit = DataMgr.instance.getCityBuff(troopInfo.cityId).cost;
		ui_CostText.text = "COST  " + troopInfo.costNum+"/"+ costLimit;
		ui_BingliText.text = troopInfo.totalSoldier + string.Empty;
		ui_GongchengText.text = string.Empty + troopInfo.totalSiege;
		ui_SuduText.text =troopInfo.minSpeed  + string.Empty;
	}
}
