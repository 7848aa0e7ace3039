/*
 * Draws a two-layer progress bar: a Foreground layer shows Value and a Midground layer shows
 * PreValue, both sized against Background. Start resolves the layers, sets pivots and stretched
 * anchors for the fill direction, then sizes the layers. Setting either value clamps it to 0..1
 * and resizes at once. TweenToValue and TweenPreToValue start independent linear animations that
 * Update advances each frame and ends by snapping to the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUIDoubleProgressBar : MonoBehaviour 
{
	/// <summary>
	/// Private and fixed at 0..1, so both values are fractions of the full bar.
	/// </summary>
	private float MinValue =0;
	private float MaxValue =1;
	public float MiddleValue = 0.33f;
	public  float FrontValue = 0.3f;

	/// <summary>
	/// Extra pixels subtracted from each filled layer's size along the fill axis.
	/// </summary>
	public float Offect=0;
	public bool AutoSetPivot =true;
	public bool AutoSetAnchor =true;
	public ZUIProgressBar.ProgressBarType  Type = ZUIProgressBar.ProgressBarType.LeftToRight;

	public  bool FrontGroundFillBackGround =false;
	public GameObject  Foreground;
	public GameObject  Midground;
	public GameObject Background;

	bool preTweening = false;
	float tweenPreValue = 0;
	float tweenPreTime;

	float passedPreTime = 0;
	float targetPreValue = 0;

	bool tweening = false;
	float tweenValue = 0;
	float tweenTime;

	float passedTime = 0;
	float targetValue = 0;

	void Start () 
	{
		if (Background == null) {
			Background=gameObject;		
		}
		// Without assignments, child 0 is the middle layer and child 1 the front layer, so the
		// object then needs at least two children.
		if (Midground == null) {
			Midground=transform.GetChild(0).gameObject;		
		}
		if (Foreground == null) {
			Foreground=transform.GetChild(1).gameObject;
		}

		FrontValue = Mathf.Clamp (FrontValue,MinValue, MaxValue);
		Vector2 tmpPivot = new Vector2 (0.5f, 0.5f);
		// The pivot sits on the edge the bar grows from, for example x = 0 for LeftToRight, so
		// shrinking a layer keeps that edge fixed.
		if (Type == ZUIProgressBar.ProgressBarType.LeftToRight) {
			tmpPivot.x = 0;
		} else if (Type == ZUIProgressBar.ProgressBarType.RightToLeft) {
			tmpPivot.x = 1;
		} else if (Type == ZUIProgressBar.ProgressBarType.TopToBottom) {
			tmpPivot.y = 1;
		} else if (Type == ZUIProgressBar.ProgressBarType.BottomToTop) {
			tmpPivot.y = 0;
		}

		RectTransform frontRect = Foreground.GetComponent<RectTransform> ();
		RectTransform middleRect = Midground.GetComponent<RectTransform> ();
		RectTransform backRect = Background.GetComponent<RectTransform> ();
		if (AutoSetPivot) 
		{
			backRect.pivot = tmpPivot;
			middleRect.pivot = tmpPivot;
			frontRect.pivot = tmpPivot;
		}
		if (AutoSetAnchor) 
		{
			// Stretches both layers over the background; sizeDelta then shrinks them from full
			// size.
			middleRect.anchorMax=frontRect.anchorMax=new Vector2 (1, 1);//i will change the anchor
			middleRect.anchorMin=frontRect.anchorMin=new Vector2 (0, 0);//i will change the anchor
			middleRect.anchoredPosition=frontRect.anchoredPosition=new Vector2 (0, 0);//i will change the anchor
		}
		if (FrontGroundFillBackGround) 
		{
			middleRect.sizeDelta=frontRect.sizeDelta=Vector2.one*Offect;
		} 

		RefreshViewByValue ();

	}

	/// <summary>
	/// 进度条的值 前景值
	/// </summary>
	/// <value>The value.</value>
	public float Value
	{
		get{return FrontValue;}
		set
		{
			FrontValue=value;
			FrontValue = Mathf.Clamp (FrontValue,MinValue, MaxValue);

			RefreshViewByValue();
		}
	}

	public float PreValue
	{
		get{return MiddleValue;}
		set
		{
			MiddleValue=value;
			MiddleValue = Mathf.Clamp (MiddleValue,MinValue, MaxValue);

			RefreshViewByValue();
		}
	}

	void RefreshViewByValue()
	{
		if (Foreground == null || Midground==null||Background == null)
			return;   

		RectTransform frontRect = Foreground.GetComponent<RectTransform> ();
		RectTransform middleRect = Midground.GetComponent<RectTransform> ();
		RectTransform backRect = Background.GetComponent<RectTransform> ();
		if(Type == ZUIProgressBar.ProgressBarType.LeftToRight||Type == ZUIProgressBar.ProgressBarType.RightToLeft)
		{
			// Full width minus the unfilled share. With a 200-wide background, FrontValue 0.3 and
			// Offect 0, sizeDelta.x is -200 * 0.7 = -140, which leaves 60 pixels. The other axis
			// is 0, so the layer keeps the background's full height.
			frontRect.sizeDelta= new Vector2(-backRect.rect.width*(1f-FrontValue/(MaxValue-MinValue))-Offect,0);
			middleRect.sizeDelta= new Vector2(-backRect.rect.width*(1f-MiddleValue/(MaxValue-MinValue))-Offect,0);
		}
		else
		{
			frontRect.sizeDelta= new Vector2(0,-backRect.rect.height*(1f-FrontValue/(MaxValue-MinValue))-Offect);
			middleRect.sizeDelta= new Vector2(0,-backRect.rect.height*(1f-MiddleValue/(MaxValue-MinValue))-Offect);
		}
	}
    
    /// <summary>
    /// 中间层的数值
    /// </summary>
    /// <param name="toValue"></param>
    /// <param name="time"></param>
	public void TweenPreToValue(float toValue, float time = 0)
	{
		// A zero or negative time sets the value at once and stops any running middle tween.
		if (time <= 0f) 
		{
			PreValue = toValue;
			preTweening = false;
		}
		else
		{
			preTweening = true;
			passedPreTime = 0;
			tweenPreTime = time;
			// The delta is measured from the current value at call time, so a call during a
			// running tween restarts from wherever the bar is.
			tweenPreValue = toValue - PreValue;
			targetPreValue = toValue;
		}
	}
   
    /// <summary>
    /// 前景层数值
    /// </summary>
    /// <param name="toValue"></param>
    /// <param name="time"></param>
	public void TweenToValue(float toValue, float time = 0)
	{

		if (time <= 0f) 
		{
			Value = toValue;
			tweening = false;
		}
		else
		{
			tweening = true;
			passedTime = 0;
			tweenTime = time;
			tweenValue = toValue - Value;
			targetValue = toValue;
		}
	}

	void Update()
	{
		if (preTweening) 
		{
			passedPreTime += Time.deltaTime;
			// Each frame adds the share of the delta that matches this frame's time. For example,
			// 0.2 to 0.8 over 0.5 s adds 0.6 * dt / 0.5 per frame. Each step goes through
			// PreValue, so it is clamped and redrawn.
			PreValue += tweenPreValue * (Time.deltaTime / tweenPreTime);
			// Snapping at the end removes accumulated rounding and any overshoot from the last
			// frame.
			if (passedPreTime >= tweenPreTime) 
			{
				preTweening = false;
				PreValue = targetPreValue;
			}
		}

		if (tweening) 
		{
			passedTime += Time.deltaTime;
			Value += tweenValue * (Time.deltaTime / tweenTime);
			if (passedTime >= tweenTime) 
			{
				tweening = false;
				Value = targetValue;
			}
		}
	}


	void OnDestroy()
	{
		Foreground = null;
		Midground = null;
		Background = null;
	}
}
