/*
 * Toggles object lists from the table's ChangeIndexCallback rather than from the select hooks:
 * when the sibling title is the table's CurrentTitle, SelectEnableList is activated and
 * UnselectEndbleList deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleEnbaleObjExtend : ZUITableTitleExtend
{
	public GameObject[] SelectEnableList = new GameObject[0];
	public GameObject[] UnselectEndbleList = new GameObject[0];
	
	protected override void Awake ()
	{
		base.Awake ();
		if (Owner!=null) {
			Owner.Owner.AddChangeIndexCallback(Select);
		}
	}
	
	void Select(int idx)
	{
		if(Owner==null||Owner.Owner==null)
			return;
		// Other tabs stop here, and nothing is undone when this tab loses selection.
		if(!Equals( Owner.Owner.CurrentTitle,Owner))
			return;
		foreach (var item in SelectEnableList) {
			if(item!=null)
				item.SetActive(true);
		}
		foreach (var item in UnselectEndbleList) {
			if(item!=null)
				item.SetActive(false);
		}
	}
	void Unselect()
	{
		
	}
	protected override void OnDestroy ()
	{
		base.OnDestroy();
		SelectEnableList=null;
		UnselectEndbleList=null;
	}
}
