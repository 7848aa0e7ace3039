/*
 * Counts a number shown in a Text from from to to over Duration seconds, driven by its own Update,
 * with optional easing, prefix and suffix. When the time runs out it shows the exact end value and
 * calls OnComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITweenTextNumber : MonoBehaviour {

	public float from = 0;
	public float to = 0;
	/// <summary>
	/// Zero or more gives that many decimals; a negative value truncates to multiples of
	/// 10^-FloatLength, so -2 shows 1234.5 as 1200.
	/// </summary>
	public float FloatLength = 0f;             // number 为整数但是需要进位时候，FloatLength为负数，-1为个位，依次类推
	private bool started = false;
	public Text Target;
	public ZUITween.Method method;
	private float flowedTime = 0f;
	private float value = 0f;
	public ZUITween.OnTweenComplete OnComplete;

	public string PrefixText = string.Empty;
	public string SuffixText = string.Empty;

	public float Duration = 0.25f;

	
	void Awake()
	{
		// Falls back to a Text on the same object when none was assigned.
		if(null == Target) 
			Target = this.gameObject.GetComponent<Text>();

		
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void Reverse()
	{
        float temp = from;
        from = to;
        to = temp;
    }
	
	public void Begin()
	{
		Reset();
		started = true;
		if (FloatLength < 0)
		{
			Target.text = PrefixText + ((int)(from / Mathf.Pow(10, -FloatLength))) * Mathf.Pow(10, -FloatLength) + SuffixText;
		}
		else
		{
			Target.text = PrefixText + from.ToString("f" + FloatLength) + SuffixText;
		}
	}
	
	public void Finish()
	{
		OnFinish();
	}

	private void OnFinish()
	{
		started = false;
		if (FloatLength < 0)
		{
			Target.text = PrefixText + ((int)(to / Mathf.Pow(10, -FloatLength))) * Mathf.Pow(10, -FloatLength) + SuffixText;
		}
		else
		{
			Target.text = PrefixText + to.ToString("f" + FloatLength) + SuffixText;
		}
		if(null != OnComplete)
			OnComplete();
	}
	
	public bool IsFinished()
	{
		return !started;
	}
	
	public void Reset()
	{
		flowedTime = 0f;
		started = false;            
	}


	void Update()
	{
		if(started && null != Target)
		{
			flowedTime += Time.deltaTime; 
			float temp = flowedTime / Duration;
            
			// temp starts as elapsed time over Duration. At 0.5, EaseOut gives sin(π/4) ≈ 0.71,
			// EaseIn gives 1 - 0.71 ≈ 0.29 and EaseInOut leaves it at 0.5; any other method stays
			// linear.
			if(method == ZUITween.Method.EaseIn)
				temp = 1 - Mathf.Sin(Mathf.PI /2 * (1- temp));
			else if(method == ZUITween.Method.EaseOut)
                temp = Mathf.Sin(Mathf.PI / 2 * temp);
			else if(method == ZUITween.Method.EaseInOut)
                temp = temp - Mathf.Sin(temp * 2 * Mathf.PI) / (2 * Mathf.PI);


			// The end is decided by elapsed time, not by temp, so the last frame always shows
			// exactly to.
			if(flowedTime >= Duration)
			{
				Finish();
			}
			else
			{
				value = (to - from) * temp + from;

                if (FloatLength < 0)
				{
					Target.text = PrefixText + ((int)(value / Mathf.Pow(10, -FloatLength))) * Mathf.Pow(10, -FloatLength) + SuffixText;

				}
				else
				{
					Target.text = PrefixText + value.ToString("f" + FloatLength) + SuffixText;
				}
			}
		}
	}
}
