/*
 * Ping-pongs an Image's color between its starting color and desColor indefinitely. A managed
 * coroutine runs one leg, flips direction and starts a new copy of itself. kill stops it, restores
 * the starting color, clears state and fires the callback, and IsRunning makes repeat kills
 * no-ops.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ImgColorEffect
{
    private Image mTargetImg;
    private Action mCallBack;
    private long mCoroutineID;
    private float mPassedTime;
    private float mTotalTime;
    private Color mOldColor;
    private Color mTargetColor;

    public bool IsRunning;
    private bool mFadeOut = true;

    public void doEffect(Image targetImg, Color32 desColor, float time, Action callBack = null)
    {
        mTargetImg = targetImg;
        mCallBack = callBack;

        // Saved so kill can put the image back to exactly this color.
        mOldColor = mTargetImg.color;
        mTargetColor = desColor;
        mTotalTime = time;

        // doEffect does not stop a running cycle or zero mPassedTime, so kill should come before
        // reusing the object.
        mCoroutineID = CoroutineManager.Singleton.startCoroutine(onCoroutine());
        IsRunning = true;
    }

    private IEnumerator onCoroutine()
    {
        while (mPassedTime < mTotalTime)
        {
            mPassedTime += Time.deltaTime;
            if (mFadeOut)
            {
                // Fraction of the leg elapsed picks the blend; Color.Lerp clamps past 1 on the
                // final frame.
                mTargetImg.color = Color.Lerp(mOldColor, mTargetColor, mPassedTime / mTotalTime);
            }
            else
            {
                mTargetImg.color = Color.Lerp(mTargetColor, mOldColor, mPassedTime / mTotalTime);
            }
            yield return null;
        }
        mPassedTime = 0;
        mFadeOut = !mFadeOut;
        if (mTotalTime <= 0)
        {
            // Keeps a zero-length cycle from restarting within the same frame; it then flips once
            // per frame.
            yield return null;
        }
        mCoroutineID = CoroutineManager.Singleton.startCoroutine(onCoroutine());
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
            mPassedTime = 0;
            mTotalTime = 0;
            // Restores the color saved in doEffect, whatever leg was in progress.
            mTargetImg.color = mOldColor;
            mTargetImg = null;
            mFadeOut = true;
            CoroutineManager.Singleton.stopCoroutine(mCoroutineID);
            if (mCallBack != null)
            {
                mCallBack();
                mCallBack = null;
            }
        }
    }
}
