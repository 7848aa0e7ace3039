/*
 * Wraps one skill entry. DoStart binds the fields and builds an enabled BaseSkillItem on the
 * ui_skillImage child, and updateData fills it and the colored skill name. showStudyStatus checks
 * the current model against the hero chosen in StudySkillListCtr and labels the cell when the
 * skill is already learned or the hero's soldier arms are not in UseSoldierTypes. showSelect
 * blinks a child highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;
using Data.Beans;
using Message;
using DG.Tweening;

/// <summary>
/// 技能槽 表示正在装备的技能
/// 技能栏 表示某位英雄正在装备的技能
/// 技能库 显示玩家拥有的所有技能
/// 技能详情 技能库中打开 表示一个技能的描述 技能栏中显示技能详情  提供不同的回调方法
/// </summary>
public class SkillCell: ComponentEx
{
    public Transform ui_skillImage;
    public BaseSkillItem baseSkillItem;

    public Text ui_skillNameText;
    public Text ui_SkillStudyStatus;
    public SkillModel curSkillModel;
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        gameObject.SetActive(true);
        baseSkillItem = new BaseSkillItem();
        baseSkillItem.DoStart(ui_skillImage.gameObject);
        // Enabled here so that clicks reach the handleCall the owner sets.
        baseSkillItem.setEnable();
    }

    public void updateData(SkillModel skillModel)
    {
        gameObject.SetActive(true);
        this.curSkillModel = skillModel;
        baseSkillItem.updateData(skillModel);
        ui_skillNameText.text = ToolsEx.getSkillColorName(skillModel.skillConfig);
    }
    /// <summary>
    ///  判断当前技能是否可学习  红色显示不可学习字样，白色不显示任何字样
    /// </summary>
    public EnmuStudySkillStatus  showStudyStatus()
    {
        c_HeroData hero = SingletonEx<DataMgr>.instance.getHeroData(SingletonEx<StudySkillListCtr>.instance.Model.heroId);
        // With no hero or no model the skill counts as learnable; in the avalid cases the label is
        // left as it was.
        if (hero == null || curSkillModel == null)
            return EnmuStudySkillStatus.avalid;
        //已学习
        if (SingletonEx<DataMgr>.instance.isStudyCurSkill(hero.heroSD, curSkillModel.skillConfig.t_id))
        {
            ui_SkillStudyStatus.gameObject.SetActive(true);
            ui_SkillStudyStatus.text = BeanFactory.getLanguageContent(10184);
            return EnmuStudySkillStatus.isStudy;

        }
        //兵种不符
        t_soldierBean soldierC = BeanFactory.getSoldierBean(SingletonEx<DataMgr>.instance.getSoldierdata(hero.heroConfig.amrs).soldierCid);
        // Arms check: the hero config's amrs leads to soldier data, whose bean's arms must be in
        // the model's UseSoldierTypes.
        if(!curSkillModel.UseSoldierTypes.Contains(soldierC.arms))
        {
            ui_SkillStudyStatus.gameObject.SetActive(true);
            ui_SkillStudyStatus.text = BeanFactory.getLanguageContent(10304);
            return EnmuStudySkillStatus.isNotConfirm;
        }
        return EnmuStudySkillStatus.avalid;
       
    }

    public void destroy ()
	{
        baseSkillItem.destroy();
    }

    public void showSelect()
    {
        // Needs a child named "ImageSelect" that has a CanvasGroup.
        Transform selectImg = gameObject.transform.FindChild("ImageSelect");
        CanvasGroup grop = selectImg.GetComponent<CanvasGroup>();
        grop.alpha = 0;
        selectImg.gameObject.SetActive(true);
        // Four chained one-second fades go in, out, in and out, so the highlight blinks twice over
        // four seconds and is hidden at the end; alpha starts at 0 so the first fade can be seen.
        grop.DOFade(1, 1).OnComplete(delegate ()
        {
            grop.DOFade(0, 1).OnComplete(delegate ()
            {
                grop.DOFade(1, 1).OnComplete(delegate ()
                {
                    grop.DOFade(0, 1).OnComplete(() =>
                    {
                        selectImg.gameObject.SetActive(false);
                    });
                });
            });
        });
    }
}
