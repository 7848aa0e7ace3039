/*
 * A timed no-control state. On entry it sets d_unHurt and plays idle; Update counts down battle
 * delta time and sets isEnd at zero; exit clears d_unHurt. USPD_NotOperate is the request that
 * builds it.
 */
using UnityEngine;

public class UState_NotOperate : UStateExeBase
{
    private float mLeftTime;

    public UState_NotOperate(UnitStateWeight _ex)
        : base(_ex)
    {
    }

    public override void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    public override bool CheckConvertContinue_FSM(UStateContinue _StateSustain)
    {
        return base.CheckConvertContinue_FSM(_StateSustain);
    }

    public override void EnterState()
    {
        mUnit.mRoleData.d_unHurt = true;
        mUnit.mAnimator.PlayAnimationFade(AnimStateEnum.idle);
        // For example, with a deltaTime of about 0.0167 (60 fps) the state ends after roughly 60
        // updates.
        mLeftTime = 1.0f;
    }

    public override void ExitState()
    {
        // Cleared on every exit, whatever else may have set the flag.
        mUnit.mRoleData.d_unHurt = false;
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    public override void Update()
    {
        base.Update();
        mLeftTime -= TimeInfoMgrBattle.deltaTime;
        if (mLeftTime <= 0.0f)
        {
            isEnd = true;
        }
    }
}

public class USPD_NotOperate : UStatePreData
{
    public USPD_NotOperate(EnumUnitState _state)
        : base(_state)
    {
    }

    public override UStateExeBase ExecuteCreate()
    {
        UState_NotOperate state = new UState_NotOperate(mStateC);
        return state;
    }
}
