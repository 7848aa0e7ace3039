/*
 * BattleReportModel keeps the fetched reports, and the controller drives the battle report view
 * from server replies. Each fetch records its type, so a reply for any other type is dropped. The
 * first page rebuilds the view through filterReport, and later pages are appended. Every view call
 * is skipped while the view is closed, but the model is still updated.
 */
using System.Collections.Generic;
using Message;

/// <summary>
/// 战报列表数据: 个人/联盟战报, 当前已拉取的战报 (按时间从新到旧, 分页追加)
/// </summary>
public class BattleReportModel
{
	public bool isPresonReport = true;								// true 个人战报, false 联盟战报
	public List<WarReport> battleReport = new List<WarReport>();	// 当前类型已拉取的战报
	public int fetchType;											// 最近一次拉取的类型 (ReportType 的值 1..7)
}

/// <summary>
/// 战报控制器: 拉取战报列表/连续战报, 标记已读, 分享, 武将按站位排序
/// </summary>
public class BattleReportCtr : Controller<BattleReportCtr>
{
	public BattleReportView view;
	public WarReport guideReport;		// 新手引导推送的战报 (直接进入回放)

	private BattleReportModel _model;

	public BattleReportModel Model
	{
		get
		{
			// Created on first use, so reading Model after it was set to null gives a fresh, empty
			// model.
			if (_model == null)
				_model = new BattleReportModel();
			return _model;
		}
		set { _model = value; }
	}

	public override void initService()
	{
		base.initService();
		addMsgReceiver<ResFetchWarReport>(resFetchWarReport);
		addMsgReceiver<ResFetchMoreWarReport>(resFetchMoreWarReport);
	}

	private bool viewAlive()
	{
		// The view counts as open only while its root object exists.
		return view != null && view.RootObject != null;
	}

	/// <summary>武将按站位从前到后</summary>
	public int SortHeroInfoByLocation(WarHero obj1, WarHero obj2)
	{
		// Sorts ascending by pos for List.Sort, so pos 2 comes before pos 5.
		return obj1.pos.CompareTo(obj2.pos);
	}

	/// <summary>打开分享面板</summary>
	public void shareReport(string reportId, string title)
	{
		if (viewAlive())
		{
			view.shareCurReport(reportId, title);
		}
	}

	#region 协议
	/// <summary>拉取战报: type 1..7 (见 ReportType), time 为已有最后一条的时间 (0 从最新开始), count 条数</summary>
	public void reqFetchWarReport(int type, long time, int count)
	{
		Model.fetchType = type;
		ReqFetchWarReport req = new ReqFetchWarReport();
		req.type = type;
		req.time = time;
		req.count = count;
		sendMessage(req);
	}

	private void resFetchWarReport(RMessage msg)
	{
		ResFetchWarReport res = msg.deserialize<ResFetchWarReport>();
		// A failed reply, or one whose type differs from the last requested type, is ignored, so a
		// late reply for another tab cannot mix into the list.
		if (res.res != 0 || res.type != Model.fetchType)
		{
			return;
		}
		// This is decided before AddRange. An empty model means a first page, so the view's cell
		// lists are cleared and rebuilt instead of appended to.
		bool append = Model.battleReport.Count > 0;
		Model.battleReport.AddRange(res.reports);
		if (!viewAlive())
		{
			return;
		}
		if (append)
		{
			view.addReport(res.reports);
		}
		else
		{
			view.curBattleReportCellList.Clear();
			view.curMoreReportCellList.Clear();
			view.filterReport();
		}
	}

	/// <summary>标记已读: warReportId 为 0 时标记当前全部</summary>
	public void reqMarkReportRead(long warReportId)
	{
		ReqMarkWarReportRead req = new ReqMarkWarReportRead();
		req.warReportId = warReportId;
		sendMessage(req);
		// Only warReportId 0 with an open view updates local state here. A single report was
		// already flagged by openReport.
		if (warReportId != 0 || !viewAlive())
		{
			return;
		}
		foreach (WarReport report in Model.battleReport)
		{
			report.beRead = 1;
		}
		foreach (BattleReportCellComp cell in view.curBattleReportCellList)
		{
			cell.refreshRead();
		}
		foreach (MoreBattleReportCellComp cell in view.curMoreReportCellList)
		{
			cell.battleReportData.beRead = 1;
			cell.refreshRead();
		}
	}

	/// <summary>拉取同一地点的连续战报</summary>
	public void reqFetchMoreWarReport(WarReport report)
	{
		if (viewAlive())
		{
			view.getCurDisplayMoreReport(report);
		}
		ReqFetchMoreWarReport req = new ReqFetchMoreWarReport();
		req.warReportId = report.warReportId;
		sendMessage(req);
	}

	private void resFetchMoreWarReport(RMessage msg)
	{
		ResFetchMoreWarReport res = msg.deserialize<ResFetchMoreWarReport>();
		if (res.res == 0 && viewAlive())
		{
			view.displayMoreReport(new List<WarReport>(res.reports));
		}
	}
	#endregion
}
