/*
 * Fades an Image's alpha to 1, optionally holds, fades back to 0, then clears its state and fires
 * the callback once. The steps chain through DOTween OnComplete callbacks and a reusable
 * DoActionInterval timer. kill can end the sequence at any point, and IsActive makes repeated
 * kills no-ops.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class BlackScreenEffect
{
    public bool IsActive { get; private set; }

    private Image mTargetImg;
    private Action mCallBack;
    private float mPassedTime;
    private float mFadeInTime;
    private float mFadeOutTime;
    private float mHoldTime;

    private Tweener mTweener;
    private DoActionInterval mHoldInterval;

    /// <summary>
    /// Calling this again overwrites the stored callback, so an earlier effect's callback is
    /// dropped without firing.
    /// </summary>
    public void doEffect(Image targetImg, float fadeInTime, float fadeOutTime, float holdTime = 0, Action callBack = null)
    {
        mTargetImg = targetImg;
        mFadeInTime = fadeInTime;
        mFadeOutTime = fadeOutTime;
        mHoldTime = holdTime;
        mCallBack = callBack;

        IsActive = true;
        doFadeIn();
    }

    private void doFadeIn()
    {
        // Kills a still-running tween first so two fades don't both drive the same image's alpha.
        if (mTweener != null && mTweener.IsActive())
        {
            mTweener.Kill();
        }
        mTweener = mTargetImg.DOFade(1f, mFadeInTime);
        mTweener.OnComplete(onFadeIn);
    }

    private void onFadeIn()
    {
        // A hold of zero or less goes straight to fading out.
        if (mHoldTime > 0)
        {
            if (mHoldInterval == null)
            {
                // The interval object is created once and reused by later effects until kill
                // clears it.
                mHoldInterval = new DoActionInterval();
            }
            mHoldInterval.doAction(mHoldTime, onHoldCmp, null, false);
        }
        else
        {
            doFadeOut();
        }
    }

    private void onHoldCmp(object param)
    {
        if (mHoldInterval != null)
        {
            mHoldInterval.kill();
        }
        doFadeOut();
    }

    private void doFadeOut()
    {
        if (mTweener != null && mTweener.IsActive())
        {
            mTweener.Kill();
        }
        mTweener = mTargetImg.DOFade(0f, mFadeOutTime);
        mTweener.OnComplete(onFadeOut);
    }

    private void onFadeOut()
    {
        kill();
    }

    public void kill()
    {
        // IsActive guards the teardown, so the callback fires at most once per doEffect.
        if (IsActive)
        {
            IsActive = false;
            mTargetImg = null;

            if (mHoldInterval != null)
            {
                mHoldInterval.kill();
                mHoldInterval = null;
            }

            if (mTweener != null && mTweener.IsActive())
            {
                mTweener.Kill();
            }
            mTweener = null;

            if (mCallBack != null)
            {
                mCallBack();
                mCallBack = null;
            }
        }
    }
}
