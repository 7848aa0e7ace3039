/*
 * Base for skill states. It holds the SkillData being cast; when that skill's data.invincible is
 * above 0, d_unHurt is set on entry and cleared on exit.
 */
using UnityEngine;

public class UState_SkillBase : UStateExeBase
{
    /// <summary>
    /// Must be set before EnterState, since both this class and its subclasses read its data
    /// without a null check.
    /// </summary>
    public SkillData mSkillContainer;

    public UState_SkillBase(UnitStateWeight _ex)
        : base(_ex)
    {
    }

    public override void EnterState()
    {
        if (mSkillContainer.data.invincible > 0)
        {
            mUnit.mRoleData.d_unHurt = true;
        }
    }

    public override void ExitState()
    {
        if (mSkillContainer.data.invincible > 0)
        {
            mUnit.mRoleData.d_unHurt = false;
        }
    }
}
