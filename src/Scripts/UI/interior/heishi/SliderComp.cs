/*
 * Controls one exchange slider row. setSliderValue sets its range from the room left under
 * cangkuLim. valueChangeHandle clamps each move against the row's limitResNum and, on the token
 * tab, the buy limit. It then passes the value to InteriorCtr.changeSliderValue. HeishiComp keeps
 * limitResNum, curSelResIdx and buyLimit current after each change and each tab switch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Math = System.Math;

public class SliderComp : ComponentEx
{
	public Slider ui_Slider;

	public int curIndex;		//当前组件状态的下标
	public int curSelResIdx;	//滑动条中每个滑动条当前应该显示的资源种类type

	public int limitResNum;		//滑动条中资源生效限制

	private int buyLimit;	//可购买资源限制

	private int cangkuLim;		//仓库限制

	private List<int> resList;	//玩家资源

	public void DoStart(GameObject go,int idx,int curSelRes,List<int> curResList,int cangkuLimit)
	{
		AutoSetGoProperty(this,go);

		resList = new List<int>();
		curIndex = idx;
		// resList is the caller's list itself, so later refills by HeishiComp show up here without
		// another DoStart.
		resList = curResList;
		cangkuLim = cangkuLimit;

		curSelResIdx = curSelRes;
		ui_Slider.value = 0;
		ui_Slider.onValueChanged.RemoveAllListeners();
		ui_Slider.onValueChanged.AddListener(valueChangeHandle);
		setSliderValue();
	}

	/// <summary>
	/// 刷新可购买资源上限
	/// </summary>
	/// <param name="num"></param>
	public void refreshBuyResLimit(int num)
	{
		buyLimit = num;
	}


	/// <summary>
	/// 设置滑动条数值
	/// </summary>
	public void setSliderValue()
	{
		ui_Slider.minValue = 0;
		int mod = 0;
		
		// Room left for this row's resource: the cap minus what the player holds.
		mod = cangkuLim - resList[curIndex];
		
		if (mod<=0)
		{
			// A max below 1 marks the row as full, and valueChangeHandle rejects any move while
			// maxValue is under 1.
			ui_Slider.maxValue = 0.9f;
		}
		else
		{
			if (curSelResIdx == 4)
			{
                // On the token tab the slider counts hundreds, rounded up: room 850 gives a max of
                // 9.
                int toInt = (int)Math.Ceiling(Convert.ToDecimal(mod / 100f));
                ui_Slider.maxValue = toInt;
            }
			else
            {
				ui_Slider.maxValue = mod;
			}
		}
		
		ui_Slider.value = 0;
	}

	/// <summary>
	/// 当值变化时
	/// </summary>
	/// <param name="changeValue"></param>
	private void valueChangeHandle(float changeValue)
	{
		// The row for the resource being paid cannot move and is reset to 0.
		if (curIndex == curSelResIdx)
		{
			ui_Slider.value = 0;
			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10208));//"兑换资源不能为兑换出去的资源"
			return;
		}

		if (ui_Slider.maxValue < 1)
		{
			ui_Slider.value = 0;
			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10207));//兑换量已达上限
			return;
		}
		float sliderValue = ui_Slider.value;

		if (curSelResIdx == 4)
		{
			if (buyLimit <= 0)
			{
				ui_Slider.value = 0;
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10231));//超出今日可购买资源上限
				return;
			}

			// The (int) cast applies before *100, so slider 2.7 is checked as 200. Within both
			// limits the value is forwarded unchanged.
			if(limitResNum >= sliderValue && buyLimit >= (int)ui_Slider.value*100) 
			{
				SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex,ui_Slider.value);
			}
			else
			{
				if (limitResNum < sliderValue && buyLimit >= (int) ui_Slider.value * 100)
				{
					ui_Slider.value = limitResNum;
					SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex, ui_Slider.value);
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10229));//"资源兑换超过上限"
				}
				else if (limitResNum >= sliderValue && buyLimit < (int) ui_Slider.value * 100)
				{
					ui_Slider.value = buyLimit / 100.0f;
					SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex, ui_Slider.value);
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10231));//"超出今日可购买资源上限"
				}
				else
				{
					// Over both limits, the value is clamped to the smaller one in slider units.
					// For example, limitResNum 5 and buyLimit 300 give 5*100 > 300, so the value
					// becomes 3.
					if (limitResNum * 100> buyLimit)
					{
						ui_Slider.value = buyLimit / 100.0f;
						SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10231));//"超出今日可购买资源上限"
					}
					else
					{
						ui_Slider.value = limitResNum;
						SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10229));//"资源兑换超过上限"
					}
					SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex, ui_Slider.value);
				}
			}
		}
		else
		{
			int num = ToolsEx.getMarketNum();
			int agreePDD = BeanFactory.getAnythingBean(119).value / 10;
			int _rateNum = agreePDD + DataMgr.instance.roleBuff.exchange;
			// The row's limit is in source units; multiplied by rateNum/10 it becomes target
			// units. For example, limit 50 at rateNum 20 allows up to 100.
			if ( ( limitResNum) * (_rateNum / 10.0f)  < sliderValue)
			{
				ui_Slider.value = limitResNum * (_rateNum / 10.0f);
				SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex, ui_Slider.value);
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10209));//"剩余可兑换资源不足"
			}
			else
			{
				SingletonEx<InteriorCtr>.instance.changeSliderValue(curIndex, ui_Slider.value);
			}
		}
	}


}
