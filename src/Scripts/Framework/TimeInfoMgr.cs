/*
 * Keeps interval timers and ticks them each frame through a function the constructor registers
 * with FramefuncManager, so the first access to the singleton starts the ticking. The scene filter
 * is checked after the count is spent, so a tick outside the named scene still uses up a
 * repetition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器: AddTimer(间隔秒, 回调, 次数(负数为一直重复, 0 不触发), 场景名(非空时只在该场景触发)), 返回定时器 id 供 StopTimer;
/// 第一次使用时挂到 FramefuncManager, 由 Main.Update 每帧推进
/// </summary>
public class TimeInfoMgr : Singleton<TimeInfoMgr>
{
	public delegate void Action();

	private class Timer
	{
		public long id;
		public float interval;
		public float leftTime;
		public int count;
		public string sceneName;
		public Action callback;
		public bool stopped;
	}

	private readonly List<Timer> mTimers = new List<Timer>();
	private long mNextId = 1;

	public TimeInfoMgr()
	{
		FramefuncManager.Add(update);
	}

	/// <summary>
	/// 服务器当前时间 (UTC)
	/// </summary>
	public DateTime Now
	{
		get { return DateTimeOffset.FromUnixTimeMilliseconds(TimeUtils.currentMilliseconds()).UtcDateTime; }
	}

	public long AddTimer(float interval, Action callback, int count = -1, string sceneName = "")
	{
		Timer timer = new Timer();
		timer.id = mNextId++;
		timer.interval = interval;
		timer.leftTime = interval;
		timer.count = count;
		timer.sceneName = sceneName;
		timer.callback = callback;
		if (count != 0)
		{
			mTimers.Add(timer);
		}
		return timer.id;
	}

	public void StopTimer(long id)
	{
		for (int i = 0; i < mTimers.Count; i++)
		{
			if (mTimers[i].id == id)
			{
				mTimers[i].stopped = true;
				mTimers.RemoveAt(i);
				return;
			}
		}
	}

	private bool update()
	{
		float dt = Time.deltaTime;
		// The snapshot lets callbacks add or stop timers during the loop; the stopped flag skips
		// timers removed earlier in the same pass.
		foreach (Timer timer in mTimers.ToArray())
		{
			if (timer.stopped)
			{
				continue;
			}
			timer.leftTime -= dt;
			if (timer.leftTime > 0)
			{
				continue;
			}
			// Overshoot carries into the next period. With interval 1 and a frame that leaves
			// -0.3, the timer restarts at 0.7. A frame longer than two intervals clamps the timer
			// to 0, and it still fires only once that frame.
			timer.leftTime += timer.interval;
			if (timer.leftTime < 0)
			{
				timer.leftTime = 0;
			}
			if (timer.count > 0 && --timer.count == 0)
			{
				StopTimer(timer.id);
			}
			if (!string.IsNullOrEmpty(timer.sceneName) && (SceneEx.Current == null || SceneEx.Current.SceneName != timer.sceneName))
			{
				continue;
			}
			try
			{
				if (timer.callback != null)
				{
					timer.callback();
				}
			}
			catch (Exception e)
			{
				Debug.LogError("TimeInfoMgr timer " + timer.id + " error: " + e);
			}
		}
		return false;
	}
}
