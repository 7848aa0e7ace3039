/*
 * Common base for unit states. It holds the owning unit, that unit's state machine, an end flag
 * and an exit reason, plus empty lifecycle hooks (EnterState, Update, ExitState, Destory) for
 * subclasses to override.
 */
using UnityEngine;

public class UStateBase
{
    protected Unit mUnit;
    protected UnitStateMachine mMachine;
    protected bool mIsEnd;
    protected StateExitEnum mExit;

    public UStateBase()
    {
    }

    public bool isEnd
    {
        get { return mIsEnd; }
        set { mIsEnd = value; }
    }

    public StateExitEnum ExitEnum
    {
        get { return mExit; }
        set { mExit = value; }
    }

    /// <summary>
    /// mMachine is taken from the unit here, so SetUnit has to run before any hook that uses mUnit
    /// or mMachine.
    /// </summary>
    public virtual void SetUnit(Unit _unit)
    {
        mUnit = _unit;
        mMachine = mUnit.mMachine;
    }

    public virtual void Update()
    {
    }

    public virtual void EnterState()
    {
    }

    public virtual void ExitState()
    {
    }

    public virtual void Destory()
    {
    }
}
