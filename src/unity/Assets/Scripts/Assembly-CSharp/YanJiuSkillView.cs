/*
 * Runs a skill-research screen in which the player drags heroes from a candidate list into a
 * selection panel, previews the research gain, and sends a research request for the skill held by
 * the YanJiuSkillCtr model. OnLoadCompleted calls init, which creates the two cell lists, wires
 * the drop panels and registers listeners, and then calls updateData, which redraws currency,
 * skill info, the candidate list and the research panel. Drops onto the selection panel go through
 * onDropUp and drops back onto the list go through onDropDown. Both paths keep heroCells and
 * selectHeroCells, matched by hero uId, in step. onSkillUpdate either closes the screen when
 * research reaches 100 or reloads the model and calls updateData again.
 */
using Data.Beans;
using Message;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class YanJiuSkillView : UIView<YanJiuSkillView>
{
    /// <summary>
    /// The ui_ fields are read only after OnLoadCompleted has run AutoSetGoProperty(this), so any
    /// new field used during loading must be read after that call.
    /// </summary>
    public Transform ui_YanJiuSkillView;
    public Text ui_TitleText;
    public Button ui_BackButton;
    public Button ui_payButton;
    public Image ui_goldImage;
    public Text ui_goldNum;
    public Image ui_diamondImage;
    public Text ui_diamondNum;
    public Text ui_skillExpNum;
    public Text ui_WithOutHeroText;
    public Transform ui_heroCard;
    public Transform ui_selectedHerosScrollView;
    public Transform ui_selectedHerosCardsContent;
    public ZUIDrop ui_selectedDropPanel;
    public Image ui_skillImage;
    public Image ui_skillQualityImage;
    public Transform ui_studyPercentGroup;
    public Image ui_studyPercentImage;
    public Image ui_studyPreviewPercentImage;
    public Text ui_studyPercentNum;
    public Text ui_studyPercentTitle;
    public Text ui_numText;
    public Text ui_skillNameText;
    public Text ui_skillProgressTitle;
    public Text ui_skillProgressContent;
    public ScrollRect ui_HerosScrollView;
    public Transform ui_HerosCardsContent;
    public ZUIDrop ui_heroDropPanel;
    public Button ui_SkipToZhaomu;
    public Text ui_NoheroText;
    public Text ui_selectNumText;
    public Text ui_skillElementTitle;
    public Text ui_normalHeroTitle;
    public Text ui_normalHeroText;
    public Text ui_specailHeroTitle;
    public Text ui_specailHeroText;
    public Button ui_yanJiuButton;
    public UIScrollRectEx ui_studySoldierListView;
    public Transform ui_studySoldierView;

    /// <summary>
    /// Both properties go back to the controller singleton on every read and cache nothing. After
    /// onSkillUpdate calls setModel, the next read of skillModel sees whatever the controller then
    /// holds.
    /// </summary>
    private SkillModel skillModel { get { return this.model.skillMode; } }

    private YanJiuSkillModel model { get { return SingletonEx<YanJiuSkillCtr>.instance.Model; } }

    /// <summary>
    /// Set to true only in onSkillUpdate when the update is for this screen's skill. OnBack reads
    /// it to decide whether to broadcast onRefreshSkillListView on exit.
    /// </summary>
    public bool isShouldRefreshListView;

    ////当前选择的要卸下的武将
    DragHeroItem dragHero;
    //武将
    List<DragHeroItem> heroCells;
    //选中武将
    List<DragHeroItem> selectHeroCells;
    //最大可选武将数量
    private int MaxSelectNum = 10;
    /// <summary>
    /// The base call and AutoSetGoProperty must run first because every later step touches ui_
    /// fields. The view registers itself with the controller here, and OnDestroy clears that
    /// registration.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<YanJiuSkillCtr>.instance.view = this;
        RootObject.SetActive(true);

        ui_YanJiuSkillView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        isShouldRefreshListView = false;
        ui_NoheroText.text = BeanFactory.getLanguageContent(10235);
        ui_WithOutHeroText.gameObject.SetActive(true);
        ui_WithOutHeroText.text = BeanFactory.getLanguageContent(10369);
        // init must run before updateData because updateData reaches destroyHeroCells and
        // getHeroCell, which iterate heroCells. That list is still null until init creates it, so
        // the iteration would throw.
        init();
        updateData();
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_goldImage, BeanFactory.getIconNameBeanById(6).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_diamondImage, BeanFactory.getIconNameBeanById(7).pic);
    }

    /// <summary>
    /// The controller reference is cleared first, so nothing reaches this view through
    /// YanJiuSkillCtr while the rest of the teardown runs.
    /// </summary>
    protected override void OnDestroy()
    {
        SingletonEx<YanJiuSkillCtr>.instance.view = null;
        base.OnDestroy();
        removeListeners();
    }

    /// <summary>
    /// ui_heroCard is only the template that createHeroCell and createSelectHeroCell clone, so it
    /// is hidden. Each drop panel gets the handler for the opposite direction: a drop on the
    /// selection panel adds a hero, and a drop on the list panel removes one.
    /// </summary>
    public void init()
    {
        heroCells = new List<DragHeroItem>();
        selectHeroCells = new List<DragHeroItem>();
        ui_heroCard.gameObject.SetActive(false);
        ui_yanJiuButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(30083);
        this.ui_skillElementTitle.text = BeanFactory.getLanguageContent(30075);
        this.ui_skillProgressTitle.text = BeanFactory.getLanguageContent(30077);
        this.ui_TitleText.text = BeanFactory.getLanguageContent(30087);
        ui_selectedDropPanel.OnDropHandler = onDropUp;
        ui_heroDropPanel.OnDropHandler = onDropDown;
        addListeners();
    }

    /// <summary>
    /// removeListeners runs first because updateData calls this on every refresh.
    /// UnityEvent.AddListener does not skip duplicates, so without it each refresh would add
    /// another copy of every button handler.
    /// </summary>
    void addListeners()
    {
        removeListeners();
        GlobalED.addListener(EventId.onSkillUpdate, this.onSkillUpdate);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101335, this.refreshView);
        this.ui_BackButton.onClick.AddListener(this.OnBack);
        this.ui_payButton.onClick.AddListener(this.onPay);
        this.ui_yanJiuButton.onClick.AddListener(this.onYanJiu);
        this.ui_SkipToZhaomu.onClick.AddListener(this.skipToZhaomu);

    }

    void removeListeners()
    {
        GlobalED.removeListener(EventId.onSkillUpdate, this.onSkillUpdate);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101335, this.refreshView);
        this.ui_BackButton.onClick.RemoveListener(this.OnBack);
        this.ui_payButton.onClick.RemoveListener(this.onPay);
        this.ui_yanJiuButton.onClick.RemoveListener(this.onYanJiu);
        this.ui_SkipToZhaomu.onClick.RemoveListener(this.skipToZhaomu);

    }

    /// <summary>
    /// The list shows this button only when no hero qualifies (see isDisplayHero). The two-button
    /// popup calls onSure only on confirmation, and onSure replaces the current scene with the
    /// recruit-hero scene.
    /// </summary>
    private void skipToZhaomu()
    {
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066) ,BeanFactory.getLanguageContent(10236),PopupType.DoubleBtn,null, onSure);
    }

    void onSure()
    {
        Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));
    }

    #region 武将修改 刷新界面
    /// <summary>
    /// 武将状态有修改时 刷新界面
    /// </summary>
    /// <param name="evt"></param>
    void refreshView(BaseEvent evt)
    {
        // The candidate list is rebuilt from scratch, which throws away the checked marks on the
        // old cells. The nested loop then compares every hero with every selected card. A selected
        // hero that is now protected is removed from the selection, and the mark is re-applied on
        // the new cell for the selected card in each other comparison. An empty hero list leaves
        // the selection untouched.
        List<Message.Hero> heros = getYanJiuHeros();

        disHeroList(heros);

        //已经选中的武将判断是否可选
        for (int i = 0; i < heros.Count; i++)
        {
            for (int j = 0; j < this.selectHeroCells.Count; j++)
            {
                Message.Hero hero = heros[i];
                DragHeroItem dragHero = selectHeroCells[j];

                if (hero.uId == dragHero.HeroId)
                {
                    if (hero.@protected)
                        removeSelectHeroCell(dragHero.HeroId);
                }
                else
                {
                    this.checkHeroCell(dragHero.HeroId);
                }
            }
        }
    }



    #endregion

    #region 方法

    /// <summary>
    /// The two drop panels are visible only during a drag: onDrag shows them, and
    /// OnDragCompleteOrCancel or a successful drop hides them again.
    /// </summary>
    void setDropEnable(bool isEnable)
    {
        this.ui_selectedDropPanel.gameObject.SetActive(isEnable);
        ui_heroDropPanel.gameObject.SetActive(isEnable);
    }
    #region 更新数据，重置信息
    /// <summary>
    /// Hides the drop panels and detaches every listener. updateData re-attaches the listeners
    /// straight afterwards.
    /// </summary>
    void reset()
    {
        setDropEnable(false);
        removeListeners();
    }
    /// <summary>
    /// This redraws everything except the selection. Selected cards survive a refresh; only
    /// destroyAllSelectHeroCell or removal clears them.
    /// </summary>
    public void updateData()
    {
        reset();
        addListeners();

        refreshGold();
        this.disSkillInfo();
        List<Message.Hero> heroList = getYanJiuHeros();
        disHeroList(heroList);
        disYanJiuPanel();
    }
    /// <summary>
    /// The base list is filtered by the research quality limit and by the arms limit, which is
    /// split into ints. When sourceProgress &gt; 0, heroes tied to this skill's baseId are
    /// appended, but any whose rank equals qualityLimit is skipped. For example, with qualityLimit
    /// 3 a tied hero of rank 3 is left out and one of rank 4 is added.
    /// </summary>
    private List<Message.Hero> getYanJiuHeros()
    {
        List<Message.Hero> heroList = SingletonEx<DataMgr>.instance.getHeroByQualityAndSoldierType(this.model.skillMode.skillResearch.qualityLimit, this.model.skillMode.skillResearch.armsLimit.splitToIntArray());
        if (model.skillMode.skillResearch.sourceProgress > 0)
        {
            List<Message.Hero> makeHeros = SingletonEx<DataMgr>.instance.getHeroByDecomposeSkillId(this.model.skillMode.skillConfig.baseId);
            foreach (Message.Hero hero in makeHeros)
            {
                Data.Beans.t_herolistBean herolistBean = BeanFactory.getHerolistBean(hero.cId);
                if (herolistBean.rank != model.skillMode.skillResearch.qualityLimit)
                {
                    heroList.Add(hero);
                }
            }
        }
        return heroList;
    }
    #endregion

    /// <summary>
    /// 刷新元宝数量
    /// </summary>
    public void refreshGold()
    {
        // Coin and token go through ToolsEx.intTransformStringKTM, while skillExp is shown as a
        // plain integer.
        ui_goldNum.text = ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.Coin);
        ui_diamondNum.text = ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.token);
        ui_skillExpNum.text = SingletonEx<DataMgr>.instance.user.skillExp.ToString();
    }

    /// <summary>
    /// 现实技能相关信息
    /// </summary>
    void disSkillInfo()
    {
        disSkillImage();
        this.ui_skillNameText.text = ToolsEx.getSkillColorName(skillModel.skillConfig);
    }
    /// <summary>
    /// 显示技能图标
    /// </summary>
    void disSkillImage()
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_skillImage, skillModel.skillPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_skillQualityImage, skillModel.skillQualityPic);
        // The progress group appears only when skillInfo exists and rate is below 100. For rate
        // 40, the label reads "40%" and the base fill is 1 - 0.4 = 0.6. The preview fill is set to
        // 0 after setCurYanJiuProgress has set it, so after a redraw the preview shows nothing
        // until the selection changes; the "+N%" gain text from that call stays.
        float percent;
        if (skillModel.skillInfo != null && skillModel.skillInfo.rate < 100)
        {
            ui_studyPercentNum.gameObject.SetActive(true);
            ui_studyPercentGroup.gameObject.SetActive(true);
            percent = skillModel.skillInfo.rate / 100f;
            this.ui_studyPercentNum.text = skillModel.skillInfo.rate.ToString() + "%";
            this.setCurYanJiuProgress();
            this.ui_studyPercentImage.fillAmount = 1 - percent;
            this.ui_studyPreviewPercentImage.fillAmount = 0;
        }
        else
        {
            ui_studyPercentGroup.gameObject.SetActive(false);
        }
        // config and userHeroSkill both show the skill level. In skillPool mode skillInfo must be
        // non-null, because rate is read without a check. While research is below 100 the text is
        // "-/limit". After that it shows the remaining learn slots: with learnLimit 5 and 5
        // learned heroes it becomes "0/5", with the 0 coloured red by rich-text tags.
        int canLearNum;
        switch (skillModel.modelType)
        {
            case SkillModelType.config:
                ui_numText.text = "Lv." + skillModel.skillConfig.level;
                break;
            case SkillModelType.skillPool:
                if (skillModel.skillInfo.rate < 100)
                {
                    ui_numText.text = "-/" + skillModel.skillResearch.learnLimit.ToString();
                }
                else
                {
                    canLearNum = skillModel.skillResearch.learnLimit - skillModel.skillInfo.learnHeroIdList.Count;
                    if (canLearNum == 0)
                        this.ui_numText.text = "<color=#FF0707>" + canLearNum + "</color>/" + skillModel.skillResearch.learnLimit;
                    else
                        this.ui_numText.text = canLearNum + "/" + skillModel.skillResearch.learnLimit;
                }
                break;
            case SkillModelType.userHeroSkill:
                ui_numText.text = "Lv." + skillModel.skillConfig.level;
                break;
        }
        this.ui_studyPercentTitle.gameObject.SetActive(false);
    }

    #region 选择研究武将操作
    /// <summary>
    /// 获取技能选择英雄
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    DragHeroItem getSelectHeroCell(long heroId)
    {
        for (int i = 0; i < this.selectHeroCells.Count; i++)
        {
            if (heroId == selectHeroCells[i].HeroId)
            {
                return selectHeroCells[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 增加一个技能研究选择武将
    /// </summary>
    void addSelectHeroCell(params long[] heroIds)
    {
        foreach (long heroId in heroIds)
        {
            DragHeroItem selectHero = getSelectHeroCell(heroId);
            if (selectHero == null)
            {
                selectHeroCells.Add(createSelectHeroCell(heroId));
                checkHeroCell(heroId);
            }
        }
        displayTips();
        setCurYanJiuProgress();
    }
    /// <summary>
    /// 减少一个技能研究选择武将
    /// </summary>
    /// <param name="heroId"></param>
    void removeSelectHeroCell(params long[] heroIds)
    {
        foreach (long heroId in heroIds)
        {
            DragHeroItem selectHero = getSelectHeroCell(heroId);
            if (selectHero != null)
            {
                selectHero.destorySelf();
                selectHeroCells.Remove(selectHero);
            }
            unCheckHeroCell(heroId);
        }
        displayTips();
        setCurYanJiuProgress();
    }

    /// <summary>
    /// 显示提示文字
    /// </summary>
    void displayTips()
    {
        // The "no hero selected" hint is shown exactly when selectHeroCells is empty.
        if (this.selectHeroCells.Count > 0)
        {
            this.ui_WithOutHeroText.gameObject.SetActive(false);
        }
        else
        {
            this.ui_WithOutHeroText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sorting happens in place, so the caller's list is reordered too. Cells are created in sorted
    /// order, which makes the grid follow SortHeroInfoByStatusAndStar.
    /// </summary>
    void disHeroList(List<Message.Hero> heroList)
    {
        destroyHeroCells();
        this.ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().AutoLayout = true;
        this.ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().AutoLayout = true;
        heroList.Sort(SortHeroInfoByStatusAndStar);
        for (int i = 0; i < heroList.Count; i++)
        {
            DragHeroItem dragHero = createHeroCell(heroList[i].uId);
            heroCells.Add(dragHero);
        }
        // After the layout is applied once, the content width is set to the last card's local x
        // plus half its width. For example, a last card at x 900 with width 120 gives a width of
        // 960. The height is kept.
        if (ui_HerosCardsContent.childCount > 0)
        {
            this.ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
            this.ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().SetLayoutAndClose();
            Vector3 pos = this.ui_HerosCardsContent.GetChild(ui_HerosCardsContent.childCount - 1).localPosition;
            Vector2 size = this.ui_HerosCardsContent.GetChild(ui_HerosCardsContent.childCount - 1).gameObject.GetComponent<RectTransform>().sizeDelta;
            this.ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta = new Vector2(pos.x + size.x * 0.5f, this.ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta.y);
        }
        // An empty list hides the scroll view and shows the skip-to-recruit button instead.
        if (heroList.Count > 0)
        {
            isDisplayHero(true);
        }
        else
        {
            isDisplayHero(false);
        }
    }


    void isDisplayHero(bool isDisplay)
    {
        this.ui_HerosScrollView.gameObject.SetActive(isDisplay);
        this.ui_SkipToZhaomu.gameObject.SetActive(!isDisplay);
    }
    #endregion

    #region 武将Cell操作
    /// <summary>
    /// 创建一个已经选中技能研究武将
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public DragHeroItem createSelectHeroCell(long heroId)
    {
        // SetParent keeps world placement by default, so scale and local position are reset
        // afterwards. The drop target is the list panel's Image, so a selected card can only be
        // dropped back onto the list, which calls onDropDown.
        GameObject heroCell = GameObject.Instantiate<GameObject>(this.ui_heroCard.gameObject);
        heroCell.transform.SetParent(this.ui_selectedHerosCardsContent);
        heroCell.transform.localScale = Vector3.one;
        heroCell.transform.localPosition = Vector3.zero;
        DragHeroItem dragHero = new DragHeroItem();
        dragHero.DoStart(heroCell, false);
        dragHero.updateData(heroId);
        dragHero.drag.One2OneDrop = this.ui_heroDropPanel.GetComponent<Image>();
        dragHero.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        dragHero.onDrag = this.onDrag;
        return dragHero;
    }

    /// <summary>
    /// Shared end-of-drag callback for both kinds of card; it only hides the drop panels.
    /// </summary>
    void OnDragCompleteOrCancel()
    {
        setDropEnable(false);
    }

    /// <summary>
    /// Any drag start, from either panel, shows both drop panels.
    /// </summary>
    void onDrag(DragHeroItem item)
    {
        setDropEnable(true);
    }

    /// <summary>
    /// 销毁所有选中武将
    /// </summary>
    public void destroyAllSelectHeroCell()
    {
        // For each selected hero, both its selected card and its card in the candidate list are
        // destroyed, and the list card is removed from heroCells. Those heroes are therefore no
        // longer offered until the list is rebuilt. Removing a null from the list is harmless.
        // With the selection now empty, setSelectHeroCount disables the research button.
        foreach (var dragHero in this.selectHeroCells)
        {
            DragHeroItem cell = getHeroCell(dragHero.HeroId);
            heroCells.Remove(cell);
            if (cell != null)
                cell.destorySelf();
            dragHero.destorySelf();
        }
        this.selectHeroCells.Clear();
        setSelectHeroCount();
        displayTips();
    }
    /// <summary>
    /// 获取研究武将选择面板武将
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    DragHeroItem getHeroCell(long heroId)
    {
        // Linear search over the candidate cells by uId; returns null when the hero is not listed.
        for (int i = 0; i < this.heroCells.Count; i++)
        {
            if (heroCells[i].HeroId == heroId)
            {
                return heroCells[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 武将操作，在武将选择面板选择该武将后显示选中状态
    /// </summary>
    /// <param name="heroId"></param>
    void checkHeroCell(long heroId)
    {
        // No-op when the hero has no candidate cell, for example when it fell out of the filtered
        // list.
        DragHeroItem heroCell = getHeroCell(heroId);
        if (heroCell != null)
            heroCell.IsCheck = true;
    }

    void unCheckHeroCell(long heroId)
    {
        DragHeroItem heroCell = getHeroCell(heroId);
        if (heroCell != null)
            heroCell.IsCheck = false;
    }
    void destroyHeroCell(long heroId)
    {
        DragHeroItem cell = getHeroCell(heroId);
        if (cell != null)
            cell.destorySelf();
    }
    /// <summary>
    /// 销毁武将cell
    /// </summary>
    void destroyHeroCells()
    {
        // Destroys every candidate card and empties heroCells. It is called before each rebuild so
        // that cards never pile up.
        foreach (var cell in heroCells)
        {
            cell.destorySelf();
        }
        heroCells.Clear();
    }
    /// <summary>
    /// 创建武将cell
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public DragHeroItem createHeroCell(long heroId)
    {
        // Candidate cards drop onto the selection panel's Image, which calls onDropUp. The card is
        // also given the list's ScrollRect through pScroll.
        GameObject heroCell = GameObject.Instantiate<GameObject>(this.ui_heroCard.gameObject);
        heroCell.transform.SetParent(this.ui_HerosCardsContent);
        heroCell.transform.localScale = Vector3.one;
        heroCell.transform.localPosition = Vector3.zero;
        DragHeroItem dragHero = new DragHeroItem();
        dragHero.DoStart(heroCell, false);
        dragHero.updateData(heroId);
        dragHero.drag.One2OneDrop = this.ui_selectedDropPanel.GetComponent<Image>();
        dragHero.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        dragHero.onDrag = this.onDrag;
        dragHero.ui_HeroItem.pScroll = this.ui_HerosScrollView;
        return dragHero;
    }
    #endregion

    /// <summary>
    /// 技能研究数据
    /// </summary>
    void disYanJiuPanel()
    {
        // When sourceProgress > 0, each hero returned for this skill's baseId gets one line in the
        // names text and a parallel line with the same bonus. For example, two heroes with
        // sourceProgress 20 give "A\nB\n" beside "+20%\n+20%\n". Otherwise both texts are cleared.
        this.setSelectHeroCount();
        this.disResearchSoliderTypeList();
        int rate = skillModel.skillResearch.sourceProgress;
        if (rate > 0)
        {
            List<t_herolistBean> specailHero = new List<t_herolistBean>();
            specailHero = ToolsEx.getReseachHeroBySkillBaseId(skillModel.skillConfig.baseId);
            var specailHeroNames = string.Empty;
            var specailHeroPolish = string.Empty;
            for (int i = 0; i < specailHero.Count; i++)
            {
                t_herolistBean heroBean = specailHero[i];
                specailHeroNames = specailHeroNames + heroBean.name + "\n";
                specailHeroPolish = specailHeroPolish + "+" + rate + "%" + "\n";
            }

            ui_specailHeroTitle.text = specailHeroNames;
            ui_specailHeroText.text = specailHeroPolish;
        }
        else
        {
            ui_specailHeroTitle.text = string.Empty;
            ui_specailHeroText.text = string.Empty;
        }
    }

    /// <summary>
    /// The preview is the current rate plus the selection's gain, capped at 100. For example, rate
    /// 60 and two ordinary heroes with progress 15 give +30%, a target of 90 and a fill of 0.9.
    /// skillInfo must be non-null here.
    /// </summary>
    void setCurYanJiuProgress()
    {
        int preRate = handelCurPreProgress();
        ui_skillProgressContent.text = "+" + preRate + "%";
        int targetRate = preRate + skillModel.skillInfo.rate;
        //技能研究完成
        targetRate = targetRate >= 100 ? 100 : targetRate;
        ui_studyPreviewPercentImage.fillAmount = targetRate / 100f;
        setSelectHeroCount();
    }

    /// <summary>
    /// 计算 已选择武将 研究技能后增加的 研究度
    /// </summary>
    /// <returns></returns>
    int handelCurPreProgress()
    {
        // Each selected hero adds sourceProgress when sourceProgress > 0 and the hero's makeSkill
        // equals this skill's baseId. In every other case it adds the ordinary progress.
        int preTotalRate = 0;
        foreach (var item in selectHeroCells)
        {
            if (skillModel.skillResearch.sourceProgress > 0)
            {
                if (item.HeroConfig.makeSkill == skillModel.skillConfig.baseId)
                {
                    preTotalRate += skillModel.skillResearch.sourceProgress;
                }
                else
                {
                    preTotalRate += skillModel.skillResearch.progress;
                }
            }
            else
            {
                preTotalRate += skillModel.skillResearch.progress;
            }
        }
        // Overshoot trimming. Heroes whose makeSkill differs from skillResearch.t_id are dropped
        // while their whole progress still fits inside the overshoot. Ids are collected and
        // removed after the loop, because removing during the foreach would break the enumerator.
        // Removal calls setCurYanJiuProgress, which re-enters this method with the smaller
        // selection. For example, rate 60 with five heroes of progress 10 gives an overshoot of
        // 10, one hero is dropped, and the result is 40.
        if (preTotalRate + skillModel.skillInfo.rate > 100)
        {
            int diffRate = preTotalRate + skillModel.skillInfo.rate - 100;
            var removeList = new List<long>();
            foreach (var item in selectHeroCells)
            {
                if (diffRate <= 0) break;

                if (item.HeroConfig.makeSkill != skillModel.skillResearch.t_id)
                {
                    if (diffRate - skillModel.skillResearch.progress >= 0)
                    {
                        diffRate = diffRate - skillModel.skillResearch.progress;
                        removeList.Add(item.HeroId);
                    }
                }
            }
            if (removeList.Count > 0)
            {
                removeSelectHeroCell( removeList.ToArray());
            }
            // Whatever overshoot is left is clamped, so the returned gain never exceeds 100 -
            // rate. For example, rate 60 with three heroes of progress 15 gives total 45 and
            // overshoot 5. No hero fits inside the overshoot, 100 + 5 - 60 = 45 is too much, and
            // the result becomes 40.
            preTotalRate = 100 + diffRate - skillModel.skillInfo.rate;
            if (preTotalRate + skillModel.skillInfo.rate > 100)
            {
                preTotalRate = 100 - skillModel.skillInfo.rate;
            }
        }
        return preTotalRate;
    }

    /// <summary>
    /// The research button is enabled only when at least one hero is selected. The text is the
    /// coloured label, the count, "/", and MaxSelectNum in yellow, for example label + "3/10".
    /// </summary>
    void setSelectHeroCount()
    {
        int selectCount = selectHeroCells.Count;
        setYanJiuButtonEnable(selectCount>0);
        //分子颜色
        ui_selectNumText.text =
               ToolsEx.getColorTextWithColor(BeanFactory.getLanguageContent(30088), ColorEx.yellowNormal)
            + selectCount + "/" +
            (ToolsEx.getColorTextWithColor(MaxSelectNum.ToString(), ColorEx.yellowNormal));
    }

    /// <summary>
    /// The title fills the 30080 format string with the display name of the quality limit and is
    /// drawn in blue. The text beside it shows the ordinary per-hero gain as "+N%".
    /// </summary>
    void disResearchSoliderTypeList()
    {
        this.ui_normalHeroTitle.text =
            ToolsEx.getColorTextWithColor(
                string.Format(BeanFactory.getLanguageContent(30080), ToolsEx.getSkillOrHeroQualityName(skillModel.skillResearch.qualityLimit)), ColorEx.blueNormal);

        disStudySoldierList();
        ui_normalHeroText.text = "+" + skillModel.skillResearch.progress + "%";
    }
    /// <summary>
    /// 显示技能研究兵种相关列表
    /// </summary>
    void disStudySoldierList()
    {

        // The existing child slots are reused: the first UseSoldierTypes.Count children get type
        // icons and the rest are hidden. For example, 4 slots and 2 types show 2 and hide 2. Types
        // beyond the number of slots are not shown. A missing icon leaves the slot's previous
        // sprite.
        int cellsNum = ui_studySoldierView.childCount;
        for (int i = 0; i < cellsNum; i++)
        {
            Transform cell = ui_studySoldierView.GetChild(i);
            if (i < skillModel.UseSoldierTypes.Count)
            {
                cell.gameObject.SetActive(true);
                Image image = cell.gameObject.getOrAddComponent<Image>();
                t_iconListBean iconBean = BeanFactory.getIconNameBeanOfSoldierType(skillModel.UseSoldierTypes[i]);
                if (iconBean != null)
                    SingletonTemplate<Res>.Singleton.SetImageSprite(image, iconBean.pic);
            }
            else
            {
                cell.gameObject.SetActive(false);
            }
        }
        reDisStudySoldierListView();
    }
    /// <summary>
    /// 重新排列兵种列表
    /// </summary>
    void reDisStudySoldierListView()
    {
        // The scroll offset is saved before relisting and restored afterwards, so repositioning
        // does not jump. Vertical scrolling is turned off and the view is resized to its content,
        // so the whole row is visible without scrolling.
        UIScrollRectEx scrollview = ui_studySoldierListView;
        var offsetY = scrollview.GetOffset();
        scrollview.ReListChildern();
        scrollview.Reposition(false, true);
        scrollview.GotoOffset(offsetY);
        scrollview.gameObject.getComponent<ScrollRect>().vertical = false;
        scrollview.GetComponent<RectTransform>().sizeDelta = scrollview.ContentView.GetComponent<RectTransform>().sizeDelta;
    }


    /// <summary>
    /// 比較武將卡牌
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    /// <returns></returns>
    public int SortHeroInfoByStatusAndStar(Message.Hero obj1, Message.Hero obj2)
    {
        // Negative means obj1 comes first. Nulls go last. Then come, in order of priority: heroes
        // not in a troop, heroes with neither second nor wake skill, unprotected heroes, and
        // heroes whose makeSkill resolves to this skill's t_id. After that, lower rank, exp, cost,
        // cId and finally uId go first. Heroes that onDropUp rejects therefore sink to the end of
        // the list.
        int result = 0;
        if (obj1 == null && obj2 == null)
        {
            return 0;
        }
        else if (obj1 != null && obj2 == null)
        {
            return -1;
        }
        else if (obj1 == null && obj2 != null)
        {
            return 1;
        }
        //状态检测
        if (obj1.troopId > 0 && obj2.troopId <= 0)
        {
            return 1;
        }

        if (obj1.troopId <= 0 && obj2.troopId > 0)
        {
            return -1;
        }

        if (obj1.secondSkillCId <= 0 && obj1.wakeSkillCId <= 0 && (obj2.secondSkillCId > 0 || obj2.wakeSkillCId > 0))
        {
            return -1;
        }
        if ((obj1.secondSkillCId > 0 || obj1.wakeSkillCId > 0) && obj2.secondSkillCId <= 0 && obj2.wakeSkillCId <= 0)
        {
            return 1;
        }

        if (!obj1.@protected && obj2.@protected)
        {
            return -1;
        }

        if (obj1.@protected && !obj2.@protected)
        {
            return 1;
        }
        Data.Beans.t_herolistBean herolistBean1 = BeanFactory.getHerolistBean(obj1.cId);
        Data.Beans.t_herolistBean herolistBean2 = BeanFactory.getHerolistBean(obj2.cId);
        SkillModel skillModel1 = null;
        SkillModel skillModel2 = null;
        if (herolistBean1.makeSkill > 0)
        {
            skillModel1 = new SkillModel(herolistBean1.makeSkill);
        }
        if (herolistBean2.makeSkill > 0)
        {
            skillModel2 = new SkillModel(herolistBean2.makeSkill);
        }
        //特殊武将研究
        if (skillModel2 != null && skillModel2.skillConfig.t_id == skillModel.skillConfig.t_id && (skillModel1 == null || (skillModel1 != null && skillModel1.skillConfig.t_id != skillModel.skillConfig.t_id)))
        {
            return 1;
        }
        if (skillModel1 != null && skillModel1.skillConfig.t_id == skillModel.skillConfig.t_id && (skillModel2 == null || (skillModel2 != null && skillModel2.skillConfig.t_id != skillModel.skillConfig.t_id)))
        {
            return -1;
        }
        //0品质检测
        if (herolistBean1.rank > herolistBean2.rank)
        {
            result = 1;
        }
        else if (herolistBean1.rank < herolistBean2.rank)
        {
            result = -1;
        }

        //等级检测===>经验检测
        else if (obj1.exp > obj2.exp)
        {
            result = 1;
        }
        else if (obj1.exp < obj2.exp)
        {
            result = -1;
        }

        //费用检测
        else if (herolistBean1.cost > herolistBean2.cost)
        {
            result = 1;
        }
        else if (herolistBean1.cost < herolistBean2.cost)
        {
            result = -1;
        }

        //武将id大小检测
        else if (obj1.cId > obj2.cId)
        {
            result = 1;
        }
        else if (obj1.cId < obj2.cId)
        {
            result = -1;
        }

        //唯一ID大小检测
        else if (obj1.uId > obj2.uId)
        {
            result = 1;
        }
        else if (obj1.uId < obj2.uId)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    #endregion

    #region 按钮事件
    /// <summary>
    /// customData carries the hero uId as a boxed long. The checks run in order: in a troop, has a
    /// second or wake skill, protected. Each rejection shows its own notice for 2 seconds. The cap
    /// is the literal 10. A hero is added only while the current gain plus rate stays below 100;
    /// for example, rate 70 with a gain of 30 reaches 100 and shows notice 10190 instead.
    /// </summary>
    void onDropUp(object customData)
    {
        Debug.LogError("增加一个技能研究英雄");
        Message.Hero hero = SingletonEx<DataMgr>.instance.getHero((long)customData);
        if (hero.troopId > 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10259), 2f);
        }
        else if (hero.secondSkillCId > 0 || hero.wakeSkillCId > 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10260), 2f);
        }
        else if (hero.@protected)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10261), 2f);
        }
        else
        {
            if (selectHeroCells.Count < 10)
            {
                int rate = handelCurPreProgress();
                if (rate + skillModel.skillInfo.rate < 100)
                {
                    addSelectHeroCell((long)customData);
                    checkHeroCell((long)customData);
                    setDropEnable(false);
                }
                else
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10190), 2f);
                }
            }
            else
            {
                Debug.LogError("研究英雄个数达到上限");
            }
        }
    }
    /// <summary>
    /// Only the selection is changed; the candidate card stays in the list and is merely unchecked.
    /// </summary>
    void onDropDown(object customData)
    {
        Debug.LogError("减少一个技能研究英雄");
        removeSelectHeroCell((long)customData);
        setDropEnable(false);

    }
    /// <summary>
    /// 有技能更新时刷新页面
    /// </summary>
    /// <param name="evt"></param>
    void onSkillUpdate(BaseEvent evt)
    {
        // evt.Data must be a SkillInfo, because the `as` cast yields null otherwise and the cId
        // read would throw. Updates for other skills are ignored. At 100 or more, needReShow is
        // read before OnBack pops this scene, and then the hero card view is told that research is
        // complete. Below 100, the model is reloaded from the update and the whole screen is
        // redrawn.
        Message.SkillInfo skillInfo = evt.Data as Message.SkillInfo;
        if (skillInfo.cId == skillModel.skillConfig.baseId)
        {
            isShouldRefreshListView = true;
            if (skillInfo.rate >= 100)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10370), 2f);
                var needReShow = !Singleton<SceneManagerEx>.instance.isSecondScene(StrFixedScene.Scene_HeroCardInterface);
                OnBack();
                if (needReShow) SingletonEx<HeroCardInterfaceCtr>.instance.show(HeroCardShowTypeEnum.skillView);
                SingletonEx<HeroCardInterfaceCtr>.instance.yanjiuSkillCompelet(skillInfo);
                return;
            }
            else
            {
                Debug.LogError("提升技能研究度成功");
            }
            SingletonEx<YanJiuSkillCtr>.instance.setModel(skillInfo);
            updateData();
            return;
        }
    }
    //返回按钮
    void OnBack()
    {
        // The skill list is asked to refresh only if a matching skill update arrived while this
        // screen was open.
        if (isShouldRefreshListView)
        {
            GlobalED.dispatchEvent(EventId.onRefreshSkillListView);
        }
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_YanJiuSkillView);

    }
    //VIP按钮
    void onPay()
    {
    }
    /// <summary>
    /// 点击研究按钮
    /// </summary>
    void onYanJiu()
    {
        // If any selected hero has canUseWakeSkill, a confirmation popup is shown once and
        // onOkYanjiu runs only on confirmation. Otherwise the request goes out at once. An empty
        // selection does nothing.
        var heroIds = getSelectedHeroIds();
        if (heroIds.Count > 0)
        {
            foreach(var id in heroIds)
            {
                var hero = SingletonEx<DataMgr>.instance.getHero(id);
                if (hero.canUseWakeSkill)
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(30087), BeanFactory.getLanguageContent(10189), PopupType.DoubleBtn,null, this.onOkYanjiu);
                    return;
                }
            }
            this.onOkYanjiu();
        }
    }

    void onOkYanjiu()
    {
        // Ids are collected again at confirm time, and the selection is cleared right after the
        // request is sent, without waiting for onSkillUpdate.
        List<long> heroIds = getSelectedHeroIds();
        SingletonEx<ReqCtr>.instance.reqReserchSkill(heroIds, skillModel.skillConfig.baseId);
        destroyAllSelectHeroCell();
    }

    void setYanJiuButtonEnable(bool isEnable)
    {
        // Besides blocking clicks, the button and its child Images are greyed out while it is
        // disabled.
        ui_yanJiuButton.interactable = isEnable;
        ui_yanJiuButton.gameObject.setToGrayIncludeChilds<Image>(!isEnable);
    }
    List<long> getSelectedHeroIds()
    {
        // Ids are returned in selection order, the order the request receives them.
        var heroIds = new List<long>();
        foreach(var hero in selectHeroCells)
        {
            heroIds.Add(hero.HeroId);
        }
        return heroIds;
    }
    #endregion

}
