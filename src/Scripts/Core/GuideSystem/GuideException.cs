/*
 * Static per-step tables for the newbie guide, plus a helper that broadcasts a help request as a
 * GuideException event carrying the step id.
 */
using System.Collections.Generic;

/// <summary>
/// 新手引导的特殊步骤处理: 自动触发前的延时、切回前台时直接算完成的步骤、玩家求助(卡住)时的补救.
/// </summary>
public static class GuideException
{
	/// <summary>自动触发的步骤在显示前等待的秒数 (步骤号 → 秒)</summary>
	private static readonly Dictionary<int, float> stepDelays = new Dictionary<int, float>();

	/// <summary>离开游戏 (如跳到外部应用) 再回来后视为已完成的步骤</summary>
	private static readonly HashSet<int> finishWhenResume = new HashSet<int>();

	public static float getStepDelay(int stepId)
	{
		float delay;
		// Steps without an entry wait 0 seconds.
		return stepDelays.TryGetValue(stepId, out delay) ? delay : 0f;
	}

	public static bool checkFinishWhenPause(int stepId)
	{
		return finishWhenResume.Contains(stepId);
	}

	/// <summary>玩家在引导中点了"求助": 通知该步骤相关界面做补救, 随后引导前进一步</summary>
	public static void doException(int stepId)
	{
		Logger.log("新手引导求助 -> step: " + stepId);
		// Listeners get the step id as event data and do the recovery. This method only logs and
		// dispatches.
		SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)GuideEventId.GuideException, stepId);
	}
}
