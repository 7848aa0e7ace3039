/*
 * A continuous state that collects buff containers. AddBuff appends one, AcquireBuff copies all of
 * them into a caller's list, and both entering and leaving the state broadcast
 * Unit_Buff_UpdateEffect on the unit.
 */
using System.Collections.Generic;
using UnityEngine;

public class UStateContinueBuffBase : UStateContinue
{
    protected List<UBuffContainer> mBuffList;

    public UStateContinueBuffBase(string name)
        : base(name)
    {
        mBuffList = new List<UBuffContainer>();
    }

    public virtual void AddBuff(UBuffContainer _buff)
    {
        // Duplicates are not filtered; the same container can be listed twice.
        mBuffList.Add(_buff);
    }

    /// <summary>
    /// Appends to _list without clearing it first, so the caller controls what is already in it.
    /// </summary>
    public void AcquireBuff(List<UBuffContainer> _list)
    {
        for (int i = 0; i < mBuffList.Count; i++)
        {
            _list.Add(mBuffList[i]);
        }
    }

    public override void EnterState()
    {
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
    }

    public override void ExitState()
    {
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
    }

    public virtual void ForceOutState()
    {
    }
}
