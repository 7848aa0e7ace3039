/*
 * Collects named load timings in ticks and logs them as one line in whole milliseconds, then
 * clears them. At 10,000 ticks per millisecond, 25,000 ticks prints as 2ms. Output does nothing
 * when nothing was recorded.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>资源加载用时统计: 各层 (file_/bundle_/res_) 记录用时 (Ticks), 场景加载完成时输出并清空</summary>
public static class AssetLoadPerf
{
	private static readonly List<KeyValuePair<string, long>> mItems = new List<KeyValuePair<string, long>>();

	public static void AddPerfItem(string name, long ticks)
	{
		mItems.Add(new KeyValuePair<string, long>(name, ticks));
	}

	public static void Output()
	{
		if (mItems.Count == 0)
		{
			return;
		}
		StringBuilder sb = new StringBuilder("asset load:");
		foreach (KeyValuePair<string, long> item in mItems)
		{
			sb.Append(' ').Append(item.Key).Append('=').Append(item.Value / System.TimeSpan.TicksPerMillisecond).Append("ms");
		}
		mItems.Clear();
		UnityEngine.Debug.Log(sb.ToString());
	}
}
