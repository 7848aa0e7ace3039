/*
 * Controls one recovery slider row for a single resource type. The slider runs from 0 to
 * ToolsEx.getResNum for that type. Each change is checked against limitN using curToNum, the total
 * selected across all rows, which ShuhuiComp keeps current through refreshResTo. Accepted or
 * clamped values are written back and reported through BuildingInterfaceCtr.refreshShuhui.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;

public class ShuhuiResComp : ComponentEx {
	[AutoBind ("SliderPanel/Slider")]
	public Slider ui_Slider;

	[AutoBind ("ResIcon", AutoBindAttribute.InitState.NotInit, false)]
	public Image ui_ResIcon;

	[AutoBind ("ResNumText", AutoBindAttribute.InitState.NotInit, false)]
	public Text ui_ResNumText;

	public EnumResourceType curType;

	public int curToNum;

	private int limitN;

	public int curResNum;
	public int curResTotal;

	public void DoStart(GameObject go, EnumResourceType type, int curTotal, int limitNuM) {
		AutoSetGoProperty (this, go);

		curType = type;
		curToNum = curTotal;
		limitN = limitNuM;

		Res.Singleton.SetImageSprite (ui_ResIcon, ToolsEx.getResImageName (type));

		curResTotal = ToolsEx.getResNum (type);
		ui_Slider.value = 0;
		curResNum = (int)ui_Slider.value;
		ui_Slider.maxValue = (float)curResTotal;
		ui_Slider.onValueChanged.RemoveAllListeners ();
		ui_Slider.onValueChanged.AddListener (valueChangeHandle);

		ui_ResNumText.text = "<color=white>" + (int)ui_Slider.value + "</color>" + "/" + (int)ui_Slider.maxValue;
	}

	public void refreshResTo(int num) {
		curToNum = num;
	}

	void valueChangeHandle(float changeValue) { 
		float selfValue = ui_Slider.value;
		// others is the amount selected in the other rows. For example, with a limit of 100 and
		// others at 70, a drag to 50 would exceed the limit, so the slider is set back to 30 and
		// the limit notice is shown.
		int others = curToNum - curResNum;

		if (selfValue + others <= limitN) {
			curResNum = (int)ui_Slider.value;
			curToNum = others + curResNum;
			ui_ResNumText.text = "<color=white>" + (int)ui_Slider.value + "</color>" + "/" + (int)ui_Slider.maxValue;
			SingletonEx<BuildingInterfaceCtr>.instance.refreshShuhui (curType);
		} else {
			ui_Slider.value = limitN - others;
			curResNum = (int)ui_Slider.value;
			curToNum = others + curResNum;
			ui_ResNumText.text = "<color=white>" + (int)ui_Slider.value + "</color>" + "/" + (int)ui_Slider.maxValue;
			SingletonEx<BuildingInterfaceCtr>.instance.refreshShuhui (curType);

			SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (10334), 2f, true);
			return;
		}
	}
}
