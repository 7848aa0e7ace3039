/*
 * Tints like ZUITitleChangeColor, but is driven by the OnSelect and OnUnselect delegates of a
 * sibling ZUITableTitle, so it works beside any title subclass.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleChangeColorExtend : ZUITableTitleExtend
{
	public Graphic sourceGraphic;
	public Color SelectColor = Color.gray;
	public Color UnselectColor = Color.white;

	public override void OnSelected ()
	{
		base.OnSelected ();
		sourceGraphic.color = SelectColor;
	}
	public override void OnUnselected ()
	{
		base.OnUnselected ();
		sourceGraphic.color = UnselectColor;
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		sourceGraphic=null;
	}
}
