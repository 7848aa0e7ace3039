/*
 * Wraps a Button as a check box, and each click flips IsCheck. The setter ignores an unchanged
 * value and asks the optional Group for permission. It then stores the value and runs CheckHandle,
 * which shows or hides the selectedImage child, updates the group's count and calls checkHandler.
 * A refused change is logged and leaves the state as it was.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICheckBox:BaseButton
{
	public int Type = 0; //标记值

	public UICheckBox(Button btn):base(btn)
	{
		DoStart (btn);
	}

	public GameObject gameObject{
		get{ return Btn.gameObject; }
	}

	public bool IsCheck{
		get{ return IsSign; }
		set{ 
			SafeSetIsCheck (value);
		}
	}

	public UnityEngine.UI.Graphic Target;

	public UICheckBoxGroup Group;

	public UnityEngine.Events.UnityAction<bool> checkHandler;

	protected override void DoStart (Button btn){ 
		base.DoStart (btn); 
		Target = ToolsEx.FindScriptInChilds<UnityEngine.UI.Graphic> (gameObject,"selectedImage");

		AddListener (onCheck);
	}

	void CheckHandle(bool isCheck)
	{
		if (Target != null) {
			Target.gameObject.SetActive (IsCheck);
		}
		if (Group != null) {
			Group.CheckHandle (this);
		}
		if (checkHandler != null) {
			checkHandler (isCheck);
		}
	}

	void onCheck()
	{
		IsCheck = !IsCheck;
	}

	void SafeSetIsCheck(bool isCheck)
	{ 
		if (IsSign == isCheck) {
			return;
		}
		if (Group == null || (Group != null && Group.IsPermitChangeTo (this, isCheck))) {
			// Stored before CheckHandle so that the group counts from the new value.
			IsSign = isCheck;
			CheckHandle (IsCheck);
		} else {
			Logger.err ("UICheckBoxGroup is not permit change the value of “isCheck”。");
		}
	} 

	public void onDestroy ()
	{
		if (Group != null) {
			Group.RemoveCheckBox (this);
		}
	}
}
