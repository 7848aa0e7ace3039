/*
 * One row of the battle report list. It clones the view's report template under its own object
 * and, on demand, the extra report cells below it. Clicking more again collapses the extra cells.
 * onDisplay builds them from a fetched list, and after every change the scroll view is rebuilt at
 * the same scroll offset.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

/// <summary>
/// 战报列表的一行: 放一条战报 (模板 BattleReportView.ui_BattleReportCell), 展开时在其下放连续战报 (模板 ui_MoreBattleReportCell)
/// </summary>
public class BattleReportListCellComp : ComponentEx
{
	public WarReport curbattleReportInfo;
	private BattleReportCellComp reportCell;
	private List<GameObject> moreCells = new List<GameObject>();

	public void DoStart(GameObject go, WarReport report)
	{
		AutoSetGoProperty(this, go);
		curbattleReportInfo = report;
		BattleReportView view = SingletonEx<BattleReportCtr>.instance.view;
		reportCell = new BattleReportCellComp();
		reportCell.DoStart(addChild(view.ui_BattleReportCell), report, this);
		// Registered in the view's list so that marking all reports read can refresh this cell.
		view.curBattleReportCellList.Add(reportCell);
	}

	private GameObject addChild(Transform template)
	{
		// Each clone is activated and reset to unit scale and zero local position under this row,
		// so the layout pass can place it.
		GameObject item = GameObject.Instantiate(template.gameObject) as GameObject;
		item.SetActive(true);
		item.transform.SetParent(gameObject.transform);
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		return item;
	}

	/// <summary>点击"更多": 已展开则收起, 否则拉取连续战报</summary>
	public void onMoreClick()
	{
		if (moreCells.Count > 0)
		{
			clearMore();
			relayout();
			return;
		}
		SingletonEx<BattleReportCtr>.instance.reqFetchMoreWarReport(curbattleReportInfo);
	}

	/// <summary>显示连续战报</summary>
	public void onDisplay(List<WarReport> moreReport)
	{
		clearMore();
		BattleReportView view = SingletonEx<BattleReportCtr>.instance.view;
		for (int i = 0; i < moreReport.Count; i++)
		{
			// Skips this row's own report, which reportCell already shows.
			if (moreReport[i].warReportId == curbattleReportInfo.warReportId)
			{
				continue;
			}
			GameObject item = addChild(view.ui_MoreBattleReportCell);
			MoreBattleReportCellComp comp = new MoreBattleReportCellComp();
			comp.DoStart(item, moreReport[i]);
			view.curMoreReportCellList.Add(comp);
			moreCells.Add(item);
		}
		relayout();
	}

	private void clearMore()
	{
		List<MoreBattleReportCellComp> list = SingletonEx<BattleReportCtr>.instance.view.curMoreReportCellList;
		// The view's list is pruned first so it holds no destroyed cells. DestroyImmediate removes
		// the objects before relayout measures the children.
		list.RemoveAll(c => moreCells.Contains(c.gameObject));
		for (int i = 0; i < moreCells.Count; i++)
		{
			GameObject.DestroyImmediate(moreCells[i]);
		}
		moreCells.Clear();
	}

	private void relayout()
	{
		UIScrollRectEx scroll = SingletonEx<BattleReportCtr>.instance.view.ui_BattleReportListView.gameObject.GetComponent<UIScrollRectEx>();
		// The offset is saved before the rebuild and restored after it, so expanding or collapsing
		// does not make the list jump.
		float offset = scroll.GetOffset();
		scroll.EnableAllChildren();
		scroll.ReListChildern();
		scroll.Reposition(true, true);
		scroll.GotoOffset(offset);
	}
}
