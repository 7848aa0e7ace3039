/*
 * Binds a two-text cell: the first string is shown as given, and the second is wrapped in a
 * <color=#FF0707> rich-text tag.
 */
using UnityEngine.UI;
using Data.Beans;
using UnityEngine;


public class YaoSaiCellComp : ComponentEx
{
    public Text ui_YaosaiNameText;
    public Text ui_ZhanlingUnionText;

    public void DoStart(GameObject go,string yaosaiName, string unionName)
    {
        this.AutoSetGoProperty(this, go);
        ui_YaosaiNameText.text = yaosaiName;
        ui_ZhanlingUnionText.text = "<color=#FF0707>" + unionName + "</color>";
    }
}
