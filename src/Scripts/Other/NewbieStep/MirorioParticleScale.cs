/*
 * Values of zero or below fall back to 1; e.g. Scale 2 gives localScale (2,2,2).
 */
using UnityEngine;

/// <summary>引导特效整体缩放: 设置 Scale 时按比例缩放特效节点</summary>
public class MirorioParticleScale : MonoBehaviour
{
	private float mScale = 1f;

	public float Scale
	{
		get { return mScale; }
		set
		{
			mScale = value <= 0 ? 1f : value;
			transform.localScale = Vector3.one * mScale;
		}
	}
}
