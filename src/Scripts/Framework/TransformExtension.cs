/*
 * Extension methods that change a single component of a Transform's local position, euler rotation
 * or scale. Each reads the current vector and writes back a new one, because the properties return
 * Vector3 copies whose fields cannot be assigned in place. A few helpers reset, translate or
 * mirror the transform, or place it at a world point's screen position.
 */
using UnityEngine;

/// <summary>
/// Transform 的扩展: 单独设置局部坐标/旋转/缩放的某个分量
/// </summary>
public static class TransformExtension
{
	public static RectTransform rectTransform(this Transform t)
	{
		// Returns null for a plain Transform that is not a RectTransform.
		return t as RectTransform;
	}

	public static void resetLocalPosition(this Transform t)
	{
		t.localPosition = Vector3.zero;
	}

	/// <summary>
	/// 本地位置/旋转归零, 缩放为 1
	/// </summary>
	public static void ResetTransfrom(this Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		// Sets all three local values to the identity state, so any earlier local offset, rotation
		// or scale is lost.
		t.localScale = Vector3.one;
	}

	public static void setLocalX(this Transform t, float x)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(x, p.y, p.z);
	}

	public static void setLocalY(this Transform t, float y)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(p.x, y, p.z);
	}

	public static void translateLocal(this Transform t, Vector3 delta)
	{
		t.localPosition += delta;
	}

	public static void translateLocalX(this Transform t, float dx)
	{
		t.localPosition += new Vector3(dx, 0f, 0f);
	}

	public static void setLocalRotation(this Transform t, float x, float y, float z)
	{
		t.localEulerAngles = new Vector3(x, y, z);
	}

	public static void setLocalRotationX(this Transform t, float x)
	{
		Vector3 e = t.localEulerAngles;
		// localEulerAngles is read back as an equivalent angle in 0..360, so the preserved y and z
		// may differ in form from the values last set.
		t.localEulerAngles = new Vector3(x, e.y, e.z);
	}

	public static void setLocalRotationZ(this Transform t, float z)
	{
		Vector3 e = t.localEulerAngles;
		t.localEulerAngles = new Vector3(e.x, e.y, z);
	}

	public static void setScaleX(this Transform t, float x)
	{
		Vector3 s = t.localScale;
		t.localScale = new Vector3(x, s.y, s.z);
	}

	public static void setScaleY(this Transform t, float y)
	{
		Vector3 s = t.localScale;
		t.localScale = new Vector3(s.x, y, s.z);
	}

	public static void setScaleXY(this Transform t, float x, float y)
	{
		t.localScale = new Vector3(x, y, t.localScale.z);
	}

	public static void setScaleXYZ(this Transform t, float x, float y, float z)
	{
		t.localScale = new Vector3(x, y, z);
	}

	/// <summary>
	/// 左右翻转
	/// </summary>
	public static void flipX(this Transform t)
	{
		Vector3 s = t.localScale;
		// Negating x mirrors the object, and calling it twice restores the original scale.
		t.localScale = new Vector3(-s.x, s.y, s.z);
	}

	/// <summary>
	/// 把界面元素放到一个三维点在屏幕上的位置
	/// </summary>
	public static void setPosition3DTo2D(this Transform t, Vector3 worldPos)
	{
		Camera cam = Camera.main;
		// WorldToScreenPoint gives pixel coordinates with z set to the depth from the camera.
		// Without a main camera, the world point is assigned unchanged.
		t.position = cam != null ? cam.WorldToScreenPoint(worldPos) : worldPos;
	}
}
