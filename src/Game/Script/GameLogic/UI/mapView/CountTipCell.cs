/*
 * Shows one row of the count tip. A '+'-separated string is split, its first two parts go into two
 * text fields, each coloured by whether it parses as an integer, and a part at index 3 greys both
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountTipCell : ComponentEx
{
    public Text ui_firstText;
    public Text ui_secondText;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        go.gameObject.SetActive(true);
    }

    public void update(string content)
    {
        string[] strs = content.split('+');
        if(strs == null)
        {
            return;
        }
        int val = 0;
        for (int i = 0; i < strs.Length; i++)
        {
            switch (i)
            {
                case 0:
                    // Numbers in the first part are white and other text blue; in the second part
                    // numbers are yellow and other text blue. For '3+250', '3' is white and '250'
                    // yellow, while a header whose parts are not integers is blue in both fields.
                    if (int.TryParse(strs[i], out val))
                    {
                        ui_firstText.color = Color.white;
                    }
                    else
                    {
                        ui_firstText.color = ColorEx.blueNormal;
                    }
                    ui_firstText.text = strs[i];
                    
                    
                    break;
                case 1:
                    if (int.TryParse(strs[i], out val))
                    {
                        ui_secondText.color = ColorEx.yellowNormal;
                    }
                    else
                    {
                        ui_secondText.color = ColorEx.blueNormal;
                    }
                    ui_secondText.text = strs[i];
                    break;
                case 3:
                    ui_firstText.color = Color.gray;
                    ui_secondText.color = Color.gray;

                    break;
                default:
                    break;
            }
        }
    }
}
