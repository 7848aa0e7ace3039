/*
 * Keeps the number of checked ZUICheckBox members between MinOnLen and MaxOnLen. Boxes register
 * themselves in Awake. Start clamps the limits and corrects the initial states, and
 * NotifyBoxChange, called from each box's isOn setter, corrects every later change.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZUICheckBoxGroup : MonoBehaviour
{
	public int MinOnLen = 0;//最小为展示的数据
	[Header("MaxOnLen必须大于等于MinOnLen")]
	public int MaxOnLen = 1;
	/// <summary>
	/// When a box is turned on past MaxOnLen, true turns another checked box off and false turns
	/// the new box back off.
	/// </summary>
	public bool CanOverWirte = true;
	private List<ZUICheckBox> boxList = new List<ZUICheckBox>();
	// Use this for initialization
	void Start()
	{
		MinOnLen = Mathf.Max(0, MinOnLen);
		if (MaxOnLen < MinOnLen)
			MaxOnLen = MinOnLen;
		// Walks the boxes in list order, turning them off until at most MaxOnLen are on, then on
		// until at least MinOnLen are; the count is recomputed on each pass and each walk stops at
		// the end of the list.
		int i = 0;
		//确认展示
		while (GetOnBoxLen() > MaxOnLen)
		{
			boxList[i].isOn = false;
			i++;
			if (i >= boxList.Count)
				break;
		}
		i = 0;
		//确认不展示
		while (GetOnBoxLen() < MinOnLen)
		{
			boxList[i].isOn = true;
			i++;
			if (i >= boxList.Count)
				break;
		}
	}
	internal void NotifyBoxChange(ZUICheckBox box)
	{
		if (box.isOn)
		{
			if (GetOnBoxLen() > MaxOnLen)
			{
				//可以覆盖
				if (CanOverWirte)
				{
					// Turns off the first other checked box in list order; e.g. with MaxOnLen 1,
					// checking B while A is on unchecks A.
					foreach (ZUICheckBox temp in boxList)
					{
						if (temp != box && temp.isOn)
						{
							temp.isOn = false;
							break;
						}
					}
				}
				else
				{
					box.isOn = false;
				}
			}
		}
		else
		{
			// A box turned off below MinOnLen is turned back on; e.g. with MinOnLen 1 the last
			// checked box can't be unchecked.
			if (GetOnBoxLen() < MinOnLen)
			{
				box.isOn = true;
			}
		}
	}
	/// <summary>
	/// A box that is already listed is ignored.
	/// </summary>
	internal void AddCheckBox(ZUICheckBox checkBox)
	{
		foreach (ZUICheckBox temp in boxList)
		{
			if (temp == checkBox)
				return;
		}
		boxList.Add(checkBox);
	}
	//获取选中的chechbox数量
	public int GetOnBoxLen()
	{
		int temp = 0;
		foreach (ZUICheckBox box in boxList)
		{
			if (box.isOn)
				temp++;
		}
		return temp;
	}
	//获取未选中的box数据
	public int GetOffBoxLen()
	{
		return boxList.Count - GetOnBoxLen();
	}
	//全选
	public void checkAll()
	{
		// Each assignment goes through NotifyBoxChange, so the limits still apply; e.g. with
		// MaxOnLen 1 only one box ends up on.
		foreach (ZUICheckBox box in boxList)
		{
			box.isOn = true;
		}
	}
	//取消选中
	public void UncheckAll()
	{
		foreach (ZUICheckBox box in boxList)
		{
			box.isOn = false;
		}
	}
	//获取所有选中的checkbox的列表
	public List<ZUICheckBox> getAllChecked()
	{
		List<ZUICheckBox> ret = new List<ZUICheckBox>();
		foreach (ZUICheckBox checkBox in boxList)
		{
			if (checkBox.isOn){
                ret.Add(checkBox);
			}
		}
		return ret;
	}
}
