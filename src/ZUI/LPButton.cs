/*
 * Button wrapper that also gets a ProgressValue on the button's GameObject during DoStart; Begin
 * starts that value's repeating tick when one is present.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;

public class LPButton : BaseButton
{

	private ProgressValue valueObj;

	public LPButton(Button btn) : base(btn)
	{
	}

	protected override void DoStart(Button btn)
	{
		base.DoStart(btn);
		valueObj = btn.gameObject.getOrAddComponent<ProgressValue>();
	}


	public void Begin()
	{
		if (valueObj != null)
		{
			valueObj.Begin();
		}

	}
}
