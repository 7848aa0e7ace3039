/*
 * Tints sourceGraphic with SelectColor on Select and UnselectColor on UnSelect, each after the
 * base tab logic; sourceGraphic must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleChangeColor : ZUITableTitle
{
	public Graphic sourceGraphic;
	public Color SelectColor = Color.gray;
	public Color UnselectColor = Color.white;
	public override void Select ()
	{
		base.Select ();
		sourceGraphic.color = SelectColor;
	}
	public override void UnSelect ()
	{
		base.UnSelect ();
		sourceGraphic.color = UnselectColor;
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		sourceGraphic=null;
	}
}
