/*
 * Limits how many UICheckBox instances in a set may be checked, between Min and Max. The checked
 * count is kept step by step: AddCheckBox and RemoveCheckBox adjust it for checked boxes, and each
 * accepted change on a box calls CheckHandle. The bulk setters go through each box's IsCheck
 * setter, so each change is checked against the limits one at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICheckBoxGroup
{
	[Header("Max必须大于等于Min")]
	public int Max = 1;
	public bool CanOverWrite = true;

	public int Min = 0;

	public UnityEngine.Events.UnityAction<UICheckBox> onReachMin;
	public UnityEngine.Events.UnityAction<UICheckBox> onReachMax;
	public UnityEngine.Events.UnityAction<UICheckBox> onValueChange;

	/// <summary>
	/// box集合
	/// </summary>
	private List<UICheckBox> boxList = new List<UICheckBox>();

	private int mCurCheckCount;

	public int CurCheckCount{
		get{ return mCurCheckCount; }
		set {
			if (mCurCheckCount <= Min) {
			}
				
		}
	}

	public void DoStart ()
	{
		CurCheckCount = 0;
		// Min is raised to at least 0, then Max to at least Min: Min 3 with Max 1 becomes Max 3.
		Min = Mathf.Max (0, Min);
		if (Max < Min) {
			Max = Min;
		}
	}

	public void AddCheckBox (UICheckBox box)
	{
		boxList.Add (box);
		box.Group = this;
		if (box.IsCheck) {
			mCurCheckCount++;
		}
	}

	public void RemoveCheckBox (UICheckBox box)
	{
		boxList.Remove (box);
		if (box.IsCheck) {
			mCurCheckCount--;
		}
	}

	public void removeAllCheckBox ()
	{
		boxList.Clear ();
		mCurCheckCount = 0;
	}

	public bool IsPermitChangeTo (UICheckBox box, bool isCheck)
	{
		bool isPermit = true;
		if (isCheck == false) {
			// Unchecking is refused at or below Min: with Min 1 and one box checked, that box
			// cannot be unchecked.
			if (GetAllCheckCount () <= Min) {
				isPermit = false;
			}
		} else if (GetAllCheckCount () >= Max && CanOverWrite) {
			isPermit = false;
			if (onReachMax != null) {
				onReachMax (box);
			}
		}


		return isPermit;
	}

	public void CheckHandle (UICheckBox box)
	{
		// Runs after the box has stored its new value, so the step's sign matches that value.
		if (box.IsCheck) {
			mCurCheckCount++;
		} else {
			mCurCheckCount--;
		}

		if (onValueChange != null) {
			onValueChange (box);
		}
	}

	/// <summary>
	/// 全部选中
	/// </summary>
	public void setAllCheck ()
	{
		setAllIsCheck (true);
	}

	/// <summary>
	/// 全部取消
	/// </summary>
	public void setAllUnCheck ()
	{
		setAllIsCheck (false);
	}

	/// <summary>
	/// 设置全部状态
	/// </summary>
	/// <param name="isCheck"></param>
	public void setAllIsCheck (bool isCheck)
	{ 
		// Each assignment is checked for permission in list order: with Max 2 and four unchecked
		// boxes, setAllCheck checks the first two, and the other two are refused and logged.
		foreach (var box in boxList) {
			box.IsCheck = isCheck;
		} 
	}

	public void setIsCheck (int index, bool isCheck = true)
	{
		// Indexes at or past the end are ignored.
		if (index < boxList.Count) {
			var box = boxList [index]; 
			box.IsCheck = isCheck;
		}
	}

	public void setTypeIsCheck (bool isCheck, params int[] types)
	{
		// An empty types list does nothing.
		if (types.Length > 0) {
			foreach (var box in boxList) {
				foreach (var item in types) {
					if (box.Type == item) {
						box.IsCheck = isCheck;
					}
				}
			}
		}
	}

	/// <summary>
	/// 获取已勾选个数
	/// </summary>
	/// <returns></returns>
	public int GetAllCheckCount ()
	{
		// Returns the tracked count; GetIsCheckCount rescans the boxes instead.
		return CurCheckCount;
	}

	/// <summary>
	/// 获取未勾选个数
	/// </summary>
	/// <returns></returns>
	public int GetAllUnCheckCount ()
	{
		return boxList.Count - CurCheckCount;
	}
	/// <summary>
	/// 获取勾选的个数
	/// </summary>
	/// <returns></returns>
	public int GetIsCheckCount (bool isCheck)
	{
		int count = 0;
		foreach (var box in boxList) {
			if (box.IsCheck == isCheck) {
				count++;
			}
		}
		return count;
	}

	public int GetTypeCheckCount (int type)
	{
		return GetTypeIsCheckCount (true, type);
	}

	public int GetTypeUnCheckCount (int type)
	{
		return GetTypeIsCheckCount (false, type);
	}

	public int GetTypeIsCheckCount (bool isCheck, int type)
	{
		int count = 0;
		foreach (var box in boxList) {
			if (box.Type == type && box.IsCheck == isCheck) {
				count++;
			}
		}
		return count;
	}

	public void Reset ()
	{
		onReachMin = null;
		onReachMax = null;
		onValueChange = null;
		CurCheckCount = 0;
	}
}
