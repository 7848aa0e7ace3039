/*
 * Swaps sourceImage between SelectedSprite and UnSelectSprite as the tab is selected or
 * unselected, after the base tab logic; sourceImage must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleChangeSprite : ZUITableTitle
{
	public Image sourceImage;
	public Sprite SelectedSprite;
	public Sprite UnSelectSprite;
	public override void Select ()
	{
		base.Select ();
		sourceImage.sprite = SelectedSprite;
	}
	public override void UnSelect ()
	{
		base.UnSelect ();
		sourceImage.sprite = UnSelectSprite;
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		sourceImage=null;
		SelectedSprite=null;
		UnSelectSprite=null;
	}
}
