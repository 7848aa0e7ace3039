/*
 * Formats one help line of the form label,value+bonus as colored rich text.
 */
using UnityEngine;

public class TypeContentComp : ComponentEx
{
    public void DoStart(GameObject go, string curStr)
    {
        base.AutoSetGoProperty(this, go, new object[0]);
        // array[1] is read in both branches, so the text needs a '+'. "Gain,10+5" shows Gain, then
        // 10 in gold, then +5 in cyan; without a comma the label is followed only by the cyan
        // bonus.
        string[] array = StringExtension.split(curStr, '+');
        string[] array2 = StringExtension.split(array[0], ',');
        if (array2.Length > 1)
        {
            go.GetComponent<UnityEngine.UI.Text>().text = array2[0] + "<color=#FFD964>" + array2[1] + "</color><color=#32FFFE>+" + array[1] + "</color>";
            return;
        }
        go.GetComponent<UnityEngine.UI.Text>().text = array2[0] + "<color=#32FFFE>+" + array[1] + "</color>";
    }
}
