/*
 * Tweens local scale from from to to, on the target's RectTransform when a target is set and
 * otherwise on this transform; both ends default to (1,1,1), so nothing changes until they are
 * set.
 */
using UnityEngine;

public class ZUITweenScale : ZUITween
{
	public Vector3 from = new Vector3(1f,1f,1f);
	public Vector3 to = new Vector3(1f,1f,1f);
	private Vector3 scale = new Vector3(1f,1f,1f);
	
	protected override void UpdateTarget(float value)
	{
        // Linear: from (1,1,1) to (2,2,2) with Duration 0.5 gives (1.5,1.5,1.5) at value 0.25.
        scale = (to - from) * (value / Duration) + from;
		if (null != this.target)
		{
			this.target.rectTransform.localScale = scale;
		}
		else
		{
			this.transform.localScale = scale;
		}
	}
	
	
	protected override void OnFinish()
	{
		started = false;
        if (null != this.target)
        {
			this.target.rectTransform.localScale = to;
		}
        else
        {
            this.transform.localScale = to;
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
			this.target.rectTransform.localScale = from;
		}
		else
		{
			this.transform.localScale = from;
		}
	}
}
