/*
 * Wraps each skill from DataMgr's pool in a SkillModel and filters by trigger type.
 * getSkillsByType rebuilds the whole list on every call, so results follow the current pool.
 */
using System.Collections.Generic;
using Message;

/// <summary>
/// 技能池中的技能按类型(t_skill.triggerType)分组, 供技能类型列表显示数量
/// </summary>
public class SkillModelGroup
{
    public List<SkillModel> skills = new List<SkillModel>();

    //从技能池读取全部技能
    public void init()
    {
        skills.Clear();
        foreach (SkillInfo info in SingletonEx<DataMgr>.instance.getSkillsByType())
        {
            skills.Add(new SkillModel(info));
        }
    }

    public List<SkillModel> getSkillsByType(int type)
    {
        init();
        // Models without a skill config are left out.
        return skills.FindAll(s => s.skillConfig != null && s.skillConfig.triggerType == type);
    }
}
