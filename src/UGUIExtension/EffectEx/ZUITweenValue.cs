/*
 * Tweens a float linearly from from to to and passes each value to the single callback set by
 * SetOnUpdate. The callback is called only from UpdateTarget, never from Begin or OnFinish.
 */
using System;
using UnityEngine;

public class ZUITweenValue : ZUITween
{
	public float from;
	public float to;
	private float curValue;
	private Action<float> onupdate;
	
	protected override void UpdateTarget(float value)
	{
		curValue = (to - from) * (value / Duration) + from;
		if(null != onupdate)
			onupdate (curValue);
	}
	
	public void SetOnUpdate(Action<float> updateFunc)
	{
		onupdate = updateFunc;
	}
	
	protected override void OnFinish()
	{
		started = false;
		if(null != OnComplete)
			OnComplete();
	}
	
	public override void Reverse()
	{
		float temp = from;
		from = to;  
		to = temp;
	} 
	
	public override void Begin()
	{
		base.Begin();
		
		Reset();
		started = true;
		curValue = from;
	}
}
