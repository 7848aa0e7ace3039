/*
 * Steps a ScrollRect by one viewport's width or height per call and animates the move with a
 * DOTween tweener. Awake caches the ScrollRect, this object's RectTransform as the viewport and
 * the scroll content. Each of the four handlers works out a normalized step from the
 * content-to-viewport ratio and clamps the target to 0..1. It then stops any running tween before
 * starting a new one that eases over DurationTime, so mTweener only ever holds one tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(ScrollRect))]
public class ZUIScrollButton : MonoBehaviour
{
    private ScrollRect mScroll;

    private RectTransform mOwnerTrans;

    private RectTransform mContentTrans;

    private Tweener mTweener;

    public float DurationTime = 0.3f;

    public Ease EaseType = Ease.OutQuad;

    void Awake()
    {
        mScroll = GetComponent<ScrollRect>();
        mOwnerTrans = GetComponent<RectTransform>();
        mContentTrans = mScroll.content;           
    }

    public void onBtnLeft()
    {
        if (mContentTrans == null)
        {
            return;
        }
        float fScale;
        float fOffset;
        float horiPosition;
        // Content 400 wide in a 100 wide view gives fScale 4; at 1 or below the content fits and
        // there is nothing to scroll.
        fScale = mContentTrans.rect.width / mOwnerTrans.rect.width;
        if (fScale <= 1f)
        {
            return;
        }
        // The normalized range covers content minus view, so one view width is 1/(fScale-1): with
        // fScale 4 the step is 1/3 and three presses go from 0 to 1.
        fOffset = 1f / (fScale - 1f);
        horiPosition = mScroll.horizontalNormalizedPosition - fOffset;
        if (horiPosition < 0)
        {
            horiPosition = 0;
        }
        kill();
        mTweener = mScroll.doMoveX(horiPosition, DurationTime).SetEase(EaseType);
    }

    public void onBtnRight()
    {
        if (mContentTrans == null)
        {
            return;
        }
        float fScale;
        float horiPosition;
        float fOffset;
        fScale = mContentTrans.rect.width / mOwnerTrans.rect.width;
        if (fScale <= 1f)
        {
            return;
        }
        fOffset = 1f / (fScale - 1f);
        horiPosition = mScroll.horizontalNormalizedPosition + fOffset;
        if (horiPosition > 1f)
        {
            horiPosition = 1f;
        }
        kill();
        mTweener = mScroll.doMoveX(horiPosition, DurationTime).SetEase(EaseType);
    }

    public void onBtnUp()
    {
        if (mContentTrans == null)
        {
            return;
        }
        float fScale;
        float fOffset;
        float verPosition;
        fScale = mContentTrans.rect.height / mOwnerTrans.rect.height;
        if (fScale <= 1f)
        {
            return;
        }
        fOffset = 1f / (fScale - 1f);
        // A vertical normalized position of 1 is the top, so moving up adds.
        verPosition = mScroll.verticalNormalizedPosition + fOffset;
        if (verPosition > 1f)
        {
            verPosition = 1f;
        }
        kill();
        mTweener = mScroll.doMoveY(verPosition, DurationTime).SetEase(EaseType);
    }

    public void onBtnDown()
    {
        if (mContentTrans == null)
        {
            return;
        }
        float fScale;
        float verPosition;
        float fOffset;
        fScale = mContentTrans.rect.height / mOwnerTrans.rect.height;
        if (fScale <= 1f)
        {
            return;
        }
        fOffset = 1f / (fScale - 1f);
        verPosition = mScroll.verticalNormalizedPosition - fOffset;
        if (verPosition < 0)
        {
            verPosition = 0;
        }
        kill();
        mTweener = mScroll.doMoveY(verPosition, DurationTime).SetEase(EaseType);
    }

    /// <summary>
    /// Kill(false) stops the tween where it is without jumping to its end, so a press during a move
    /// steps on from the position already reached.
    /// </summary>
    void kill()
    {
        if (mTweener != null)
        {
            mTweener.Kill(false);
            mTweener = null;
        }
    }
}
