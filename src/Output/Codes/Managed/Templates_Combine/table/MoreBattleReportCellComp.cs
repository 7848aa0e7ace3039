/*
 * Binds one extra report to its row through BattleReportCellComp.showReport. Opening it goes
 * through the same openReport path, so the read flag, the server request and the detail view
 * behave as in the main cells.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

/// <summary>
/// 展开的连续战报中的一条: 结果图, 双方, 地点, 时间, 未读标记; 点击查看详情
/// </summary>
public class MoreBattleReportCellComp : ComponentEx
{
	public Image ui_ResultImage;
	public Text ui_TitleText;
	public Text ui_LocationText;
	public Text ui_TimeText;
	public Transform ui_NewImage;
	public Button ui_ChakanButton;

	public WarReport battleReportData;

	public void DoStart(GameObject go, WarReport report)
	{
		AutoSetGoProperty(this, go);
		battleReportData = report;
		BattleReportCellComp.showReport(report, ui_ResultImage, ui_TitleText, ui_LocationText, ui_TimeText);
		refreshRead();
		if (ui_ChakanButton != null)
		{
			ui_ChakanButton.onClick.RemoveAllListeners();
			ui_ChakanButton.onClick.AddListener(onChakan);
		}
	}

	public void refreshRead()
	{
		if (ui_NewImage != null)
		{
			// The marker shows while beRead is 0. reqMarkReportRead(0) sets the flag and calls
			// this method to hide the marker.
			ui_NewImage.gameObject.SetActive(battleReportData.beRead == 0);
		}
	}

	private void onChakan()
	{
		BattleReportCellComp.openReport(battleReportData);
		refreshRead();
	}
}
