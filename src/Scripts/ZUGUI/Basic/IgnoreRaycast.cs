/*
 * Returning false at every point makes UGUI raycasts skip this object's graphics.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>挂上后该物体的图形不接收射线 (拖动中的替身, 地图上的装饰图)</summary>
public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		return false;
	}
}
