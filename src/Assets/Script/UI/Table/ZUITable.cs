/*
 * Runs a tab strip of ZUITableTitle tabs, each optionally paired with a panel at the same index.
 * CurrentIndex picks the selected tab and the active panel, and SetViewByIndex applies it to every
 * tab on Start or SetCurrentIndex. Tab clicks go through ZUITableTitle, which updates LastTitle
 * and CurrentTitle here, then calls SetCurrentTitle and SetViewOfPanel. ChangeIndexCallback fires
 * after each applied change.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class ZUITable : MonoBehaviour
{
	public int CurrentIndex;	//是页签的序号
	//页签点击后，记录页签对象
	internal ZUITableTitle LastTitle;	//之前点击的页签对象
	internal ZUITableTitle CurrentTitle;	//当前点击的页签对象

	//被点击的tagTitle
	public List<ZUITableTitle> TableTitles = new List<ZUITableTitle>();
	public List<GameObject> TablePanels = new List<GameObject>();	//存放面板
	public Action<int> ChangeIndexCallback;	//变量页签序号回调函数
	public Action<int> onTapIndexCallBack;//点击下标回调

	//若隐藏则重新设置大小
	void Start ()
	{
		// When the first child is named TagImage, its height follows the count of active titles: 3
		// active titles give 3*90+120 = 390. If that child has no Image, the method returns before
		// the initial selection is applied.
		var tis = transform.GetChild(0);
		if (tis.name == "TagImage") {
			Image ig = tis.GetComponent<Image>();
			if(ig==null)
				return;
			int human=0;
			for(int ti=0;ti<TableTitles.Count;ti++)
			{
				if(TableTitles[ti].gameObject.activeSelf)
					human++;
			}
			(ig.transform.GetComponent<RectTransform>()).sizeDelta=new Vector2(26,human*90+120);

		}
		if (inited) {
			return;
		}
		inited = true;
		SetViewByIndex ();
	}
	bool inited = false;
	/// <summary>
	/// Set during SetViewByIndex so that each tab's UnSelect skips its own panel update and
	/// callback.
	/// </summary>
	internal bool lockView;

	/// <summary>
	/// 添加页签
	/// </summary>
	/// <param name="title"></param>
	/// <param name="panel"></param>
	/// <param name="toIndex"></param>
	public void AddTitle (ZUITableTitle title, GameObject panel = null, int toIndex = -1)
	{
		// Once the table is initialised, the new tab is unselected at once; before that,
		// SetViewByIndex sets its state later.
		if (inited) {			
			title.UnSelect ();
		}
		if (toIndex < 0) {
			toIndex = TableTitles.Count;
		}
		// A negative index appends; a larger one is clamped to the end.
		toIndex = Mathf.Clamp (toIndex, 0, TableTitles.Count);
		TableTitles.Insert (toIndex, title);
		if (panel != null) {
			// Pads with nulls so the panel shares the tab's index: with no panels, toIndex 1 gives
			// [null, panel].
			while (TablePanels.Count < toIndex) {
				TablePanels.Add (null);
			}
			TablePanels.Insert (toIndex, panel);
		}
	}

	/// <summary>
	/// 根据索引页签进行选中
	/// </summary>
	void SetViewByIndex ()
	{
		lockView = true;
		// An out-of-range CurrentIndex leaves every tab unselected and every panel hidden.
		for (int i = 0; i < TableTitles.Count; i++) {
			if (CurrentIndex == i) {
				TableTitles [i].Select ();
				if (TablePanels.Count > i && TablePanels [i] != null) {
					TablePanels [i].SetActive (true);
				}
			} else {
				TableTitles [i].UnSelect ();
				if (TablePanels.Count > i && TablePanels [i] != null) {
					TablePanels [i].SetActive (false);
				}
			}
		}
		if (ChangeIndexCallback != null) {
			ChangeIndexCallback (CurrentIndex);
		}
		lockView = false;
	}
	//设置内容的可视性
	internal void SetViewOfPanel ()
	{
		for (int i = 0; i < TableTitles.Count; i++) {
			if (TablePanels.Count > i && TablePanels [i] != null) {
				TablePanels [i].SetActive (CurrentIndex == i);
			}
		}
	}

	/// <summary>
	/// 页签切换的下标
	/// </summary>
	/// <param name="index"></param>
	public void SetCurrentIndex (int index)
	{
		if (CurrentIndex == index && inited) {
			return;
		}
		inited = true;
		// Cleared so that the Select below leaves LastTitle null and CurrentTitle on the chosen
		// tab, and the next click unselects this tab rather than an older one.
		LastTitle = CurrentTitle = null;
		CurrentIndex = index;
		SetViewByIndex ();
	}

	/// <summary>
	/// 设置当前页签
	/// </summary>
	/// <param name="title"></param>
	internal void SetCurrentTitle (ZUITableTitle title)
	{
		// Matches by Equals and takes the first hit; an unknown title leaves CurrentIndex
		// unchanged.
		for (int i = 0; i < TableTitles.Count; i++) {
			if (TableTitles [i].Equals (title)) {
				CurrentIndex = i;
				break;
			}
		}
	}

	/// <summary>
	/// 添加改变页签时的处理函数
	/// </summary>
	/// <param name="callback"></param>
	public void AddChangeIndexCallback(Action<int>callback)
	{
		ChangeIndexCallback += callback;
	}

	/// <summary>
	/// 移除改变页签时的处理函数
	/// </summary>
	/// <param name="callback"></param>
	public void RemoveChangeIndexCallback(Action<int> callback)
	{
		ChangeIndexCallback -= callback;
	}
	public void OnDestroy()
	{
		LastTitle=null;
		CurrentTitle=null;
		ChangeIndexCallback=null;
		if(TableTitles!=null)
		{
			TableTitles.Clear();
			TableTitles=null;
		}
		if(TablePanels!=null)
		{
			TablePanels.Clear();
			TablePanels=null;
		}
	}
}
