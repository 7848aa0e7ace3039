/*
 * Steps a float value on a repeating timer between min and max. Begin schedules OnChange after
 * Duration seconds and then every Frequency seconds. Each tick moves the value by mPerValue in the
 * Type direction, fires the min or max callback at a limit and always calls onChange.
 */
using Common;
using UnityEngine;
using UnityEngine.Events;
using System;

public class ProgressValue : BaseBehaviour{

	public enum ProgressValueType {
		invalid = 0,
		reduce = -1,
		add = 1
	}

	private float mValue = 0;

	public float PerValue
	{
		get { return mPerValue; }
		set { mPerValue = value; }
	}

	public float Value
	{
		get { return mValue; }
		set { mValue = value; }
	}

	public float Progress
	{
		// Divides by max, so a max of 0 gives an infinite or NaN result.
		get { return mValue / max; }
	}

	public bool isCanBeyondMax = false;
	public bool isCanLessMin = false;

	public ProgressValueType Type = ProgressValueType.add;

	public  float Frequency = 0.25f;

	public  float Duration = 1;

	public float min = 0;

	public float max = 10;

	public float mPerValue = 0.35f;

	public UnityAction onReachMin;
	public UnityAction onReachMax;
	public UnityAction onChange;

	public void Begin()
	{
		InvokeRepeating("OnChange", Duration, Frequency);
	}

	public void Stop()
	{
		CancelInvoke("OnChange");
	}


	void OnChange()
	{
		if (Type != ProgressValueType.invalid)
		{
			// Casting Type gives +1, -1 or 0. With add, steps of 0.35 and max 10, the 29th tick
			// from 0 computes about 10.15; it is kept only if isCanBeyondMax, and the max callback
			// stops the timer.
			var v = mValue + (int)Type * mPerValue;
			switch (Type)
			{
				case ProgressValueType.reduce:
					if (v <= min)
					{
						if (isCanLessMin)
						{
							mValue = v;
						}
						// onReachMin fires again on every later tick, because only the max path
						// calls Stop.
						onValueReachMin();
					}
					else
					{
						mValue = v;
					}
					break;
				case ProgressValueType.add:
					if (v >= max)
					{

						if(isCanBeyondMax)
						{
							mValue = v;  
						}
						onValueReachMax();
					}else{
						mValue = v; 
					}
					break;
			}
			
		}

		if (onChange != null)
		{
			onChange();
		}

		Logger.err("cur:" + Value);


	}


	void onValueReachMin()
	{
		Logger.err("min:" + Value);
		if (onReachMin != null)
		{
			onReachMin();
		}
		
	}

	void onValueReachMax()
	{
		Stop();
		Logger.err("max:" + Value);
		if (onReachMax != null)
		{
			onReachMax();
		}
		
	}


	public void reset()
	{
		isCanBeyondMax = false;
		isCanLessMin = false;
		Frequency = 1;

		Duration = 1;
		
		min = 0;
		
		max = 100; 

		mValue = 0;

		onReachMin = null;
		onReachMax = null;
		onChange = null;
	}


	

}
