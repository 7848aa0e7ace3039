/*
 * Fills one report row from a WarReport and wires its view and more buttons.
 * MoreBattleReportCellComp reuses the static showReport and openReport, so both kinds of row look
 * and behave alike. The more button only forwards to the owning BattleReportListCellComp, which
 * decides whether to fetch or to collapse.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

/// <summary>
/// 战报列表里的一条战报: 结果图, 双方, 地点, 时间, 未读标记; 查看详情, 展开连续战报
/// </summary>
public class BattleReportCellComp : ComponentEx
{
	public Image ui_ResultImage;
	public Text ui_TitleText;
	public Text ui_LocationText;
	public Text ui_TimeText;
	public Transform ui_NewImage;
	public Button ui_ChakanButton;
	public Button ui_MoreButton;
	public Text ui_MoreText;

	public WarReport battleReportData;
	private BattleReportListCellComp owner;

	public void DoStart(GameObject go, WarReport report, BattleReportListCellComp listCell)
	{
		AutoSetGoProperty(this, go);
		battleReportData = report;
		owner = listCell;
		showReport(report, ui_ResultImage, ui_TitleText, ui_LocationText, ui_TimeText);
		refreshRead();
		if (ui_ChakanButton != null)
		{
			// Listeners are cleared first, so each button calls only this cell's handler even if
			// DoStart runs again on the same object.
			ui_ChakanButton.onClick.RemoveAllListeners();
			ui_ChakanButton.onClick.AddListener(chakanReport);
		}
		if (ui_MoreButton != null)
		{
			// The more button and its text appear only when restCount is above 0. For example,
			// restCount 3 gives the text "+3".
			ui_MoreButton.gameObject.SetActive(report.restCount > 0);
			ui_MoreButton.onClick.RemoveAllListeners();
			ui_MoreButton.onClick.AddListener(onMore);
		}
		if (ui_MoreText != null)
		{
			ui_MoreText.text = report.restCount > 0 ? "+" + report.restCount : string.Empty;
		}
	}

	public void refreshRead()
	{
		if (ui_NewImage != null)
		{
			ui_NewImage.gameObject.SetActive(battleReportData.beRead == 0);
		}
	}

	/// <summary>查看战报详情 (未读的先标记已读)</summary>
	public void chakanReport()
	{
		openReport(battleReportData);
		refreshRead();
	}

	private void onMore()
	{
		owner.onMoreClick();
	}

	public static void openReport(WarReport report)
	{
		// The flag is set locally before the request, so refreshRead can hide the marker at once.
		// The server is told only on the first open.
		if (report.beRead == 0)
		{
			report.beRead = 1;
			SingletonEx<BattleReportCtr>.instance.reqMarkReportRead(report.warReportId);
		}
		SingletonEx<BattleReportCtr>.instance.view.chaKanZhanbao(report);
	}

	/// <summary>战报概要: 结果图, "进攻方 VS 防守方", "星球 地块名(x,y)", 时间</summary>
	public static void showReport(WarReport report, Image result, Text title, Text location, Text time)
	{
		if (result != null)
		{
			SingletonTemplate<Res>.Singleton.SetImageSprite(result, ToolsEx.battleReportResult(ToolsEx.getReprotResultType(report)));
		}
		if (title != null)
		{
			string atk = report.atkUser != null ? report.atkUser.userName : string.Empty;
			// A missing user leaves that side empty, so the title can read " VS " followed by just
			// one name.
			string dfd = report.dfdUser != null ? report.dfdUser.userName : string.Empty;
			title.text = atk + " VS " + dfd;
		}
		if (location != null)
		{
			string tileName = report.tiledName;
			// Without a tile name, the land name table is looked up by tiledType. Name N at level
			// 3 gives "NLv.3", with no space. An unknown land or star adds nothing.
			if (string.IsNullOrEmpty(tileName))
			{
				t_landNameBean land = BeanFactory.getLandNameBeanById(report.tiledType);
				tileName = land != null ? land.name + "Lv." + land.level : string.Empty;
			}
			t_starDesBean star = BeanFactory.getStarDesBean(report.starId);
			location.text = (star != null ? star.name + " " : string.Empty) + tileName + "(" + report.x + "," + report.y + ")";
		}
		if (time != null)
		{
			time.text = ToolsEx.getTimeStr(report.time);
		}
	}
}
