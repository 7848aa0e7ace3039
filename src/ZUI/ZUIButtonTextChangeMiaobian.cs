/*
 * Greys a button and its text outline, then restores them. changeToGrey saves the Outline color,
 * calls ImageGreyToggle on the parent's Image and sets the outline to black. revertColor undoes
 * both, but only after changeToGrey has run at least once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;


public class ZUIButtonTextChangeMiaobian : MonoBehaviour {
	bool isInit = false;
	private Color mSavedColor = new Color();
    public ZUIButtonTextChangeMiaobian() { }

    public void changeToGrey()
    {
        // A second changeToGrey before revertColor saves the black outline, so the first color is
        // lost.
        isInit = true;
        mSavedColor.r = GetComponent<Outline>().effectColor.r;
        mSavedColor.g = GetComponent<Outline>().effectColor.g;
        mSavedColor.b = GetComponent<Outline>().effectColor.b;
        mSavedColor.a = GetComponent<Outline>().effectColor.a;
        ToolsExEVDATO.ImageGreyToggle(transform.parent.GetComponent<Image>(), true);
        Color c = new Color(0.0f, 0.0f, 0.0f, 1);
        GetComponent<Outline>().effectColor = c;
        
    }

	public void revertColor()
	{
		if(isInit)
		{
			ToolsExEVDATO.ImageGreyToggle(transform.parent.GetComponent<Image>(), false);
			GetComponent<Outline>().effectColor = mSavedColor;
		}
	}
	

}
