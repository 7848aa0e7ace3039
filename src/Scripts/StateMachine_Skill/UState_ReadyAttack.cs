/*
 * A pre-attack pose: on entry the unit faces its target's root transform and plays idle.
 * USPD_ReadyAttack carries the target unit and passes it into the state it builds.
 */
using UnityEngine;

public class UState_ReadyAttack : UStateExeBase
{
    public Unit mTarget;
    private UnitRole mRole;

    public UState_ReadyAttack(UnitStateWeight _ex)
        : base(_ex)
    {
    }

    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        return base.CheckConvert_FSM(_predata);
    }

    public override void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        // The as-cast yields null when the unit is not a UnitRole, and EnterState uses mRole
        // without a check.
        mRole = mUnit as UnitRole;
    }

    public override void EnterState()
    {
        // mTarget is supplied by USPD_ReadyAttack.ExecuteCreate and must be non-null when the
        // state is entered.
        mRole.mUnitAction.SetTargetFace(mTarget.mRoot.transform);
        mRole.mAnimator.PlayAnimationFade(AnimStateEnum.idle);
    }

    public override void ExitState()
    {
    }

    public override void Destory()
    {
        base.Destory();
    }
}

public class USPD_ReadyAttack : UStatePreData
{
    public Unit mTarget;

    public USPD_ReadyAttack(EnumUnitState _state)
        : base(_state)
    {
    }

    public override UStateExeBase ExecuteCreate()
    {
        UState_ReadyAttack state = new UState_ReadyAttack(mStateC);
        state.mTarget = mTarget;
        return state;
    }
}
