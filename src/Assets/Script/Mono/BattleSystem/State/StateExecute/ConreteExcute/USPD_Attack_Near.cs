/*
 * Builds the executing state for a basic attack from mAttackType. The new state receives the
 * target and the weight held in mStateC.
 */
using UnityEngine;
public class USPD_Attack_Near : UStatePreData
{
    public UAttackNorEnum mAttackType;
    public TargetPackage mTarget;
    public SkillData mSkillCon;

    public USPD_Attack_Near(EnumUnitState _state) : base(_state)
    {

    }


    public override UStateExeBase ExecuteCreate()
    {
        UStateExeBase temp = null;
        switch (mAttackType)
        {
            case UAttackNorEnum.Player_near_Shooter_SLG:
            UState_Shooter_Normal_slg slg_tank = new UState_Shooter_Normal_slg(mStateC);
            slg_tank.mTarget = mTarget;
            temp = slg_tank;
            break;
            case UAttackNorEnum.Player_near_Shooter:
            UState_Shooter_Normal common_tank = new UState_Shooter_Normal(mStateC);
            common_tank.mTarget = mTarget;
            temp = common_tank;
            break;
            // Magic attacks reuse the plain shooter state.
            case UAttackNorEnum.Player_near_Magic:
            UState_Shooter_Normal temp_tank = new UState_Shooter_Normal(mStateC);
            temp_tank.mTarget = mTarget;
            temp = temp_tank;
            break;
            // A type not listed yields null. The machine is then left with no executing state, and
            // its next Update falls back to ConvertStateidle.
            default:
            temp = null;
            break;
        }


        return temp;
    }

   
}
