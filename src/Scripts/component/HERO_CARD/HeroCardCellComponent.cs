/*
 * Fills one hero card from one entry of a shared hero list and opens the hero info scene when the
 * card is clicked. DoStart binds fields, hooks the click handlers, stores the list and index, then
 * calls displayHeroCard. displayHeroCard writes troop strength, icons, name, level, range, cost,
 * quality and frame from the hero's data and config.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//  卡牌item
public class HeroCardCellComponent : ComponentEx
{
    public Button heroButton;

    public Image ui_JipinIcon;

    public Image ui_SoldierType;

    public Image ui_Numbg;

    public Image ui_HeroTypeIcon;

    public Transform ui_CityNameBg;

    public Text ui_CityNameText;

    public Text ui_NameText;

    public Text ui_LvText;

    public Transform ui_ZhengbingText;

    public Text ui_AttactDesText;

    public Text ui_SoldierNumText;

    public Text ui_CostText;

    public Image ui_HeroIconBg;

    public Image ui_HeroIcon;


    /// <summary>
    /// 当前卡牌对象
    /// </summary>
    private GameObject curGo;
    /// <summary>
    /// 指定TAG下所有武将数据的列表
    /// </summary>
    private List<c_HeroData> heroList;
    /// <summary>
    /// 指定武将的信息
    /// </summary>
    private c_HeroData curHeroInfo;
    /// <summary>
    /// 指定武将的顺序索引
    /// </summary>
    private int curHeroIndex;

    public void DoStart(GameObject go, List<c_HeroData> curHeroList, int heroIndex = 0)
    {
        AutoSetGoProperty(this, go);

        heroButton = gameObject.GetComponent<Button>();
        addListeners();

        heroList = curHeroList;
        // heroIndex must be a valid index into curHeroList; the default of 0 needs a non-empty
        // list.
        curHeroInfo = heroList[heroIndex];
        curHeroIndex = heroIndex;
        curGo = go;

        // This adds a second click handler on the same object, besides onClickHero from
        // addListeners.
        go.GetComponent<Button>().onClick.AddListener(onHeroInfo);

        // displayHeroCard later sets this icon to the hero's cardPic.
        Res.instance.SetImageSprite(ui_HeroIcon, "hero_2");
        displayHeroCard();
    }

    private void addListeners()
    {
        removeListeners();

        heroButton.onClick.AddListener(onClickHero);
    }

    private void removeListeners()
    {
        heroButton.onClick.RemoveListener(onClickHero);
    }

    public void onClickHero()
    {
        // Hands the whole sorted list and this card's index to HeroInfoCtr's model, then pushes
        // the hero info scene, so that scene gets both the list and which entry was clicked.
        SingletonEx<HeroInfoCtr>.instance.Model.herosList = heroList;
        SingletonEx<HeroInfoCtr>.instance.Model.curIndex = curHeroIndex;
        SingletonEx<HeroInfoCtr>.instance.Model.isNormal = true;
        SceneManagerEx.instance.PushScene(StrFixedScene.Scene_HeroInfo, typeof(SceneNormal));
    }

    //显示武将
    private void displayHeroCard()
    {
        if (curHeroInfo.IsInTroop)//如果在阵上：显示正兵三个字 
        {
            ui_ZhengbingText.gameObject.SetActive(true);
            ui_ZhengbingText.gameObject.GetComponent<Text>().text = BeanFactory.getLanguageContent(10068);
            ui_SoldierNumText.text = curHeroInfo.heroSD.military.ToString();
            // The bar is filled by troop strength over the soldier limit for the hero's level and
            // city. For example, 300 military against a limit of 600 fills it halfway, 0.5.
            ui_Numbg.fillAmount = (float)curHeroInfo.heroSD.military / (float)ToolsEx.getSoldierLimit(curHeroInfo.Level, curHeroInfo.city);
            ui_CityNameBg.gameObject.SetActive(true);
        }
        else//如果不在阵上：显示兵营进度
        {
            // Heroes not in a troop show "--" and an empty bar; the troop label and city
            // background keep whatever state the template had.
            ui_SoldierNumText.text = "--";
            ui_Numbg.fillAmount = 0;
        }

        //显示武将属性标签
        Res.instance.SetImageSprite(ui_HeroTypeIcon, curHeroInfo.heroConfig.tag);

        Res.instance.SetImageSprite(ui_HeroIcon, curHeroInfo.heroConfig.cardPic);

        ui_NameText.text = curHeroInfo.heroConfig.name;
        ui_LvText.text = "Lv. " + curHeroInfo.Level.ToString();
        ui_AttactDesText.text = curHeroInfo.attackDistance.ToString();
        ui_CostText.text = "cost " + curHeroInfo.heroConfig.cost.ToString();
        Res.instance.SetImageSprite(ui_SoldierType, curHeroInfo.soldierPic);
        ui_JipinIcon.gameObject.SetActive(true);
        Res.instance.SetImageSprite(ui_JipinIcon, curHeroInfo.qualityPic);

        // Awakened heroes get a different card frame sprite from the normal frame.
        if (curHeroInfo.isAwake)
        {
            Res.instance.SetImageSprite(ui_HeroIconBg, "hero_jinhuakapai");
        }
        else
        {
            Res.instance.SetImageSprite(ui_HeroIconBg, "hero_paikuang");
        }
        
    }

    //查看武将
    void onHeroInfo()
    {
    }
}
