/*
 * Tweens local rotation between two sets of Euler angles, applied to the target's RectTransform
 * when a target is set and otherwise to this object's transform.
 */
using UnityEngine;

public class ZUITweenRotation : ZUITween
{
	public Vector3 from = new Vector3(0f,0f,0f);
	public Vector3 to = new Vector3(0f,0f,0f);
	private Vector3 rotate = new Vector3(0, 0, 0);
	
	protected override void OnFinish()
	{
		started = false;
		if (null != this.target)
		{
			this.target.rectTransform.localRotation = Quaternion.Euler(to);
		}
		else
		{
			this.transform.localRotation = Quaternion.Euler(to);
		}
		if(null != OnComplete) 
			OnComplete();
	}
	
	public override void Reverse()
	{
		Vector3 temp = from;
		from = to;
		to = temp;
	} 
	
	public override void Begin()
	{
		base.Begin();

		Reset();
		started = true;
		if (null != this.target)
		{
			this.target.rectTransform.localRotation = Quaternion.Euler(from);
		}
		else
		{
			this.transform.localRotation = Quaternion.Euler(from);
		}
	}
	
	
	
	protected override void UpdateTarget(float value)
	{
		// Each Euler angle is interpolated linearly: from (0,0,0) to (0,0,180) with Duration 1
		// gives (0,0,90) at value 0.5, and going from 0 to 360 turns a full circle.
		rotate = (to - from) * (value / Duration) + from;
		if (null != this.target)
		{
			this.target.rectTransform.localRotation = Quaternion.Euler(rotate);
		}
		else
		{
			this.transform.localRotation = Quaternion.Euler(rotate);
		}
	}
}
