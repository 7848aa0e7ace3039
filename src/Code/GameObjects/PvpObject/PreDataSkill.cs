using UnityEngine;
using System.Collections.Generic;

//预战斗技能数据包括AI 数据 流程不同 有专门的标记...
public class PreDataSkill
{
    /// <summary>
    /// 技能的基础数据
    /// </summary>
    public SkillBaseData mSkilldata;
    /// <summary>
    /// 技能升级数据
    /// </summary>
    public SkillUpgradeData mSkillupgrade;

    /// <summary>
    /// 技能的使用方式
    /// </summary>
    public EnumSkillUseType mUseType;

    public PreDataSkill()
    { }

    /// <summary>
    /// 策划需要用 code static 方法 把 服务器的技能数据 转化为战斗技能资源数据...
    /// 把dataLst  pb数据 转化为 pred的数据
    /// </summary>
    public static List<PreDataSkill> GetDataBySkillPOD(List<c_skillPod> skills)
    {
        List<PreDataSkill> skilllst = new List<PreDataSkill>();

        // A null input logs an error and yields an empty list, not null.
        if (skills == null)
        {
            Debug.LogError("技能数据为空 所以没有AI与战斗表现");
            return skilllst;
        }
        for (int i = 0; i < skills.Count; i++)
        {
            SkillBaseData skillbasedata = SkillBaseDataList.GetSkillBaseDataByID(skills[i].cId);
            SkillUpgradeData skillupdata = SkillUpgradeDataList.GetSkillUpgradeDataByID_Lv(skillbasedata.id, skills[i].lv);
            // A skill with no upgrade row for its level is skipped without a log, so the output
            // can be shorter than the input. Output order follows the input.
            if (skillupdata != null)
            {
                // Every converted skill is tagged NormalSkill.
                skilllst.Add(new PreDataSkill() { mSkilldata = skillbasedata, mSkillupgrade = skillupdata, mUseType = EnumSkillUseType.NormalSkill });
            }
        }

        return skilllst;
    }
}
