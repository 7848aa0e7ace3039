/*
 * Ping-pongs an Image's alpha between its starting value and a target indefinitely. A managed
 * coroutine runs one leg, flips direction and starts a new copy of itself. kill stops the current
 * leg, resets the state and fires the callback once; it does not restore the original alpha.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ImgAlphaEffect
{
    private Image mTargetImg;
    private Action mCallBack;
    private long mCoroutineID;

    /// <summary>
    /// Progress of the current leg, zeroed at the end of each leg and in reset.
    /// </summary>
    private float mPassedTime;
    private float mTotalTime;

    private Color mOldColor;
    private Color mTargetColor;

    private bool mFadeOut = true;

    public void doEffect(Image targetImg, float alpha, float time, Action callBack = null)
    {
        mTargetImg = targetImg;
        mCallBack = callBack;

        mOldColor = mTargetImg.color;
        mTargetColor = new Color(mOldColor.r, mOldColor.g, mOldColor.b, alpha);
        mTotalTime = time;

        mCoroutineID = CoroutineManager.Singleton.startCoroutine(onCoroutine());
    }

    private IEnumerator onCoroutine()
    {
        while (mPassedTime < mTotalTime)
        {
            mPassedTime += Time.deltaTime;
            if (mFadeOut)
            {
                // Fraction through the leg: with time 0.5, after 0.25 s the alpha is halfway
                // between start and target. Color.Lerp clamps the overshoot on the last frame.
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
        // With a zero or negative time the loop never yields, so this waits one frame before the
        // next leg starts.
        if (mTotalTime <= 0)
        {
            yield return null;
        }
        // The new handle replaces the old one, so kill stops whichever leg is current.
        mCoroutineID = CoroutineManager.Singleton.startCoroutine(onCoroutine());
    }

    public void kill()
    {
        onEffectCmp();
    }

    private void onEffectCmp()
    {
        reset();
        if (mCallBack != null)
        {
            mCallBack();
            mCallBack = null;
        }
    }

    private void reset()
    {
        mPassedTime = 0;
        mTotalTime = 0;
        mTargetImg = null;
        mFadeOut = true;
        CoroutineManager.Singleton.stopCoroutine(mCoroutineID);
    }
}
