/*
 * Slider wrapper limited to limitMin..limitMax that writes the current value into a Text label and
 * passes each change to an optional UISliderGroup and an optional callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 带区间限制的滑块.
/// </summary>
public class UISlider : BaseBehaviour
{
	
	public UISliderGroup group;
	//进度条
	public Slider slider;
	public Text text;
	public UnityAction<float> valueChangeCallback;
	public float limitMin,limitMax;
	// Use this for initialization
	void Start () {
		
		if(slider==null)
		return;
		// Start wires the handler and narrows the Slider's range to the limits; it does nothing
		// when no slider is set.
		slider.onValueChanged.AddListener(valueChangeHandle);
		slider.minValue = limitMin;
		slider.maxValue = limitMax;
	}

	void valueChangeHandle(float changeValue)
    {
		// Caps the value at limitMax before showing it; the group and the callback receive the
		// value the event was raised with.
		if(slider.value>limitMax){
			slider.value = limitMax;
		}
        text.text= "当前数字为：" + slider.value;
		if(group!=null){
			group.onValueChange(changeValue);
		}
		if(valueChangeCallback!=null){
			valueChangeCallback(changeValue);
		}
	}

	/// <summary>
	/// Zeroes the slider and drops the callback and the label, only when a slider is set; OnDestroy
	/// also runs this.
	/// </summary>
	public void Reset(){
		if(slider!=null){
			slider.value = 0;
			valueChangeCallback = null;
			text = null;
		}
	}
	void test(float changeValue){
		Debug.LogError("normalizedValue:"+slider.normalizedValue);
		Debug.LogError("value:"+slider.value);
		if(slider.value>500){
			Debug.LogError("reset value:"+slider.value);
		}
	}
	void OnDestroy(){
		Reset();
	}


}

public class slideRangeData{
	float min;
	float max;
};
