/*
 * Binds a tip-row GameObject's fields and sets its text to one tip.
 */
using UnityEngine;

public class TipCellComponet : ComponentEx
{
    public UnityEngine.UI.Text ui_contentText;

    public void DoStart(GameObject go,string str)
    {
        AutoSetGoProperty(this, go);
        ui_contentText.text = str;
    }
}
