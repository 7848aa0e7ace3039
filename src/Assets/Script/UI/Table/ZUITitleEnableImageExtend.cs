/*
 * Enables sourceImage only while a sibling ZUITableTitle is selected, through its delegates; Awake
 * hooks those first, then falls back to this GameObject's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleEnableImageExtend : ZUITableTitleExtend
{

	public Image sourceImage;
	protected override void Awake ()
	{
		base.Awake ();
		if (sourceImage == null) {
			sourceImage = GetComponent<Image> ();
		}
	}
	
	public override void OnSelected ()
	{
		base.OnSelected ();
		sourceImage.enabled = true;
	}
	
	public override void OnUnselected ()
	{
		base.OnUnselected ();
		sourceImage.enabled = false;
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		sourceImage=null;
	}
}
