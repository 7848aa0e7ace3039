/*
 * Shows one skill's detail panel and the action buttons that fit the context it was opened from.
 * DoStart binds the UI and sets fixed titles. updateData then resets the study and decompose hero
 * ids, subscribes to skill events, stores the model and draws the top, middle and bottom sections.
 * Which sections and buttons appear depends on the model type (config, skillPool, userHeroSkill)
 * and on the handle type chosen by the show methods. Because updateData clears the hero ids,
 * setStudyHeroId or setDecomposeHeroId (or the show method that calls them) must run after it.
 * Button callbacks send ReqCtr requests or switch screens, and the event handlers redraw or close
 * the panel when the shown skill changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
using System.Collections.Generic;
using System;
using Data.Beans;

public class SkillDetailView : ComponentEx {
    /// <summary>
    /// Selects the button set drawn by disHandleButton; resetData returns it to normal.
    /// </summary>
    public SkillDetailHandle handleType;
    public SkillModel skillModel;
    /// <summary>
    /// Set through showHeroStudySkill and read by onHeroStudySkill; resetData sets both this and
    /// studySkillPos to -1.
    /// </summary>
    public long studyHeroId;
    public int studySkillPos;
    /// <summary>
    /// -1 means no hero: showDecomposeSkill turns a negative id into unableDecompose, and
    /// onDecomposeSkill opens the decompose screen only for an id above zero.
    /// </summary>
    public long decomposeHeroId = -1;

    #region 技能属性及组件
    public Transform ui_top;
    public Image ui_skillImage;
    public Image ui_skillQualityImage;
    public Transform ui_studyPercentGroup;
    public Image ui_studyPercentImage;
    public Image ui_studyPreviewPercentImage;
    public Text ui_studyPercentNum;
    public Text ui_studyPercentTitle;

    public Text ui_numText;
    //技能属性
    public Text ui_skillTypeTitle;
    public Text ui_skillTypeContent;
    //技能目标
    public Text ui_targetTypeTitle;
    public Text ui_targetTypeContent;
    //技能概率
    public Text ui_probabilityTitle;
    public Text ui_probabilityContent;
    //技能品质
    public Text ui_qualityTitle;
    public Text ui_qualityContent;
    //兵种
    public Text ui_studySoldierTitle;
    public UIScrollRectEx ui_studySoldierListView;
    public Transform ui_studySoldierView;
    public Transform ui_middle;
    //技能介绍
    public Text ui_skillDesTitle;
    public Text ui_skillDesContent;

    public Transform ui_down;
    public Transform ui_studyElementView;
    public Text ui_studyElementTitle;

    public Transform ui_normalElement;
    public Text ui_normalElementHeroText;
    public UIScrollRectEx ui_soldierTypeList;
    public Transform ui_soldierTypeListContent;
    public Text ui_normalElementPecentText;

    public Text ui_specialElementText;

    //武将
    public Transform ui_heroStudyView;
    public Text ui_heroStudyTitle;
    public UIScrollRectEx ui_heroStudyList;
    public Transform ui_heroStudyListContent;

    //技能经验条
    public Transform ui_heroSkillUpdateView;
    public Text ui_skillExpTitle;
    public Text ui_skillExpContent;
    public Text ui_hintText;
    public Button ui_leftButton;
    public Button ui_rightButton;
    public Text ui_TipText;
    #endregion

    #region 初始化
    public void DoStart(GameObject go)
    {
        // Fields are bound from the given object, which stays hidden until updateData activates
        // it.
        AutoSetGoProperty(this, go);
        gameObject.SetActive(false);
        ui_skillTypeTitle.text = BeanFactory.getLanguageContent(30066);
        ui_studySoldierTitle.text = BeanFactory.getLanguageContent(30067);
        ui_targetTypeTitle.text = BeanFactory.getLanguageContent(30069);
        ui_probabilityTitle.text = BeanFactory.getLanguageContent(30070);
        ui_qualityTitle.text = BeanFactory.getLanguageContent(30071);
        ui_skillDesTitle.text = BeanFactory.getLanguageContent(30072);
        ui_heroStudyTitle.text = BeanFactory.getLanguageContent(30073);
        ui_skillExpTitle.text = string.Empty;
        ui_studyElementTitle.text = BeanFactory.getLanguageContent(30075);
        ui_studyPercentTitle.text = BeanFactory.getLanguageContent(30077);
        ui_hintText.text = BeanFactory.getLanguageContent(30078);
        ui_TipText.text = BeanFactory.getLanguageContent(20310);
    }

    public void addListenes()
    {
        // Both resetData and updateData call this, so removing first keeps each handler registered
        // once; onSkillStudy and onSkillUpdate share one handler.
        removeListeners();
        GlobalED.addListener(EventId.onSkillDelete, onSkillDeleteEvent);
        GlobalED.addListener(EventId.onSkillUpdate, onSkillUpdate);
        GlobalED.addListener(EventId.onSkillStudy, onSkillUpdate);

    }

    public void removeListeners()
    {
        GlobalED.removeListener(EventId.onSkillDelete, onSkillDeleteEvent);
        GlobalED.removeListener(EventId.onSkillUpdate, onSkillUpdate);
        GlobalED.removeListener(EventId.onSkillStudy, onSkillUpdate);
    }

	public void updateData (SkillModel skillModel, SkillDetailHandle handleType) {
        // resetData clears the hero ids and handle type before the new handle type is stored, so
        // any ids set earlier are lost.
        resetData();
        addListenes();

        this.handleType = handleType;
        this.skillModel = skillModel;
        gameObject.SetActive(true);
        // With a null model the object is still shown, but its sections keep whatever they showed
        // before.
        if (this.skillModel != null)
        {
            disTop();
            disMiddle();
            disDown();
            disExtend();
        }
	}
    #endregion

    #region 顶部
    private void disTop()
    {
        disSkillImage();
        ui_skillTypeContent.text = skillModel.skillConfig.triggerTypeText;
        ui_targetTypeContent.text = skillModel.skillConfig.targetText;
        // The stored chance is divided by 100 before the percent sign, so 2550 shows as "25.5%".
        ui_probabilityContent.text = (skillModel.skillConfig.chance / 100f).ToString() + "%";
        ui_qualityContent.text = ToolsEx.getSkillQualityColorName(skillModel.skillConfig.quality);
        disStudySoldierList();
        
    }

    void disSkillImage()
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillImage, skillModel.skillPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillQualityImage, skillModel.skillQualityPic);
        // The research ring appears only while the rate is under 100. A rate of 30 gives a fill of
        // 1 - 0.3 = 0.7, and the preview fill is cleared.
        if (skillModel.skillInfo != null && skillModel.skillInfo.rate < 100)
        {
            ui_studyPercentGroup.gameObject.SetActive(true);
            var percentValue = skillModel.skillInfo.rate / 100f;
            ui_studyPercentNum.text = skillModel.skillInfo.rate.ToString() + "%";
            ui_studyPercentImage.fillAmount = 1f - percentValue;
            ui_studyPreviewPercentImage.fillAmount = 0;
            ui_studyPreviewPercentImage.transform.setLocalRotationZ(57.29578f * skillModel.skillInfo.rate);
        }
        else
        {
            ui_studyPercentGroup.gameObject.SetActive(false);
        }
        switch (skillModel.modelType)
        {
            case SkillModelType.config:
                ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString();
                break;
            case SkillModelType.skillPool:
                ui_studyPercentImage.gameObject.SetActive(true);
                ui_studyPercentNum.gameObject.SetActive(true);
                // Until research reaches 100 the remaining-slot count is unknown and shows as
                // "-/limit".
                if (skillModel.skillInfo.rate < 100)
                {
                    ui_numText.text = "<color=white>-</color>" + "/" + skillModel.skillResearch.learnLimit.ToString();
                }
                else {
                    // Remaining study slots are the learn limit minus the learners. A limit of 5
                    // with 5 learners shows a red "0/5"; with 2 learners it shows a white "3/5".
                    var num = skillModel.skillResearch.learnLimit - skillModel.skillInfo.learnHeroIdList.Count;
                    if (num == 0)
                    {
                        ui_numText.text = "<color=#FF0707>" + num + "</color>" + "/" + skillModel.skillResearch.learnLimit.ToString();
                    }
                    else { 
                        ui_numText.text = "<color=white>" + num + "</color>" + "/" + skillModel.skillResearch.learnLimit.ToString();
                    }
                }
                
                break;
            case SkillModelType.userHeroSkill:
                ui_studyPercentImage.gameObject.SetActive(false);
                ui_studyPercentNum.gameObject.SetActive(false);
                ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString();
                break;
        }
       

    }

    void setPreviewPercent(float percent)
    {
        ui_studyPreviewPercentImage.fillAmount = percent;
    }

    void disStudySoldierList()
    {
        // The child slots are fixed: the first UseSoldierTypes.Count children get soldier icons
        // and the rest are hidden, so any types beyond the child count are not shown.
        var count = ui_studySoldierView.childCount;
        for (var i = 0; i < count; i++)
        {
            var item = ui_studySoldierView.GetChild(i);
            if (i < skillModel.UseSoldierTypes.Count)
            {
                item.gameObject.SetActive(true);
                // A type without an icon config leaves the slot visible with its previous sprite.
                var img = item.gameObject.getOrAddComponent<Image>();
                var soldierConfig = BeanFactory.getIconNameBeanOfSoldierType(skillModel.UseSoldierTypes[i]);
                if (soldierConfig != null)
                {
                    SingletonTemplate<Res>.Singleton.SetImageSprite(img, soldierConfig.pic);
                }
                
            }
            else {
                item.gameObject.SetActive(false);
            }
        }
        reDisStudySoldierListView();
    }

    void reDisStudySoldierListView()
    {
        // Keeps the scroll offset across the rebuild and repositioning, turns off vertical
        // scrolling and sizes the viewport to its content so the whole row shows. The hero list
        // and soldier-type list use the same steps.
        var scrollView = ui_studySoldierListView;
        float sP = scrollView.GetOffset();
        scrollView.ReListChildern();
        scrollView.Reposition(false, true);
        scrollView.GotoOffset(sP);
        scrollView.gameObject.getComponent<ScrollRect>().vertical = false;
        scrollView.GetComponent<RectTransform>().sizeDelta = scrollView.ContentView.GetComponent<RectTransform>().sizeDelta;
    }
    #endregion

    #region 中间
    private void disMiddle()
    {
        ui_skillDesContent.text = skillModel.EffectText;
    }
    #endregion

    #region 底部
    void disDown()
    {
        // All three bottom panels start hidden and at most one is turned on. Config models show
        // none of them.
        ui_studyElementView.gameObject.SetActive(false);
        ui_heroStudyView.gameObject.SetActive(false);
        ui_heroSkillUpdateView.gameObject.SetActive(false);
        if (skillModel.modelType == SkillModelType.userHeroSkill)
        {
            ui_heroSkillUpdateView.gameObject.SetActive(true);
            var isOverMaxLevel = skillModel.isReachMaxLevel;
            ui_skillExpTitle.gameObject.SetActive(!isOverMaxLevel);
            ui_hintText.gameObject.SetActive(isOverMaxLevel);
            if (!isOverMaxLevel)
            {
                // The upgrade panel is shown only for a hero's skill that has not reached max
                // level.
                var stepValue = 200f;
                Debug.LogError("test"+stepValue);
                // Experience turns red when the user holds less than the upgrade cost: a cost of
                // 500 with 300 held shows "500/300" with 300 in red, otherwise yellow.
                var color = Color.white;
                //技能经验不足
                if (skillModel.skillConfig.upgrade > SingletonEx<DataMgr>.instance.user.skillExp)
                {
                    color = ColorEx.redNormal;
                    setButton(ui_rightButton, BeanFactory.getLanguageContent(10058), onUpdateSkill, stepValue, isGray: true);
                }
                else
                {
                    color = ColorEx.yellowNormal;
                    setButton(ui_rightButton, BeanFactory.getLanguageContent(10058), onUpdateSkill, stepValue);
                }
                ui_skillExpContent.text = skillModel.skillConfig.upgrade.ToString() + "/" + ToolsEx.getColorTextWithColor(SingletonEx<DataMgr>.instance.user.skillExp.ToString(), color);
            }
            else
            {
                ui_hintText.text = BeanFactory.getLanguageContent(30078);
                ui_leftButton.gameObject.SetActive(false);
                ui_rightButton.gameObject.SetActive(false);
            }
        }
        //技能池 研究完成
        else if (skillModel.modelType == SkillModelType.skillPool && skillModel.skillInfo.rate >= 100)
        {
            // A pool skill whose research is done lists its learners; with none, the title gets a
            // second text appended.
            ui_heroStudyView.gameObject.SetActive(true);
            if (skillModel.skillInfo.learnHeroIdList.Count > 0)
            {
                ui_heroStudyList.gameObject.SetActive(true);
                ui_heroStudyTitle.text = BeanFactory.getLanguageContent(30073);
                disHeroStudyList();
            }
            else
            {
                ui_heroStudyList.gameObject.SetActive(false);
                ui_heroStudyTitle.text = BeanFactory.getLanguageContent(30073) + "   " + BeanFactory.getLanguageContent(30079);
            }
        }
        else if (skillModel.modelType != SkillModelType.config)
        {
            // Only a pool skill still under research gets here, since hero skills and finished
            // pool skills are handled above.
            ui_studyElementView.gameObject.SetActive(true);
            disResearchSoliderTypeList();
            var specialPercent = skillModel.skillResearch.sourceProgress;
            // For a positive source bonus each listed hero is added as "name  +N%", so two heroes
            // with 10 give two entries each ending in "+10%".
            if (specialPercent <= 0)
            {
                ui_specialElementText.text = string.Empty;
            }
            else
            {
                var heroList = new List<t_herolistBean>();
                heroList = ToolsEx.getReseachHeroBySkillBaseId(skillModel.skillConfig.baseId);
                var tempStr = string.Empty;
                for (var i = 0; i < heroList.Count; i++)
                {
                    var bean = heroList[i];
                    tempStr += bean.name + "  +" + specialPercent.ToString() + "%     ";
                }
                ui_specialElementText.text = tempStr;
            }
        }
        // This runs last because it hides both buttons and redraws them for the handle type, which
        // replaces the upgrade button set above.
        disHandleButton(handleType);
    }

    void disHeroStudyList()
    {
        var count = ui_heroStudyListContent.childCount;        
        for (var i = 0; i < count; i++)
        {
            var item = ui_heroStudyListContent.GetChild(i);
            // Same slot reuse as the soldier icons: each learner id goes through DataMgr.getHero
            // and its name comes from the hero list config by cId.
            if (i < skillModel.skillInfo.learnHeroIdList.Count)
            {
                item.gameObject.SetActive(true);
                var name = item.GetComponent<Text>();
                var hero = SingletonEx<DataMgr>.instance.getHero(skillModel.skillInfo.learnHeroIdList[i]);
                name.text = BeanFactory.getHerolistBean(hero.cId).name;
                name.FixWithContentText();
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
        reDisHeroStudyListView();
    }

    public void reDisHeroStudyListView()
    {
        var scrollView = ui_heroStudyList;
        float sP = scrollView.GetOffset();
        scrollView.ReListChildern();
        scrollView.Reposition(false, true);
        scrollView.GotoOffset(sP);
        scrollView.gameObject.getComponent<ScrollRect>().vertical = false;
        scrollView.GetComponent<RectTransform>().sizeDelta = scrollView.ContentView.GetComponent<RectTransform>().sizeDelta;
    }

    void disResearchSoliderTypeList()
    {
        ui_normalElementHeroText.text = string.Format(BeanFactory.getLanguageContent(30080), ToolsEx.getSkillOrHeroQualityName(skillModel.skillResearch.qualityLimit));
        ui_normalElementHeroText.FixWithContentText();
        var count = ui_soldierTypeListContent.childCount;
        for (var i = 0; i < count; i++)
        {
            var item = ui_soldierTypeListContent.GetChild(i);
            var tempName = item.name;
            // Only the last character of the child name is used as the soldier type, so types
            // above 9 cannot match. A name ending in "3" is shown only if ResearchSoldierTypes
            // contains 3.
            tempName = tempName.Substring(tempName.Length - 1);
            int result = -1;
            // On a failed parse TryParse sets result to 0, so that child is tested as type 0.
            if (!int.TryParse(tempName, out result))
            {
                Debug.LogError("can not parse the childName");
            }
            if (skillModel.ResearchSoldierTypes.Contains(result))
            { 
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
        reDisSoldierTypeList();
        ui_normalElementPecentText.text = "+" + skillModel.skillResearch.progress.ToString() + "%";
        // Each element sits 5 units past the previous one, using half widths: text at x 0 with
        // width 200 and a list 100 wide puts the list at 0 + 100 + 50 + 5 = 155.
        ui_soldierTypeList.transform.setLocalX(ui_normalElementHeroText.transform.localPosition.x + ui_normalElementHeroText.GetComponent<RectTransform>().sizeDelta.x * 0.5f + ui_soldierTypeList.GetComponent<RectTransform>().sizeDelta.x * 0.5f + 5);
        ui_normalElementPecentText.transform.setLocalX(ui_soldierTypeList.transform.localPosition.x + ui_soldierTypeList.GetComponent<RectTransform>().sizeDelta.x * 0.5f + ui_normalElementPecentText.GetComponent<RectTransform>().sizeDelta.x * 0.5f + 5);

    }

    void reDisSoldierTypeList()
    {
        var scrollView = ui_soldierTypeList;
        float sP = scrollView.GetOffset();
        scrollView.ReListChildern();
        scrollView.Reposition(false, true);
        scrollView.GotoOffset(sP);
        scrollView.gameObject.getComponent<ScrollRect>().vertical = false;
        scrollView.GetComponent<RectTransform>().sizeDelta = scrollView.ContentView.GetComponent<RectTransform>().sizeDelta;
    }
    #endregion

    #region 技能属性
    void disExtend()
    { 
        
    }
    #endregion


    /// <summary>
    /// 显示技能详情信息
    /// </summary>
    /// <param name="skillBaseId">技能配置编号</param>
    public static void showWithConfig(int skillBaseId)
    {

    }

   public static void showWithUserHero(Hero hero,int skillPos)
    {
    }

    public static void showWithSkillInfo(SkillInfo skillInfo)
    {
    }

    /// <summary>
    /// Draws the buttons for the handle type, then wraps this object in a second-level popup titled
    /// with the skill name. The switch above changes nothing.
    /// </summary>
    void show(SkillDetailHandle handleType=SkillDetailHandle.normal)
    {
        this.handleType = handleType;
        switch (handleType)
        { 
            case SkillDetailHandle.normal:
                break;
            case SkillDetailHandle.decompose:
                break;
            case SkillDetailHandle.unableDecompose:
                break;
            case SkillDetailHandle.heroStudy:
                break;
        }
        disHandleButton(this.handleType);

        string titleStr = skillModel.skillConfig.name;

        var view = SingletonEx<CommonCtr>.instance.showSecondView(this.gameObject.transform, titleStr);
        view.setType(PopupType.Custom, null, null, null, null);
    }

    public void showNormalView()
    {
        show(SkillDetailHandle.normal);
    }

    public void showHeroStudySkill(long studyHeroId,int skillPos)
    {
        this.setStudyHeroId(studyHeroId, skillPos);
        show(SkillDetailHandle.heroStudy);
    }

    /// <summary>
    /// Called with no id, the default -1 yields unableDecompose, which shows a tip instead of a
    /// button.
    /// </summary>
    public void showDecomposeSkill(long decomposeHeroId=-1)
    {
        this.setDecomposeHeroId(decomposeHeroId);
        var type = SkillDetailHandle.decompose;
        if (decomposeHeroId < 0)
            type = SkillDetailHandle.unableDecompose;
        show(type);
    }

    public void setDecomposeHeroId(long decomposeHeroId)
    { 
        this.decomposeHeroId = decomposeHeroId;
    }

    public void setStudyHeroId(long studyHeroId,int skillPos)
    {
        this.studyHeroId = studyHeroId;
        this.studySkillPos = skillPos;
    }

    public void disHandleButton(SkillDetailHandle handleType)
    {
        // Buttons and tip are hidden first so only what the chosen case enables is visible. Paired
        // buttons sit at -200 and 200, and a single one at 0.
        ui_leftButton.gameObject.SetActive(false);
        ui_rightButton.gameObject.SetActive(false);
        ui_TipText.gameObject.SetActive(false);
        var xPos = 200f;
        switch (handleType)
        { 
            case SkillDetailHandle.normal:
                switch (skillModel.modelType)
                {
                    case SkillModelType.config:
                        ui_TipText.text = BeanFactory.getLanguageContent(20310);
                        ui_TipText.gameObject.SetActive(true);
                        break;
                    // While research is unfinished the panel offers delete and go-to-research;
                    // once finished, only a centered delete.
                    case SkillModelType.skillPool:
                        //跳转到研究界面
                        if (skillModel.skillInfo.rate < 100)
                        {
                            //removeSkill
                            setButton(ui_leftButton, BeanFactory.getLanguageContent(30082), onDeleteSkill, -xPos);
                            //gotoResearch
                            setButton(ui_rightButton, BeanFactory.getLanguageContent(30083), onGoToSkillResearchView, xPos);
                        }
                        else {
                            //removeSkill
                            setButton(ui_leftButton, BeanFactory.getLanguageContent(30082), onDeleteSkill, 0);
                        }
                        break;
                    case SkillModelType.userHeroSkill:
                        var skillExpIsEnough = skillModel.skillConfig.upgrade <= SingletonEx<DataMgr>.instance.user.skillExp;
                        // A birth skill can only be upgraded, not forgotten; other skills can be
                        // forgotten, with upgrade added below max level. A grayed upgrade button
                        // still calls onUpdateSkill, which repeats the experience check.
                        if (skillModel.isHeroBirthSkill)
                        {
                            if (!skillModel.isReachMaxLevel)
                            {
                                var isGrey = !skillExpIsEnough;
                                //updateSkill
                                setButton(ui_rightButton, BeanFactory.getLanguageContent(10058), onUpdateSkill, 0,isGray: isGrey);
                            }
                        }
                        else
                        {
                            //已经升级到最大等级 只有遗忘没有升级
                            if (skillModel.isReachMaxLevel)
                            {
                                setButton(ui_leftButton, BeanFactory.getLanguageContent(30076), onForgetSkill, 0);
                            }
                            else
                            {
                                var isGrey = !skillExpIsEnough;
                                setButton(ui_leftButton, BeanFactory.getLanguageContent(30076), onForgetSkill, -xPos);
                                setButton(ui_rightButton, BeanFactory.getLanguageContent(10058), onUpdateSkill, xPos,isGray: isGrey);
                            }
                            
                        }
                        ui_skillExpTitle.transform.setLocalX(ui_rightButton.transform.position.x);
                        break;
                }
                break;
            case SkillDetailHandle.decompose:
                // An already decomposed skill still gets the button, grayed but enabled, so a
                // click reaches onDecomposeSkill and shows the notice.
                if (skillModel.isDecomposed())
                {
                    Debug.LogError("当前技能已经拆解过");
                }
                setButton(ui_leftButton, BeanFactory.getLanguageContent(30081), onDecomposeSkill, 0, skillModel.isDecomposed());
                ui_leftButton.enabled = true;
                break;
            case SkillDetailHandle.unableDecompose:
                ui_TipText.text = BeanFactory.getLanguageContent(19801093);
                ui_TipText.gameObject.SetActive(true);
                break;
            case SkillDetailHandle.heroStudy:
                // The learn button appears only while learners are fewer than the learn limit.
                if (skillModel.skillResearch.learnLimit > skillModel.skillInfo.learnHeroIdList.Count)
                {
                    setButton(ui_leftButton, BeanFactory.getLanguageContent(10183), onHeroStudySkill, 0);
                }
                break;
        }
    }

    void setButton(Button btn, string title, UnityAction action = null, float xPos = 0.01f, bool isGray = false)
    {
        // Graying applies to every Image under the button.
        btn.gameObject.setToGrayIncludeChilds<Image>(isGray);
        btn.gameObject.SetActive(true);
        // Clearing old listeners is needed because the same two buttons are reused for different
        // actions across redraws.
        btn.onClick.RemoveAllListeners();
        if (action != null)
        {
            btn.onClick.AddListener(action);
        }
        var textTF = btn.transform.FindChild("Text");
        if (textTF != null)
        {
            var temp = textTF.GetComponent<Text>();
            if (temp != null)
            {
                temp.text = title;
            }
        }
        // 0.01 acts as "keep the current position"; any other value moves the button.
        if (xPos != 0.01f)
        {
            btn.transform.setLocalX(xPos);
        }
    }

    public void onSkillDeleteEvent(BaseEvent evt)
    {
        // Events are ignored while hidden. A match on skill base id closes all popups, since the
        // shown skill was removed.
        if (this.gameObject.activeSelf)
        {
            SkillInfo info = evt.Data as SkillInfo;
            if (info.cId == skillModel.skillConfig.baseId)
            {
                SingletonEx<CommonCtr>.instance.hideAllPopUpView();
            }
        }
    }

    public void onSkillForgetEvent(BaseEvent evt)
    {
        if (this.gameObject.activeSelf)
        {
            SkillInfo info = evt.Data as SkillInfo;
            if (info.cId == skillModel.skillConfig.baseId)
            {
                SingletonEx<CommonCtr>.instance.hidePopUpView();
            }
        }
    }

    public void onSkillUpdate(BaseEvent evt)
    {
        if (this.gameObject.activeSelf)
        {
            // Skill data is matched by base id. Any other data is handled as a hero change: the
            // model is refreshed when one of the squad heroes has the model hero's uId, and
            // redrawn only if its config still exists.
            if (evt.Data is SkillInfo)
            {
                SkillInfo info = evt.Data as SkillInfo;
                if (skillModel.skillConfig != null&&info.cId == skillModel.skillConfig.baseId)
                {
                    skillModel.updateData();
                    updateData(skillModel, handleType);
                }
            }
            else {
               var heroList= SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
               for (var i = 0; i < heroList.Count; i++)
               {
                   if (heroList[i].heroSD.uId == skillModel.hero.uId)
                   {
                       skillModel.updateData();
                       if (skillModel.skillConfig != null)
                       {
                           updateData(skillModel, handleType);

                       }
                   }
               }
            }

        }
    }

    //删除当前的技能
    public void onDeleteSkill()
    {
        Debug.LogError("onDeleteSkill");
        // A pool skill cannot be deleted while any hero has learned it; otherwise a confirm popup
        // leads to onOkDeleteSkill.
        if (skillModel.skillInfo.learnHeroIdList.Count > 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(1037), 2f, true);
        }
        else {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>("确认", "是否删除技能", PopupType.DoubleBtn, null, onOkDeleteSkill, null, null, null);
        }
    }

    public void onOkDeleteSkill()
    {
        // The delete request goes out by base id and the popup closes at once, without waiting for
        // a reply.
        SingletonEx<ReqCtr>.instance.reqDeleteSkill(skillModel.skillConfig.baseId);
        SingletonEx<CommonCtr>.instance.hidePopUpView();
    }

    public void onDecomposeSkill()
    {
        // Checks run in order: already decomposed, hero with a second or wake skill, protected
        // hero, hero in a troop. Only when none applies and the id is positive are the hero
        // screens popped and the decompose screen opened. A positive id whose hero is not found
        // also goes through.
        if (!skillModel.isDecomposed())
        {
            var hero = SingletonEx<DataMgr>.instance.getHero(decomposeHeroId);
            if (hero != null && (hero.secondSkillCId > 0 || hero.wakeSkillCId > 0)) {
                SingletonEx<CommonCtr>.instance.view.AddNotify(10188, 2f, true);
                Debug.LogError(BeanFactory.getLanguageContent(10188));
            }
            else if (hero != null && hero.@protected)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(30092, 2f, true);
                Debug.LogError(BeanFactory.getLanguageContent(30092));
            }
            else if (hero != null && hero.troopId > 0)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(30093, 2f, true);
                Debug.LogError(BeanFactory.getLanguageContent(30093));
            }
            else if (decomposeHeroId > 0)
            {
                Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_HeroInfo);
                Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_HeroCardInterface);
                SingletonEx<CommonCtr>.instance.hideAllPopUpView();
                SingletonEx<DecomposeSkillCtr>.instance.show(decomposeHeroId);       
            }
        }
        else {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(1036), 2f, true);
        }
    }

    //跳转到研究技能界面
    public void onGoToSkillResearchView()
    {
        // The research screen is opened with the pool entry shown here.
        SingletonEx<YanJiuSkillCtr>.instance.show(skillModel.skillInfo);
    }
    //遗忘技能
    public void onForgetSkill()
    {
        // Forgetting is offered only when the hero info model is normal; confirming leads to
        // onOkForgetSkill.
        if (SingletonEx<HeroInfoCtr>.instance.Model.isNormal)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), BeanFactory.getLanguageContent(10374), PopupType.DoubleBtn, null, onOkForgetSkill, null, null, null);
        }
    }

    public void onOkForgetSkill()
    {
        // Popups close first, then the remove request is sent with the hero uId and skill slot.
        SingletonEx<CommonCtr>.instance.hideAllPopUpView();
        SingletonEx<ReqCtr>.instance.reqHandleHeroSkill(skillModel.hero.uId, skillModel.skillPos, DataHandleType.remove);
    }

    public void onUpdateSkill()
    {
        // Repeats the cost check because a grayed upgrade button is still clickable; the modify
        // request also requires the hero info model to be normal.
        if (skillModel.skillConfig.upgrade > SingletonEx<DataMgr>.instance.user.skillExp)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801090), 2f, true);
        }
        else if (SingletonEx<HeroInfoCtr>.instance.Model.isNormal)
        {
            SingletonEx<ReqCtr>.instance.reqHandleHeroSkill(skillModel.hero.uId, skillModel.skillPos, DataHandleType.modify);
        }
    }

    public void onClickHero()
    { 
        
    }

    //武将学习技能
    public void onHeroStudySkill()
    {
        // The popup and scene are closed before the check, so a refused study still leaves this
        // screen.
        SingletonEx<CommonCtr>.instance.hidePopUpView();
        Singleton<SceneManagerEx>.instance.PopScene();
        var hero = SingletonEx<DataMgr>.instance.getHero(studyHeroId);
        // Hero skill ids hold the base id times 100 plus a remainder, so integer division compares
        // base ids: 12305 / 100 = 123 matches base 123. A hero that already has any level of this
        // skill gets a notice and no request.
        if (hero.fristSkillCId / 100 == skillModel.skillConfig.baseId ||
        hero.secondSkillCId / 100 == skillModel.skillConfig.baseId ||
        hero.wakeSkillCId / 100 == skillModel.skillConfig.baseId)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10234), 2f, true);
            return;
        }
        SingletonEx<ReqCtr>.instance.reqStudyHeroSkill(studyHeroId, studySkillPos, skillModel.skillConfig.baseId);
    }

    public void resetData()
    {
        // Listeners are registered here too, so a reset alone already subscribes the panel to
        // skill events.
        addListenes();
        this.decomposeHeroId = -1;
        this.studyHeroId = -1;
        this.studySkillPos = -1;
        this.handleType = SkillDetailHandle.normal;
    }
}
