using UnityEngine;

/// <summary>
/// 行军路线贴图: angle 是路线的朝向 (绕 z 轴), GetForWardtype 把朝向归为行军序列帧的方向名 (up/down/left/right)
/// </summary>
public class ScrollRawTexture : MonoBehaviour
{
	public Quaternion angle = Quaternion.identity;

	public string GetForWardtype()
	{
		float z = angle.eulerAngles.z;
		if (z >= 45f && z < 135f)
		{
			return "up";
		}
		if (z >= 135f && z < 225f)
		{
			return "left";
		}
		if (z >= 225f && z < 315f)
		{
			return "down";
		}
		return "right";
	}
}
