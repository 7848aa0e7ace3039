/*
 * Describes a requested state change: the target state enum and its weight, looked up in
 * UnitStateTable when the request is built. Subclasses override ExecuteCreate to build the state;
 * the base version returns null.
 */
using UnityEngine;

public class UStatePreData
{
    public EnumUnitState mStateEnum;
    public UnitStateWeight mStateC;

    public UStatePreData(EnumUnitState _state)
    {
        mStateEnum = _state;
        mStateC = UnitStateTable.instance.GetStateSet(mStateEnum);
    }

    public virtual UStateExeBase ExecuteCreate()
    {
        return null;
    }
}
