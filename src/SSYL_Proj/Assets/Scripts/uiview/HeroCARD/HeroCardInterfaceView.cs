/*
 * Runs the hero card screen, which has two tabs: one lists the player's heroes as cards and the
 * other shows the skill pool. On load it binds its fields, registers itself as
 * HeroCardInterfaceCtr's view, builds the SkillListView and hooks up the buttons and events. It
 * then opens the tab named by the controller model's showType. displayView rebuilds the hero cards
 * from DataMgr and reads which panel is active to choose the title and the skill buttons, so it
 * runs after the tab is chosen. Global event 101335 triggers that rebuild, and role data updates
 * refresh the skill exp text. The controller forwards skill requests through the public show
 * methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//武将卡牌界面
public class HeroCardInterfaceView : UIView<HeroCardInterfaceView>
{
    public Transform ui_HerosCardInterfaceView;
    //返回按钮
    public Button ui_BackButton;
    //武将卡牌条目
    public Transform ui_HeroCardItem;
    //转换面板
    public Transform ui_ZhuanhuanPanel;
    //武将卡牌列表
    public Transform ui_HerosCardsContent;
    //技能列表
    public SkillListView skillListView;

    public Button ui_heroButton;

    public Button ui_skillButton;
    //获得技能阅历
    public Button ui_obtainSkillExp;

    public Button ui_obtainSkill;

    public Transform ui_skillListContent;

    public Transform ui_HerosScrollView;

    public Transform ui_HeroCardsPanel;
    public Button ui_SkipToZhaomu;

    public Text ui_NoheroText;

    public Text ui_TitleText;

    public Button ui_HelpButton;

    public Text ui_HerosNum;

    public Transform ui_DownZhuangshixian;

    public Transform ui_SkillImagePanel;

    public Text ui_SkillExpNum;

    /// <summary>
    /// Hero data behind the current cards; displayView replaces it with a freshly sorted list on
    /// each rebuild.
    /// </summary>
    public List<c_HeroData> list;

    override protected void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // Registers this instance so that controller calls such as showSkillView and
        // yanjiuSkillCompelet reach this view; the controller skips them while view is null.
        SingletonEx<HeroCardInterfaceCtr>.instance.view = this;
        RootObject.SetActive(true);

        // Renders this screen's canvas with the main UI camera held by CommonCtr's view.
        ui_HerosCardInterfaceView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_NoheroText.text = BeanFactory.getLanguageContent(10235);
        list = new List<c_HeroData>();
        // The skill list is created before addListeners and before the tab switch, because
        // onClickHero calls skillListView.hide() and onClickSkill calls showSkillView, which both
        // rely on it.
        skillListView = new SkillListView();
        skillListView.DoStart(ui_skillListContent.gameObject);
        addListeners();

        // The controller's show() writes this value before it pushes the scene, so it says which
        // tab to open; any other value leaves the panels as they are in the scene.
        HeroCardShowTypeEnum typeEnum = SingletonEx<HeroCardInterfaceCtr>.instance.Model.showType;

        switch (typeEnum)
        {
            case HeroCardShowTypeEnum.heroView:
                onClickHero();
                break;
            case HeroCardShowTypeEnum.skillView:
                onClickSkill();
                break;
            default:
                break;
        }
        // Runs after the tab switch because it reads whether ui_HeroCardsPanel is active.
        displayView();
    }

    override protected void OnDestroy()
    {
        base.OnDestroy();
        // The 101335 listener is removed here because removeListeners does not cover it.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101335, refreshView);
        removeListeners();
    }

    //添加监听事件
    private void addListeners()
    {
        // Clears any earlier registrations first, so calling this again does not add the same
        // click handlers twice.
        removeListeners();

        ui_BackButton.onClick.AddListener(OnBack);
        ui_heroButton.onClick.AddListener(onClickHero);
        ui_skillButton.onClick.AddListener(onClickSkill);
        ui_obtainSkillExp.onClick.AddListener(onObtainSkillExp);
        ui_obtainSkill.onClick.AddListener(onObtainNewSkill);
        ui_HelpButton.onClick.AddListener(OnHelp);
        ui_SkipToZhaomu.onClick.AddListener(skipToZhaomu);

        // Event 101335 rebuilds the hero card list through refreshView.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101335, refreshView);
        GlobalED.addListener(EventId.onRoleDataUpdate, onRoleDataUpdate);    
    }

    private void removeListeners()
    {
        ui_BackButton.onClick.RemoveListener(OnBack);
        ui_heroButton.onClick.RemoveListener(onClickHero);
        ui_skillButton.onClick.RemoveListener(onClickSkill);
        ui_obtainSkillExp.onClick.RemoveListener(onObtainSkillExp);
        ui_obtainSkill.onClick.RemoveListener(onObtainNewSkill);
        ui_HelpButton.onClick.RemoveListener(OnHelp);
        GlobalED.removeListener(EventId.onRoleDataUpdate, onRoleDataUpdate);
        ui_SkipToZhaomu.onClick.RemoveListener(skipToZhaomu);
    }

    private void refreshView(BaseEvent evt)
    {
        displayView();
    }

    private void onRoleDataUpdate(BaseEvent evt)
    {
        refreshExp();
    }

    public void refreshExp()
    {
        // Shows the user's current skill exp from DataMgr; it is called on role data updates and
        // each time the skill pool is shown.
        ui_SkillExpNum.text = SingletonEx<DataMgr>.instance.user.skillExp.ToString();
    }

    private void OnBack()
    {
        SceneManagerEx.instance.PopScene();
    }

    private void OnHelp()
    {
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815002);
    }

    private void skipToZhaomu()
    {
        // Opens a two-button popup, and only the confirm callback onSure leaves for the recruit
        // scene.
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), BeanFactory.getLanguageContent(10236), PopupType.DoubleBtn, null, onSure);
    }

    //确定执行招募武将
    private void onSure()
    {
        SceneManagerEx.instance.ReplaceScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));
    }

    private void onObtainNewSkill()
    {
        SingletonEx<DecomposeSkillCtr>.instance.show();
    }

    private void onObtainSkillExp()
    {
        SingletonEx<ObtainSkillExpCtr>.instance.show();
    }

    private void onClickHero()
    {
        // The hero tab gets the selected tab sprite and white text, and the skill tab gets the
        // unselected sprite and a cyan text color; onClickSkill does the reverse.
        Res.instance.SetImageSprite(ui_heroButton.gameObject.GetComponent<Image>(), "tongyong_yeqian2");
        Res.instance.SetImageSprite(ui_skillButton.gameObject.GetComponent<Image>(), "tongyong_yeqian1");
        ui_heroButton.transform.FindChild("Text").GetComponent<Text>().color = Color.white;
        ui_skillButton.transform.FindChild("Text").GetComponent<Text>().color = new Color(50.0f / 255, 1.0f, 254.0f / 255.0f);
        // Hides the skill list and shows the hero panel, help button and decoration line, while
        // hiding the skill exp panel and both skill action buttons.
        skillListView.hide();
        ui_DownZhuangshixian.gameObject.SetActive(true);
        ui_SkillImagePanel.gameObject.SetActive(false);
        
        ui_TitleText.text = BeanFactory.getLanguageContent(30089);
        ui_HeroCardsPanel.gameObject.SetActive(true);
        ui_skillListContent.gameObject.SetActive(false);
        ui_HelpButton.gameObject.SetActive(true);

        ui_obtainSkill.gameObject.SetActive(false);
        ui_obtainSkillExp.gameObject.SetActive(false);
    }

    private void onClickSkill()
    {
        Res.instance.SetImageSprite(ui_heroButton.gameObject.GetComponent<Image>(), "tongyong_yeqian1");
        Res.instance.SetImageSprite(ui_skillButton.gameObject.GetComponent<Image>(), "tongyong_yeqian2");
        ui_heroButton.transform.FindChild("Text").GetComponent<Text>().color = new Color(50.0f / 255, 1.0f, 254.0f / 255.0f);
        ui_skillButton.transform.FindChild("Text").GetComponent<Text>().color = Color.white;
        ui_TitleText.text = BeanFactory.getLanguageContent(30090);
        ui_DownZhuangshixian.gameObject.SetActive(false);
        ui_HeroCardsPanel.gameObject.SetActive(false);
        ui_skillListContent.gameObject.SetActive(true);
        ui_HelpButton.gameObject.SetActive(false);

        ui_obtainSkill.gameObject.SetActive(true);
        ui_obtainSkillExp.gameObject.SetActive(true);
        ui_SkillImagePanel.gameObject.SetActive(true);
        // Fills the skill list with no type filter and refreshes the exp count.
        showSkillView();
    }

    private void displayView()
    {
        // The hero panel's active state is the only way this method knows which tab is open, so it
        // decides both the skill buttons and the title.
        if (ui_HeroCardsPanel.gameObject.activeSelf)
        {
            ui_obtainSkill.gameObject.SetActive(false);
            ui_obtainSkillExp.gameObject.SetActive(false);
        }
        else
        {
            ui_obtainSkill.gameObject.SetActive(true);
            ui_obtainSkillExp.gameObject.SetActive(true);
        }

        ui_TitleText.text = BeanFactory.getLanguageContent(ui_HeroCardsPanel.gameObject.activeSelf ? 30089 : 30090);
        // Fetches all heroes, including those in squads, and sorts them by status and then star
        // using ArmyConfigCtr's comparer.
        list = SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
        //按状态排序
        list.Sort(SingletonEx<ArmyConfigCtr>.instance.SortHeroInfoByStatusAndStar);

        //销毁子对象
        for (int i = 0; i < ui_HerosCardsContent.childCount; i++)
        {
            // DestroyImmediate removes the child right away, so childCount drops and i-- keeps the
            // index at 0. With 3 children, child 0 is destroyed three times in a row until
            // childCount is 0.
            DestroyImmediate(ui_HerosCardsContent.GetChild(i).gameObject);
            i--;
        }

        ui_HerosNum.alignment = TextAnchor.MiddleCenter;
        // Shows the hero count in white against the limit, for example 5 heroes with a limit of 20
        // renders as "5/20".
        ui_HerosNum.text = "<color=white>" + list.Count + "</color>/" + SingletonEx<DataMgr>.instance.getHeroCountLimit();
        if (list.Count > 0)
        {
            // With heroes, it shows the scroll view and hides the recruit jump button; with none,
            // it does the reverse so the player can go and recruit.
            isDisplayHero(true);
            for (int i = 0; i < list.Count; i++)
            {
                // Each card is a clone of the hidden template item, with a HeroCardCellComponent
                // that gets the whole list and its own index.
                GameObject item = Instantiate(ui_HeroCardItem.gameObject) as GameObject;
                HeroCardCellComponent itemComponment = new HeroCardCellComponent();
                itemComponment.DoStart(item, list, i);
                item.SetActive(true);
                // It is parented under the content, then given unit scale and zero position so it
                // sits at its place in the layout.
                item.transform.SetParent(ui_HerosCardsContent);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            isDisplayHero(false);
        }
    }

    private void isDisplayHero(bool isDisplay)
    {
        ui_HerosScrollView.gameObject.SetActive(isDisplay);
        ui_SkipToZhaomu.gameObject.SetActive(!isDisplay);
    }

    /// <summary>
    /// 显示技能界面
    /// </summary>
    public void showSkillView(params int[] type)
    {
        // Any type values go straight to showSkillPool; the controller passes a single int, and
        // the skill tab click passes none.
        if (skillListView != null)
        {
            refreshExp();
            skillListView.showSkillPool(type);
        }
    }

    public void showSkillCategoryView(bool isShow = true)
    {
        if (skillListView != null)
        {
            skillListView.showCategoryView(isShow);
        }
    }

    public void showSelectSkill(Message.SkillInfo info)
    {
        // Only shows the selected skill when the skill tab's list is visible.
        if (ui_skillListContent.gameObject.activeSelf && skillListView != null)
        {
            skillListView.showSelectSkill(info);
        }
    }

}
