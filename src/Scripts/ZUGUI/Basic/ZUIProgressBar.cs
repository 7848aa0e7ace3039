using UnityEngine;

/// <summary>进度条: 填充方向 (ZUIDoubleProgressBar 使用)</summary>
public class ZUIProgressBar : MonoBehaviour
{
	public enum ProgressBarType
	{
		LeftToRight,
		RightToLeft,
		TopToBottom,
		BottomToTop,
	}
}
