/*
 * A ContentSizeFitter whose automatic layout passes can be switched off. SetLayoutAndClose fits
 * once on both axes, and later layout calls then do nothing until AutoLayout is set true again.
 */
using UnityEngine.UI;
using UnityEngine;

public class ZUIContentSizeFitter : ContentSizeFitter
{
	private bool mAutoLayout = true;

	public ContentSizeFitter.FitMode horizontalFit
	{
		get{ return m_HorizontalFit; }
		set{ m_HorizontalFit = value;}
	}

	public ContentSizeFitter.FitMode verticalFit
	{
		get{ return m_VerticalFit; }
		set{ m_VerticalFit = value;}
	}

	public bool AutoLayout
	{
		get{return mAutoLayout;}
		set{mAutoLayout = value;}
	}



	public override void SetLayoutHorizontal()
	{
		if (mAutoLayout)
			base.SetLayoutHorizontal ();
	}

	public override void SetLayoutVertical()
	{
		if (mAutoLayout)
			base.SetLayoutVertical ();
	}

	public void SetLayoutAndClose()
	{
		base.SetLayoutHorizontal ();
		base.SetLayoutVertical ();
		mAutoLayout = false;

	}
}
