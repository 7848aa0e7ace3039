/*
 * Plays an open or close tween on a window with DOTween, either scaling it from zero or sliding it
 * in from an offset. Whichever of Show or Hide runs first records the rest position. The
 * completion of Hide restores scale and position, so the next Show starts from the rest state.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗口打开/关闭动画: ShrinkScale 从 0 缩放到 1 (关闭反向), MoveOffset 从 原位置+MoveOffset 移到原位置 (关闭反向).
/// HideBackground 为真时动画期间隐藏窗口根节点上的背景图.
/// </summary>
public class WindowEffect : MonoBehaviour
{
	public enum EffectType
	{
		ShrinkScale,
		MoveOffset,
	}

	public EffectType Type = EffectType.ShrinkScale;
	public bool HideBackground;
	public Ease ShowMethod = Ease.OutBack;
	public Ease HideMethod = Ease.InBack;
	public Vector3 MoveOffset;
	private const float Duration = 0.3f;

	private Vector3 mOrigin;
	private bool mHasOrigin;

	public void Show(Action onComplete = null)
	{
		Transform t = transform;
		if (!mHasOrigin)
		{
			// Recorded only once, so a later call made during a running slide never takes an
			// offset position as the origin.
			mOrigin = t.localPosition;
			mHasOrigin = true;
		}
		gameObject.SetActive(true);
		setBackground(!HideBackground);
		Tweener tween;
		if (Type == EffectType.ShrinkScale)
		{
			t.localScale = Vector3.zero;
			tween = t.DOScale(Vector3.one, Duration).SetEase(ShowMethod);
		}
		else
		{
			t.localPosition = mOrigin + MoveOffset;
			tween = t.DOLocalMove(mOrigin, Duration).SetEase(ShowMethod);
		}
		tween.OnComplete(delegate
		{
			// The background image is turned back on when the tween ends, whatever HideBackground
			// says.
			setBackground(true);
			if (onComplete != null)
			{
				onComplete();
			}
		});
	}

	public void Hide(Action onComplete)
	{
		Transform t = transform;
		if (!mHasOrigin)
		{
			mOrigin = t.localPosition;
			mHasOrigin = true;
		}
		setBackground(!HideBackground);
		Tweener tween = Type == EffectType.ShrinkScale
			? t.DOScale(Vector3.zero, Duration).SetEase(HideMethod)
			: t.DOLocalMove(mOrigin + MoveOffset, Duration).SetEase(HideMethod);
		tween.OnComplete(delegate
		{
			// Both scale and position are reset, whatever Type is, which leaves the window at rest
			// for the next Show.
			t.localScale = Vector3.one;
			t.localPosition = mOrigin;
			setBackground(true);
			if (onComplete != null)
			{
				onComplete();
			}
		});
	}

	private void setBackground(bool visible)
	{
		Image bg = GetComponent<Image>();
		if (bg != null)
		{
			bg.enabled = visible;
		}
	}
}
