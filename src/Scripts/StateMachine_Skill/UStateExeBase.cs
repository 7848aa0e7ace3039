/*
 * Base for executable states that the machine converts between. It holds the UnitStateWeight that
 * identifies the state and default conversion checks that allow everything. SetUnit registers the
 * end and collider handlers with the unit's animator and Destory removes them, so subclasses only
 * override the two protected handlers.
 */
using UnityEngine;

public class UStateExeBase : UStateBase
{
    protected UnitStateWeight mUSWeight;

    public UStateExeBase(UnitStateWeight _weight)
    {
        mUSWeight = _weight;
    }

    public UnitStateWeight StateWeight
    {
        get { return mUSWeight; }
    }

    public virtual bool CheckConvert_FSM(UStatePreData _predata)
    {
        return true;
    }

    public virtual bool CheckConvertContinue_FSM(UStateContinue _StateSustain)
    {
        return true;
    }

    public virtual void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    public virtual void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    /// <summary>
    /// Names the state by its weight's mStateEnum.
    /// </summary>
    public virtual string ToString()
    {
        return mUSWeight.mStateEnum.ToString();
    }

    //- ## Unit Anim Method:
    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        // The virtual methods are added as delegates, so the animator calls the subclass
        // overrides.
        mUnit.mAnimator.AddAnimationEvent(UnitAnimationEnd);
        mUnit.mAnimator.AddAnimationEvent(UnitAnimationColliderCallBack);
    }

    protected virtual void UnitAnimationEnd(string _str, string _str1)
    {
    }

    protected virtual void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
    }

    public override void Destory()
    {
        base.Destory();
        // Removes the same two handlers that SetUnit added.
        mUnit.mAnimator.deleteAnimationEvent(UnitAnimationEnd);
        mUnit.mAnimator.deleteAnimationEvent(UnitAnimationColliderCallBack);
    }
}
