/*
 * Sizes Text, tweens ScrollRect positions and floats text for UGUI. The Text helpers write
 * preferredWidth and preferredHeight plus a margin into the RectTransform's sizeDelta. The
 * ScrollRect helpers drive the normalized scroll position through DOTween getter/setter tweens and
 * return the tween. textFlashMake runs a rise and a fade of equal length and destroys the object
 * when the fade completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面组件的扩展: 滚动区域平滑滚动到归一化位置, 数字飘字
/// </summary>
public static class UIExtension
{
	/// <summary>
	/// 按文字内容调整 Text 的宽/高 (先宽后高, 高度依赖宽度), space 为额外加上的边距
	/// </summary>
	public static void FixWithContentText(this Text txt, bool doWidth = true, bool doHeight = true, float space = 0f)
	{
		if (txt == null)
		{
			return;
		}
		RectTransform rt = txt.rectTransform;
		if (doWidth)
		{
			// Width is written first so that preferredHeight below wraps against the new width;
			// e.g. preferredWidth 120 with space 10 gives width 130.
			rt.sizeDelta = new Vector2(txt.preferredWidth + space, rt.sizeDelta.y);
		}
		if (doHeight)
		{
			rt.sizeDelta = new Vector2(rt.sizeDelta.x, txt.preferredHeight + space);
		}
	}

	public static void FixTextBoundsToItsContent(this Text txt, bool doWidth = true, bool doHeight = true, float space = 0f)
	{
		FixWithContentText(txt, doWidth, doHeight, space);
	}

	public static Tweener doMoveX(this ScrollRect scroll, float normalizedX, float duration)
	{
		return DOTween.To(() => scroll.horizontalNormalizedPosition, x => scroll.horizontalNormalizedPosition = x, normalizedX, duration);
	}

	public static Tweener doMoveY(this ScrollRect scroll, float normalizedY, float duration)
	{
		return DOTween.To(() => scroll.verticalNormalizedPosition, y => scroll.verticalNormalizedPosition = y, normalizedY, duration);
	}

	/// <summary>
	/// 文字向上飘起并淡出, 结束后销毁该文字物体
	/// </summary>
	public static void textFlashMake(this Text text)
	{
		if (text == null)
		{
			return;
		}
		GameObject go = text.gameObject;
		text.transform.DOLocalMoveY(text.transform.localPosition.y + 60f, 1f);
		text.DOFade(0f, 1f).OnComplete(() => Object.Destroy(go));
	}
}
