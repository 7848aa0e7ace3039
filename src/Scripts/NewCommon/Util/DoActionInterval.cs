/*
 * Each doAction registers one per-frame callback that adds deltaTime and fires at most once per
 * frame when the interval is reached. kill and every new doAction bump mRunId, so older callbacks
 * see a stale run id and report true.
 */
using System;
using UnityEngine;

/// <summary>
/// 按间隔 (秒, 游戏时间) 重复执行一个动作, 直到 kill(); immediately 为真时先立即执行一次
/// </summary>
public class DoActionInterval
{
	private Action<object> mAction;
	private object mParam;
	private float mInterval;
	private float mElapsed;
	private int mRunId;

	public void doAction(float interval, Action<object> action, object param, bool immediately)
	{
		kill();
		mInterval = interval;
		mAction = action;
		mParam = param;
		mElapsed = 0f;
		int runId = mRunId;
		FramefuncManager.Add(delegate
		{
			if (runId != mRunId)
			{
				return true;
			}
			mElapsed += Time.deltaTime;
			if (mElapsed >= mInterval)
			{
				// Subtracting keeps the overshoot; an interval of 0.5 with 0.2 s frames fires at
				// 0.6 and carries 0.1.
				mElapsed -= mInterval;
				mAction?.Invoke(mParam);
			}
			return runId != mRunId;
		});
		if (immediately)
		{
			mAction?.Invoke(mParam);
		}
	}

	public void kill()
	{
		mRunId++;
		mAction = null;
		mParam = null;
	}
}
