/*
 * Builds the executing state for a skill cast. The skill's funtype picks the class, and the new
 * state receives the skill data, the release target and the weight in mStateC.
 */
using UnityEngine;

public class USPD_Skill : UStatePreData
{
    public SkillData mSkillContainer;

    public GameObject mReleseTaget;

    public USPD_Skill(EnumUnitState _state) : base(_state)
    {

    }

    public override UStateExeBase ExecuteCreate()
    {
        UStateExeBase temp;
        int funtype = mSkillContainer.data.funtype;

        // funtype 0 is a plain attack, 7 a blast and 8 a sector; for example, funtype 8 yields
        // UState_Skill_Sector.
        switch (funtype)
        {
            case 0:
                {
                    UState_Skill_Normal temp_skill = new UState_Skill_Normal(mStateC);  // 纯攻击
                    temp_skill.mSkillContainer = mSkillContainer;
                    temp_skill.mReleseTaget = mReleseTaget;
                    temp = temp_skill;
                    break;
                }
            case 7:
                {
                    UState_Skill_Destruct temp_skill = new UState_Skill_Destruct(mStateC);  // 爆破型技能
                    temp_skill.mSkillContainer = mSkillContainer;
                    temp_skill.mReleseTaget = mReleseTaget;
                    temp = temp_skill;
                    break;
                }
            case 8:
                {
                    UState_Skill_Sector temp_skill = new UState_Skill_Sector(mStateC);  // 扇形技能
                    temp_skill.mSkillContainer = mSkillContainer;
                    temp_skill.mReleseTaget = mReleseTaget;
                    temp = temp_skill; 
                    break;
                }          
            default:
                // Any other funtype logs an error but still falls back to the plain attack state,
                // so this method does not return null.
                Debug.LogError(" undeal funtype in skillbase");
                UState_Skill_Normal temp_skill2 = new UState_Skill_Normal(mStateC);  // 纯攻击
                temp_skill2.mSkillContainer = mSkillContainer;
                temp_skill2.mReleseTaget = mReleseTaget;
                temp = temp_skill2;
                break;
        }

        return temp;
    }
}
