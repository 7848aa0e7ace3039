/*
 * Binds six statistic text fields to the given object through AutoSetGoProperty and sets no text
 * or visibility itself.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class HeroTitleComponent : ComponentEx
{
	public Text ui_GongjiShadiText;
	public Text ui_JinengShadiText;
	public Text ui_JinengShifangNumText;
	public Text ui_TotalSoldierNumText;
	public Text ui_LossSoldierNumText;
	public Text ui_ShangbingNumText;

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
    }
}
