/*
 * Passes !GrayWhenDisable to ToolsExEVDATO.ImageGreyToggle when the sibling title is selected and
 * GrayWhenDisable when it is unselected; with the default true, that is false, then true. Awake
 * falls back to this GameObject's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleToggleGrayGraphicExtend : ZUITableTitleExtend
{
	public Image SourceImage;
	public bool GrayWhenDisable = true;

	protected override void Awake ()
	{
		base.Awake ();
		if (SourceImage == null) {
			SourceImage = GetComponent<Image> ();
		}
	}

	public override void OnSelected ()
	{
		base.OnSelected ();
		ToolsExEVDATO.ImageGreyToggle(SourceImage,!GrayWhenDisable);
	}

	public override void OnUnselected ()
	{
		base.OnUnselected();
		ToolsExEVDATO.ImageGreyToggle(SourceImage,GrayWhenDisable);
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		SourceImage=null;
	}
}
