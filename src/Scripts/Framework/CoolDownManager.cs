using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冷却管理: addCoolDown(名字, 毫秒) 开始冷却; isCoolDown(名字) 为 true 表示已冷却完毕(可以再次执行)
/// </summary>
public class CoolDownManager
{
	private readonly Dictionary<string, float> mEndTimes = new Dictionary<string, float>();

	/// <summary>
	/// keepExisting 为 true 时, 正在冷却中的不重新计时
	/// </summary>
	public void addCoolDown(string name, long milliseconds, bool keepExisting = false)
	{
		if (keepExisting && !isCoolDown(name))
		{
			return;
		}
		mEndTimes[name] = Time.time + milliseconds / 1000f;
	}

	public bool isCoolDown(string name)
	{
		float end;
		return !mEndTimes.TryGetValue(name, out end) || Time.time >= end;
	}

	public void removeCoolDown(string name)
	{
		mEndTimes.Remove(name);
	}

	public void clear()
	{
		mEndTimes.Clear();
	}

	/// <summary>
	/// 释放一个冷却管理器 (窗口关闭时调用)
	/// </summary>
	public static void removeCDManager(CoolDownManager manager)
	{
		if (manager != null)
		{
			manager.clear();
		}
	}
}
