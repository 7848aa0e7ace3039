/*
 * Groups UISlider components: curValue sums the values of their Sliders, and each UISlider
 * forwards its changes to onValueChange.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISliderGroup : MonoBehaviour
{
	public List<UISlider> sliders;

	public float maxValue = 0;
	/// <summary>
	/// Recomputed on every read; each entry in sliders and its slider must be set.
	/// </summary>
	public float curValue{
		get{
			float ret  = 0;
			//取出所有值累加
			for (int i = 0; i < sliders.Count;i++ ){
				ret +=sliders[i].slider.value;
			}
			return ret;
		}
	}

	// Use this for initialization
	void Start () {
	}
	void Update () {
	}
    //创建多少个滑块.
    public void createSliders(int num){
    }
    public void onValueChange(float changeValue){
        for (int i = 0; i < sliders.Count; i++)
        {
            var sli = sliders[i];
        }
    }
}
