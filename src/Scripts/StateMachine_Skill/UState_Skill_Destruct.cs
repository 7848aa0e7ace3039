/*
 * A self-destruct skill state. Entry applies the base invincibility rule, logs an error, and after
 * 0.1 seconds of battle time converts the role's machine to a Dead state. Animation end only sets
 * isEnd, and the collider callback ignores every tag.
 */
using UnityEngine;

public class UState_Skill_Destruct : UState_SkillBase
{
    public UnityEngine.GameObject mReleseTaget;
    private UnitRole mRole;

    public UState_Skill_Destruct(UnitStateWeight _ex)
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

    public override bool CheckConvertContinue_FSM(UStateContinue _StateSustain)
    {
        return base.CheckConvertContinue_FSM(_StateSustain);
    }

    public override void EnterState()
    {
        base.EnterState();
        mRole = mUnit as UnitRole;

        Debug.LogError(" wait to dead... mRole.mName:" + mRole.mName + mRole.mName);

        // The delayed callback uses the mRole captured at entry to reach its machine.
        TimeInfoMgrBattle.instance.ExeDelayFun(0.1f, () =>
        {
            // new RaycastHit() is the default struct, so the death carries no hit point and no
            // collider.
            USPD_Dead _dead = new USPD_Dead(EnumUnitState.Dead) { mHit = new RaycastHit() };
            mRole.mMachine.ConvertState(_dead);
            Debug.LogError(" ...... destruct");
        });
    }

    public override void ExitState()
    {
        base.ExitState();
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    //- ## Unit Animation Event [UnitAnimationEnd ]
    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        // Only marks the state ended; the Dead conversion comes from the delayed call, not from
        // here.
        isEnd = true;
    }

    //- ## Unit Animation Event [ UnitAnimationColliderCallBack ]
    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
    }

    /// <summary>
    /// Pass-through overrides; the animator handlers are still added and removed by UStateExeBase.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
    }

    public override void Update()
    {
        base.Update();
    }
}
