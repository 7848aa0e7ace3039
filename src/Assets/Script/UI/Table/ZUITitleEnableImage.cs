/*
 * Enables sourceImage only while the tab is selected; if none is assigned, Start falls back to the
 * Image on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleEnableImage : ZUITableTitle
{

	public Image sourceImage;
	void Start ()
	{
		if (sourceImage == null) {
			sourceImage = GetComponent<Image> ();
		}
	}
	public override void Select ()
	{
		base.Select ();
		sourceImage.enabled = true;
	}
	public override void UnSelect ()
	{
		base.UnSelect ();
		sourceImage.enabled = false;
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		sourceImage=null;
	}
}
