/*
 * Counts a number down in a Text each frame and, on reaching zero, hides the text, stops its
 * managed coroutine and fires the callback. kill does the same early, and IsRunning turns repeat
 * calls into no-ops.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CountDownTxtCoroutine
{
    public bool IsRunning { get; private set; }

    private Text mCoolDownTxt;
    private Action mCallBack;
    /// <summary>
    /// -1 marks no countdown; kill puts it back.
    /// </summary>
    private float mCoolDownTime = -1;
    private long mCoroutineID;

    public void doEffect(float coolDownTime, Text coolDownTxt, Action callBack = null)
    {
        mCoolDownTime = coolDownTime;
        mCoolDownTxt = coolDownTxt;
        mCoolDownTxt.enabled = true;
        mCallBack = callBack;

        IsRunning = true;
        mCoroutineID = CoroutineManager.Singleton.startCoroutine(onCoroutine());
    }

    private IEnumerator onCoroutine()
    {
        while (mCoolDownTime > 0)
        {
            mCoolDownTime -= Time.deltaTime;
            // Shows whole seconds rounded up: 2.4 s left shows 3. On the final frame the time can
            // dip just below zero, e.g. -0.01 truncates to 0 and still shows 1.
            mCoolDownTxt.text = ((int)mCoolDownTime + 1).ToString();
            yield return null;
        }
        onEffectCmp();
    }

    private void onEffectCmp()
    {
        kill();
    }

    public void kill()
    {
        if (IsRunning)
        {
            IsRunning = false;
            mCoolDownTxt.enabled = false;
            mCoolDownTime = -1;
            CoroutineManager.Singleton.stopCoroutine(mCoroutineID);
            if (mCallBack != null)
            {
                mCallBack();
                mCallBack = null;
            }
        }
    }
}
