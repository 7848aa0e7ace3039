using System;

/// <summary>
/// 延时执行 (在 CoroutineManager 上)
/// </summary>
public static class DelayAction
{
	public static long delayCall(float seconds, Action action)
	{
		return CoroutineManager.Singleton.delayedCall(seconds, action);
	}
}
