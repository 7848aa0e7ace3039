/*
 * Shows one hero's battle statistics in a report row, or a placeholder when there is no hero.
 * DoStart binds the UI fields to the given object first, then either hides the statistics or fills
 * them from the WarHero together with the hero and soldier table rows it looks up. displayText
 * switches the statistics and the placeholder as a pair.
 */
using Data.Beans;
using Message;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class BattleMyHeroComponent : ComponentEx
{
	public Text ui_GongjiShadiText;
	public Text ui_JinengShadiText;
	public Text ui_JinengShifangNumText;
	public Text ui_TotalSoldierNumText;
	public Text ui_LossSoldierNumText;
	public Text ui_ShangbingNumText;
	public Image ui_HeroIcon;
	public Transform ui_HeroPanel;
	public Text ui_NoHero;
	public Image ui_SoldierType;
	public Text ui_SoldierLvText;
	public Image ui_XingjiIcon;
	public Text ui_NameText;
	public Text ui_LvText;

    /// <summary>
    /// heroInfo may be null for an empty slot; in that case only the visibility changes, and the
    /// texts keep whatever they held before.
    /// </summary>
    public void DoStart(GameObject go, WarHero heroInfo)
    {
        AutoSetGoProperty(this, go);
        if (heroInfo == null)
        {
            displayText(false);
        }
        else
        {
            ui_GongjiShadiText.text = heroInfo.hurtAtk.ToString();
            ui_JinengShadiText.text = heroInfo.hurtSkill.ToString();
            ui_JinengShifangNumText.text = heroInfo.skillTrigger.ToString();
            ui_TotalSoldierNumText.text = heroInfo.soldierBegin.ToString();
            // The lost count is the starting soldiers minus the surviving soldiers minus
            // solderHurt, which the next line shows on its own. For example, begin 1000, end 600
            // and hurt 150 give 250.
            ui_LossSoldierNumText.text = (heroInfo.soldierBegin - heroInfo.soldierEnd - heroInfo.solderHurt).ToString();
            ui_ShangbingNumText.text = (heroInfo.solderHurt).ToString();
            t_herolistBean herolist = BeanFactory.getHerolistBean(heroInfo.cId);
            t_soldierBean soldier = BeanFactory.getSoldierBean(heroInfo.soldierCId);
            ui_XingjiIcon.gameObject.SetActive(true);
            string jipinImage = ToolsEx.getHeroQualityImageName(herolist.rank);
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_XingjiIcon, jipinImage);

            // If no soldier row is found, the soldier icon and level text are left unchanged
            // rather than cleared.
            if (soldier != null)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SoldierType, soldier.icon);
				ui_SoldierLvText.text = soldier.level.ToString ();
            }
            
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroPanel.gameObject.GetComponent<Image>(), herolist.avatarPic);

            ui_NameText.text = herolist.name;
            ui_LvText.text = "Lv." + heroInfo.levelEnd;
            // Visibility is switched only after every field is filled.
            displayText(true);
        }
    }

    /// <summary>
    /// The six statistic texts and the hero panel all take isDisplay, and ui_NoHero always takes
    /// the opposite, so exactly one of the two groups is visible.
    /// </summary>
    private void displayText(bool isDisplay)
    {
        ui_GongjiShadiText.gameObject.SetActive(isDisplay);
        ui_JinengShadiText.gameObject.SetActive(isDisplay);
        ui_JinengShifangNumText.gameObject.SetActive(isDisplay);
        ui_TotalSoldierNumText.gameObject.SetActive(isDisplay);
        ui_LossSoldierNumText.gameObject.SetActive(isDisplay);
        ui_ShangbingNumText.gameObject.SetActive(isDisplay);
        ui_HeroPanel.gameObject.SetActive(isDisplay);
        ui_NoHero.gameObject.SetActive(!isDisplay);
    }
}
