/*
 * Binds this cell's UI fields from the given GameObject, then shows the passed day text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnionLogDayCellComponent : ComponentEx
{
	public Text ui_LogDayTxt;
	
	public void DoStart (GameObject go,string str)
	{
		AutoSetGoProperty (this, go);
		ui_LogDayTxt.text = str;
	}
}
