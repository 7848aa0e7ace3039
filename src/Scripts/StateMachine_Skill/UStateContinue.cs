/*
 * Base for named continuous states. The name is fixed at construction and returned by ToString;
 * Combine and the Get hooks do nothing, and CheckConvert allows every conversion.
 */
using UnityEngine;

public class UStateContinue : UStateBase
{
    protected string mName;

    public UStateContinue(string _name)
    {
        mName = _name;
    }

    public string name
    {
        get { return mName; }
    }

    public virtual void Combine(UStateContinue _predata)
    {
    }

    public virtual bool CheckConvert(UStatePreData _predata)
    {
        return true;
    }

    public virtual void GetContinueExeState(UStateContinue _predata)
    {
    }

    public virtual void GetExeState(UStateExeBase _predata)
    {
    }

    public virtual string ToString()
    {
        return mName;
    }
}
