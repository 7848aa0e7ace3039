/*
 * Renders one confirmation row with the icon for its resource type and text such as 120/500, where
 * 120 is the row's curResNum and 500 its curResTotal, the latter in a colored rich-text span.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostResCellComp : ComponentEx {
	[AutoBind("ResIcon", AutoBindAttribute.InitState.NotInit, false)]
	public Image ui_ResIconImage;

	[AutoBind("ResNumText", AutoBindAttribute.InitState.NotInit, false)]
	public Text ui_ResNumText;

	public void DoStart(GameObject go, ShuhuiResComp curRes) {
		AutoSetGoProperty (this, go);

		Res.Singleton.SetImageSprite (ui_ResIconImage, ToolsEx.getResImageName (curRes.curType));
		ui_ResNumText.text = curRes.curResNum + "<color=#32FFFE>/" + curRes.curResTotal + "</color>";
	}
}
