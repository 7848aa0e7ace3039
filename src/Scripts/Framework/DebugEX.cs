using UnityEngine;

/// <summary>
/// 调试输出 (控制台)
/// </summary>
public static class DebugEX
{
	public static void LogError(object msg)
	{
		Debug.LogError(msg);
	}
}
