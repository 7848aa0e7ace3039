/*
 * Shrinks the transform by pressedScale on press and restores the scale saved at press on release.
 * mIsDown ignores a repeated down or an unmatched up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按下效果: 按下时缩小一点, 抬起时恢复 (子类如 ButtonLongPress 在此基础上处理长按)
/// </summary>
public class ZUIPointerEffect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float pressedScale = 0.95f;
    private Vector3 mNormalScale = Vector3.one;
    private bool mIsDown;

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (!mIsDown)
        {
            mIsDown = true;
            // E.g. a scale of 1.2 becomes 1.14 while pressed and returns to 1.2.
            mNormalScale = transform.localScale;
            transform.localScale = mNormalScale * pressedScale;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        if (mIsDown)
        {
            mIsDown = false;
            transform.localScale = mNormalScale;
        }
    }
}
