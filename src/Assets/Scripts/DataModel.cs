/*
 * Base for models whose start-up can be swapped at run time: init hands its arguments to
 * HandleStart, which looks up a type named after the runtime class's full name plus "_L" in
 * LSHelp.env. If that type exists, it is instantiated into lsInstance and told its load completed.
 * Otherwise origin_Start runs with the arguments.
 */
using UnityEngine;
using Message;
using Data.Beans;
using StringEx;
using Data;
using CLRSharp;

public class DataModel
{
    public CLRSharp_Instance lsInstance;
    public DataModel()
    {
    }
    public virtual void init(params object[] param)
    {
        HandleStart(param);
    }

    protected virtual void HandleStart(params object[] parma)
    {
        var wantType = LSHelp.env.GetType(this.GetType().FullName + "_L");
        if(wantType != null)
        {
            LS_Start(wantType);
        }
        else
        {
            origin_Start(parma);
        }

    }


    protected virtual void LS_Start(ICLRType wantType)
    {
        lsInstance = LSHelp.Instantiate(wantType);
        LSHelp.CallOnLoadCompleted(wantType, lsInstance, MethodParamList.constEmpty());
    }   

    public virtual void origin_Start(params object[] param)
    {

    }
}
