/*
 * Wraps one skill for display, built from a config id, a pool entry or a hero's skill slot. All
 * three resolve to a skill config through setConfig, which also fills the research config and icon
 * names. updateData re-reads the pool entry or hero from DataMgr after their data changes and
 * recomputes the config the same way.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;

/// <summary>
/// 技能显示用数据: 配置技能(技能图鉴/拆解), 技能池技能(SkillInfo), 武将身上的技能(Hero + 技能位 1 首技能 2 第二技能 3 觉醒技能)
/// 技能编号 cId = baseId * 100 + level; 技能池 SkillInfo.cId 为 baseId; 研究配置 t_skillResearch 以 baseId 为编号
/// </summary>
public class SkillModel
{
    public SkillModelType modelType;
    public t_skillBean skillConfig;
    public t_skillResearchBean skillResearch;
    public SkillInfo skillInfo;
    public Hero hero;
    public int skillPos = -1;
    public string skillPic = string.Empty;
    public string skillQualityPic = string.Empty;

    //配置技能, level <= 0 为 1 级
    public SkillModel(int skillBaseId, int level = -1)
    {
        modelType = SkillModelType.config;
        // A level of 0 or below means level 1: base id 1203 at level 5 gives config 120305, and at
        // level 0 gives 120301.
        setConfig(BeanFactory.getSkillBean(skillBaseId * 100 + (level > 0 ? level : 1)));
    }

    //技能池中的技能
    public SkillModel(SkillInfo skillInfo)
    {
        modelType = SkillModelType.skillPool;
        this.skillInfo = skillInfo;
        // Pool entries carry the base id, so the lookup is by base id rather than by full id.
        setConfig(skillInfo == null ? null : BeanFactory.getSkillBeanByBaseId(skillInfo.cId));
    }

    //武将身上的技能
    public SkillModel(Hero hero, int skillPos)
    {
        modelType = SkillModelType.userHeroSkill;
        this.hero = hero;
        this.skillPos = skillPos;
        setConfig(getHeroSkillConfig());
    }

    //首技能为武将自带技能, 不可遗忘
    public bool isHeroBirthSkill
    {
        get { return skillPos == 1; }
    }

    public bool isReachMaxLevel
    {
        // False when no config is loaded.
        get { return skillConfig != null && skillConfig.level >= skillConfig.maxLevel; }
    }

    //可学习该技能的兵种
    public List<int> UseSoldierTypes
    {
        get { return toIntList(skillResearch == null ? null : skillResearch.learnArmsLimit); }
    }

    //研究该技能时加成的兵种
    public List<int> ResearchSoldierTypes
    {
        get { return toIntList(skillResearch == null ? null : skillResearch.armsLimit); }
    }

    //技能描述, desc 中的 {0} {1} .. 由 variable 依次填入
    public string EffectText
    {
        get
        {
            if (skillConfig == null || string.IsNullOrEmpty(skillConfig.desc))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(skillConfig.variable))
            {
                return skillConfig.desc;
            }
            try
            {
                // variable is split on '+'. Desc "{0}% for {1}s" with variable "30+5" gives "30%
                // for 5s". More placeholders than values raises FormatException, which falls back
                // to the raw desc.
                return string.Format(skillConfig.desc, skillConfig.variable.Split('+'));
            }
            catch (FormatException)
            {
                return skillConfig.desc;
            }
        }
    }

    //已拆解: 技能池中已有该技能
    public bool isDecomposed()
    {
        // Compares by base id, so the skill at any level in the pool counts.
        return skillConfig != null && SingletonEx<DataMgr>.instance.getSkillInfoByBaseId(skillConfig.baseId) != null;
    }

    //技能池或武将数据变化后重新读取
    public void updateData()
    {
        switch (modelType)
        {
            case SkillModelType.skillPool:
                if (skillInfo != null)
                {
                    SkillInfo info = SingletonEx<DataMgr>.instance.getSkillInfoByBaseId(skillInfo.cId);
                    if (info != null)
                    {
                        // If the pool no longer has the entry, the old one is kept and its config
                        // is still re-read.
                        skillInfo = info;
                    }
                    setConfig(BeanFactory.getSkillBeanByBaseId(skillInfo.cId));
                }
                break;
            case SkillModelType.userHeroSkill:
                if (hero != null)
                {
                    Hero newHero = SingletonEx<DataMgr>.instance.getHero(hero.uId);
                    if (newHero != null)
                    {
                        // Refreshed by uId. An unknown hero keeps the old object, and the slot's
                        // config is re-read in either case.
                        hero = newHero;
                    }
                }
                setConfig(getHeroSkillConfig());
                break;
        }
    }

    private t_skillBean getHeroSkillConfig()
    {
        if (hero == null)
        {
            return null;
        }
        // Slots other than 1 to 3, or a slot whose skill id is not positive, give no config.
        int cId = skillPos == 1 ? hero.fristSkillCId : skillPos == 2 ? hero.secondSkillCId : skillPos == 3 ? hero.wakeSkillCId : 0;
        return cId > 0 ? BeanFactory.getSkillBean(cId) : null;
    }

    private void setConfig(t_skillBean config)
    {
        skillConfig = config;
        // A missing config blanks the research data and both icon names, so no stale values
        // remain.
        if (config == null)
        {
            skillResearch = null;
            skillPic = string.Empty;
            skillQualityPic = string.Empty;
            return;
        }
        skillResearch = BeanFactory.getSkillResearchBean(config.baseId);
        skillPic = config.icon;
        skillQualityPic = ToolsEx.getSkillCategoryImageName(config.quality);
    }

    private static List<int> toIntList(string s)
    {
        // Null or empty text gives an empty list.
        return string.IsNullOrEmpty(s) ? new List<int>() : new List<int>(s.splitToIntArray());
    }
}
