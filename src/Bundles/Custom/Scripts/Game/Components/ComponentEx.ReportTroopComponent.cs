/*
 * Builds one side of a battle report. It shows an attack or defense label, the player's name and
 * union, then rebuilds the hero card list and a total soldier bar. The hero container is emptied
 * first, the heroes are sorted by location, and then one card is cloned from the template per
 * hero. The soldier totals are summed while the cards are created.
 */
using Data.Beans;

using Message;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class ReportTroopComponent : ComponentEx
{
    public Text ui_ReportNameText;
    public Image ui_SoldierNumSlider;
    public Image ui_ReportTroopType;
    public Text ui_ReportSoldierNum;
    public Text ui_ReportUnionName;
    public Transform ui_HeroContent;
	public Transform ui_HeroCardPanel;

	public void DoStart(GameObject go, WarUser userInfo, bool isAttack, long curReportOwnUTd, string curUserName)
    {
        AutoSetGoProperty(this,go);

        // DestroyImmediate removes the child at once, so childCount drops. Decrementing i keeps
        // the loop at index 0 until the container is empty, which prevents cards from a previous
        // call from piling up.
        for (int i = 0; i < ui_HeroContent.childCount; ++i)
        {
            GameObject.DestroyImmediate(ui_HeroContent.GetChild(i).gameObject);
            --i;
        }

        string str = string.Empty;

        // The label text comes from language entries 10086 or 10087, paired with the attack or
        // defense sprite.
        if (isAttack)
        {
            //attack
            str = BeanFactory.getLanguageContent(10086);
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ReportTroopType, "zhanbao_jinggong");
        }
        else
        {
            //defense
            str = BeanFactory.getLanguageContent(10087);
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ReportTroopType, "zhanbao_fangyu");
        }
        ui_ReportNameText.text = str + " <color=white>" + userInfo.userName + "</color>";

        // The union line is hidden when the union name is null or empty, so no bare label is left
        // showing.
        if (!userInfo.unionName.isNullOrEmpty())
        {
            ui_ReportUnionName.text = BeanFactory.getLanguageContent(10088) + " " + userInfo.unionName;
            ui_ReportUnionName.gameObject.SetActive(true);
        }
        else
        {
            ui_ReportUnionName.gameObject.SetActive(false);
        }

		int soldierNumMax = 0;
		int soldierNumLeft = 0;

        bool isLeftAlign = true;
        // The viewer's own side sorts with SortHeroInfoByLocation, and the other side sorts in
        // reverse by negating it. isLeftAlign is also passed to each card as isMyTroop, so only
        // the viewer's cards can show experience.
        if (curUserName == userInfo.userName)
        {
            isLeftAlign = true;
            userInfo.heros.Sort(SingletonEx<BattleReportCtr>.instance.SortHeroInfoByLocation);
        }
        else
        {
            isLeftAlign = false;
            userInfo.heros.Sort((WarHero obj1, WarHero obj2) =>
                {
                    return -SingletonEx<BattleReportCtr>.instance.SortHeroInfoByLocation(obj1, obj2);
                });
        }
		for(int i = 0; i < userInfo.heros.Count; i++)
		{
            soldierNumMax += userInfo.heros[i].soldierBegin;
            soldierNumLeft += userInfo.heros[i].soldierEnd;

            // Each card is cloned from the template panel. Scale and position are reset after
            // reparenting so the clone sits normally in the container.
            GameObject battleHeroPanel = GameObject.Instantiate(ui_HeroCardPanel.gameObject);
            battleHeroPanel.transform.SetParent(ui_HeroContent);
            battleHeroPanel.transform.localScale = Vector3.one;
            battleHeroPanel.transform.localPosition = Vector3.zero;
            BattleHeroCardComponent battleHeroPanelComponent = new BattleHeroCardComponent();
            battleHeroPanelComponent.DoStart(battleHeroPanel, userInfo.heros[i], isLeftAlign);
            battleHeroPanel.SetActive(true);
		}

        // The totals cover every hero on this side. For example, heroes with 1000/400 and 500/500
        // starting/surviving soldiers show "900/1500" and a fill of 0.6.
        ui_ReportSoldierNum.text = "<color=white>" + soldierNumLeft + "</color>/" + soldierNumMax;
        ui_SoldierNumSlider.fillAmount = (float)soldierNumLeft / (float)soldierNumMax;
	}
}
