/*
 * Runs a start-up step through a coroutine and then invokes the supplied callback once. Both
 * branches of the open_cg setting call it immediately, so no movie plays.
 */
using System;
using System.Collections;
using UnityEngine;

public class StartCGContrl : SingletonTemplate<StartCGContrl>
{
    Action mCallBack;

    public void BeginCG(Action callBack)
    {
        mCallBack = callBack;
        CoroutineManager.Singleton.startCoroutine(playeMovie());
    }

    IEnumerator playeMovie()
    {
        if (AppConfigList.Current.open_cg == 0)
        {
            callBack();
            yield return null;
        }
        else
        {
            callBack();
            yield return null;
        }
    }

    /// <summary>
    /// Clears mCallBack after invoking it, so further calls do nothing until BeginCG stores a new
    /// one.
    /// </summary>
    void callBack()
    {
        Debug.LogWarning("Play CG callBack");
        if (mCallBack != null)
        {
            mCallBack();
            mCallBack = null;
        }
    }
}
