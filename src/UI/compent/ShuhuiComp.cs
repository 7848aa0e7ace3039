/*
 * Runs the resource recovery panel. DoStart, called once, rebinds the buttons and creates the
 * confirmation component. displayView, called on each opening, starts the deadline countdown and
 * rebuilds four slider rows (steel, crystal, H and water), each paired by index with an
 * ExchangeData entry. refreshView copies each row's amount into its entry, sums the amounts into
 * curNum and passes that sum to the other rows so their clamping uses it. The OK button opens the
 * confirmation only once curNum reaches limitNum; confirming sends exchangeDateList through
 * ReqCtr.reqShuhui, and onShuhuiSuc closes the panel.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class ShuhuiComp : ComponentEx {
	[AutoBind("./ButtonTop/CloseBuuton")]
	public Button ui_FrameClose;

	[AutoBind("./ButtonTop/TitleTxt")]
	public Text ui_titleText;

	[AutoBind("./InfoPanel/OkButton")]
	public Button ui_okButton;

	[AutoBind("./LeftInfoPanel/TimeText")]
	public Text ui_TimeText;

	[AutoBind("./LeftInfoPanel/CloseButton")]
	public Button ui_closeButton;

	[AutoBind("./LeftInfoPanel/ContentText")]
	public Text ui_contentText;

	[AutoBind("./LeftInfoPanel/ShuhuiTipBtn")]
	public Button ui_ShuhuiTipBtn;

	[AutoBind("./SliderCellPanel", AutoBindAttribute.InitState.NotInit, false)]
	public Transform ui_SliderCellPanel;

	[AutoBind("./LeftInfoPanel/ResListPanel", AutoBindAttribute.InitState.NotInit, false)]
	public Transform ui_ResListPanel;

	[AutoBind("./ConfirmShuhuiPanel", AutoBindAttribute.InitState.NotInit, false)]
	public Transform ui_ConfirmShuhuiPanel;


	private ConfirmShuhuiComp confirmShuhuiComp;

	private GameObject curGo;

	private int curNum, limitNum;

	private List<ShuhuiResComp> shuhuiResList;

	/// <summary>
	/// Kept in the same order as shuhuiResList so refreshView can match entries by index; this list
	/// is the payload of the recovery request.
	/// </summary>
	public List<ExchangeData> exchangeDateList;

	/// <summary>
	/// TimeInfoMgr id of the deadline countdown; remainTime holds the seconds that countdown shows.
	/// </summary>
	private long shuhuiTimeId;

	private long remainTime;


	public void DoStart(GameObject go) {
		AutoSetGoProperty (this, go);

		curGo = go;

		// Removing all listeners first means a repeated DoStart call does not add a second handler
		// to any button.
		ui_FrameClose.onClick.RemoveAllListeners ();
		ui_FrameClose.onClick.AddListener (onClose);

		ui_closeButton.onClick.RemoveAllListeners ();
		ui_closeButton.onClick.AddListener (onClose);

		ui_ShuhuiTipBtn.onClick.RemoveAllListeners ();
		ui_ShuhuiTipBtn.onClick.AddListener (onTip);

		ui_okButton.onClick.RemoveAllListeners ();
		ui_okButton.onClick.AddListener (onShuhui);

		ui_okButton.transform.FindChild ("Text").GetComponent<Text> ().text = BeanFactory.getLanguageContent (10332);

		ui_titleText.text = BeanFactory.getLanguageContent (10331);

		shuhuiResList = new List<ShuhuiResComp> ();

		exchangeDateList = new List<ExchangeData> ();

		confirmShuhuiComp = new ConfirmShuhuiComp ();
		confirmShuhuiComp.DoStart (ui_ConfirmShuhuiPanel.gameObject);

		// The button starts in the same greyed state that refreshView uses while the total is
		// below limitNum.
		ui_okButton.gameObject.GetComponent<Image>().ImageGreyToggle(true);
	}

	/// <summary>
	/// 关闭
	/// </summary>
	void onClose() {
		Singleton<TimeInfoMgr>.instance.StopTimer (shuhuiTimeId);

		curGo.SetActive (false);

	}

	/// <summary>
	/// 回收
	/// </summary>
	void onShuhui() {

		// Only a total at or above limitNum opens the confirmation popup, which lists the current
		// rows. Below that a notice is shown and nothing is sent.
		if (curNum >= limitNum) {

			confirmShuhuiComp.displayView (shuhuiResList);
			SingletonEx<CommonCtr>.instance.showThirdView(ui_ConfirmShuhuiPanel, BeanFactory.getLanguageContent (10066))
				.setType(PopupType.DoubleBtn)
				.setOk(null, onConfirm);

		} else {

			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801095), 2f, true);

		}

	}

	void onConfirm() {
		SingletonEx<ReqCtr>.instance.reqShuhui (Message.EnumShuhuiType.resource, exchangeDateList);
	}

	/// <summary>
	/// 说明
	/// </summary>
	void onTip() {
		SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn (19815009, 19815030);
	}

	public void onShuhuiSuc() {
		onClose ();
	}

	public void displayView() {

		curGo.SetActive (true);

		// The old countdown is stopped first so that reopening the panel does not run two
		// countdowns.
		Singleton<TimeInfoMgr>.instance.StopTimer (shuhuiTimeId);
		if (SingletonEx<DataMgr>.instance.user.redeemDeadline - TimeUtils.currentMilliseconds() > 0) {
			// Both values are in milliseconds. For example, 90500 ms left gives 90 seconds after
			// integer division.
			remainTime = (SingletonEx<DataMgr>.instance.user.redeemDeadline - TimeUtils.currentMilliseconds()) / 1000;
			shuhuiTimeId = Singleton<TimeInfoMgr>.instance.AddTimer (1, displayTime);
		} else {
			ui_TimeText.text = BeanFactory.getLanguageContent (10337) + "<color=white>00:00:00</color>";
		}

		// DestroyImmediate removes the child at once, so i-- keeps the loop on index 0 until the
		// panel is empty.
		for (int i = 0; i < ui_ResListPanel.childCount; i++) {
			DestroyImmediate (ui_ResListPanel.GetChild (i).gameObject);	
			i--;
		}

		curNum = 0;
		// Example: a warehouse of 50000 and a bean 90 value of 2000 give 50000 * 0.2 = 10000; the
		// int cast drops any fraction.
		limitNum = (int)(SingletonEx<DataMgr>.instance.user.warehouse * ((float)BeanFactory.getAnythingBean (90).value / (float)10000));

		exchangeDateList.Clear ();
		shuhuiResList.Clear ();

		// Rows are made in the fixed order steel, crystal, H, water, and each exchangeData gets
		// the same type so the two lists line up.
		for (int i = 0; i < 4; i++) {
			GameObject cell = Instantiate (ui_SliderCellPanel.gameObject);
			cell.transform.SetParent (ui_ResListPanel);
			cell.transform.localPosition = Vector3.zero;
			cell.transform.localScale = Vector3.one;
			cell.SetActive (true);

			ShuhuiResComp resComp = new ShuhuiResComp ();
			ExchangeData exchangeData = new ExchangeData ();
			exchangeData.num = 0;

			if (i == 0) {
				resComp.DoStart (cell, EnumResourceType.steel, curNum, limitNum);
				exchangeData.type = EnumResourceType.steel;
			} else if (i == 1) {
				resComp.DoStart (cell, EnumResourceType.crystal, curNum, limitNum);
				exchangeData.type = EnumResourceType.crystal;
			} else if (i == 2) {
				resComp.DoStart (cell, EnumResourceType.H, curNum, limitNum);
				exchangeData.type = EnumResourceType.H;
			} else if (i == 3) {
				resComp.DoStart (cell, EnumResourceType.water, curNum, limitNum);
				exchangeData.type = EnumResourceType.water;
			}

			exchangeDateList.Add (exchangeData);

			shuhuiResList.Add (resComp);
		}

		ui_contentText.text = BeanFactory.getLanguageContent(10333) + "  <color=white>" + curNum + "</color>/" + limitNum;

	}

	/// <summary>
	/// 刷新资源滑动条
	/// </summary>
	/// <param name="type">Type.</param>
	public void refreshView(EnumResourceType type) {
		int total = 0;
		for (int i = 0; i < shuhuiResList.Count; i++) {
			// Entries and rows are matched by index, which holds because displayView adds both in
			// the same loop iteration.
			exchangeDateList [i].num = shuhuiResList [i].curResNum;
			total += shuhuiResList [i].curResNum;
		}
		curNum = total;

		// The row whose type was passed in is skipped; ShuhuiResComp updates its own curToNum in
		// its slider handler.
		for (int i = 0; i < shuhuiResList.Count; i++) {
			if (shuhuiResList [i].curType != type) {
				shuhuiResList [i].refreshResTo (curNum);
			}
		}

		// The button turns active at or above the limit and grey below it, matching the check in
		// onShuhui.
		if (curNum >= limitNum) {
			ui_okButton.gameObject.GetComponent<Image>().ImageGreyToggle(false);
		} else {
			ui_okButton.gameObject.GetComponent<Image>().ImageGreyToggle(true);
		}

		ui_contentText.text = BeanFactory.getLanguageContent (10333) + "  <color=white>" + curNum + "</color>/" + limitNum;
	}

	void displayTime() {
		// remainTime is decremented before the check. A start of 3 shows 2, then 1, then the zero
		// text on the third tick, when the timer stops.
		remainTime -= 1;

		// A destroyed text means the panel is gone, so the countdown is stopped instead of written
		// to.
		if (ui_TimeText == null) {
			Singleton<TimeInfoMgr>.instance.StopTimer (shuhuiTimeId);
			return;
		}

		if (remainTime > 0) {
			ui_TimeText.text = BeanFactory.getLanguageContent (10335) + ": <color=white>" + ToolsEx.CoverttoCountdownWithDay ((int)remainTime) + "</color>";
		} else {
			ui_TimeText.text = BeanFactory.getLanguageContent (10337) + "<color=white>00:00:00</color>";
			Singleton<TimeInfoMgr>.instance.StopTimer (shuhuiTimeId);
		}
	}

}
