/*
 * Renders a single hero card for a battle report. It binds the UI fields to the given object,
 * fills the card art, soldier icon, name, level, cost and remaining-soldier bar from the WarHero
 * and its table rows, and picks a frame by awake state. An experience panel appears only for the
 * viewer's own troop, and a dead hero's images are grayed.
 */
using Data.Beans;
using Message;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class BattleHeroCardComponent : ComponentEx
{
	public Transform ui_HeroFushuPanel; 
	public Text ui_FushuText; 
	public Image ui_HeroCardItem;
	public Image ui_HeroInfoPanel;
	public Image ui_JipinIcon;
	public Image ui_SoldierType;
	public Image ui_Numbg;
	public Text ui_NameText;
	public Text ui_LvText;
	public Text ui_AttactDesText;
	public Text ui_SoldierNumText;
	public Text ui_CostText;

    public void DoStart(GameObject go, WarHero heroInfo, bool isMyTroop)
    {
        AutoSetGoProperty(this, go);

        t_herolistBean herolist = BeanFactory.getHerolistBean(heroInfo.cId);
        t_soldierBean soldier = BeanFactory.getSoldierBean(heroInfo.soldierCId);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroInfoPanel, herolist.cardPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SoldierType, soldier.icon);

        //awake
        if (heroInfo.beAwake)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroCardItem, "hero_jinhuakapai");
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroCardItem, "hero_paikuang");
        }

        ui_NameText.text = herolist.name;
        ui_LvText.text = "Lv." + heroInfo.levelEnd;
        ui_CostText.text = "cost " + herolist.cost;
        ui_SoldierNumText.text = heroInfo.soldierEnd.ToString();
        // The bar fill is the ratio of surviving soldiers to starting soldiers; for example, 300
        // of 1200 gives 0.25.
        ui_Numbg.fillAmount = (float)heroInfo.soldierEnd / (float)heroInfo.soldierBegin;
		ui_AttactDesText.text = soldier.level.ToString ();
		
		ui_JipinIcon.gameObject.SetActive(true);
		string jipinImage = ToolsEx.getHeroQualityImageName(herolist.rank);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_JipinIcon, jipinImage);

        //update fushu info
        if (isMyTroop && heroInfo.exp > 0)
        {
            ui_HeroFushuPanel.gameObject.SetActive(true);

            // A rise between the start and end levels appends a second line with the new level,
            // for example "EXP+50\nLevelup 12".
            if (heroInfo.levelEnd > heroInfo.levelBegin)
            {
                ui_FushuText.text = "EXP+" + heroInfo.exp + "\nLevelup " + heroInfo.levelEnd;
            }
            else
            {
                ui_FushuText.text = "EXP+" + heroInfo.exp;
            }
        }
        else
        {
            ui_HeroFushuPanel.gameObject.SetActive(false);
        }

        // For a dead hero, the frame, art, quality icon and soldier icon are grayed along with
        // their child Images, and three texts are set to white.
        if (heroInfo.beDie)
        {
            ui_HeroCardItem.gameObject.setToGrayIncludeChilds<Image>(true);
            ui_HeroInfoPanel.gameObject.setToGrayIncludeChilds<Image>(true);
            ui_JipinIcon.gameObject.setToGrayIncludeChilds<Image>(true);
			ui_SoldierType.gameObject.setToGrayIncludeChilds<Image>(true);
            ui_LvText.color = Color.white;
            ui_CostText.color = Color.white;
			ui_AttactDesText.color = Color.white;
        }
    }
}
