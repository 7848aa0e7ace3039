/*
 * Shows the detail view of one chronicle record: its description, progress or the unions that
 * finished it, and the functions and awards it opens. DoStart binds the UI fields and button
 * listeners and must run first. displayView then stores the record in curInfo and runs displayDes,
 * displayJindu, displayFinishUnion, displayAward and refreshView in that order, each re-reading
 * the chronicle bean by curInfo's id. The panels are resized to their content before refreshView
 * repositions the scroll view. While a task is running, displayJindu starts a repeating timer
 * whose id sits in timeId; displayTime counts remainTime down and requests a refresh when it hits
 * zero.
 */
using System;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class GalaxyInfoComp: ComponentEx
{

	public Button ui_CloseBtn;							//关闭按钮

	public Text ui_TitleInfoText;							//星系记录标题

	public UIScrollRectEx ui_ContentInfoScrollview;				//星系记录详情

	public Transform ui_ShuomingPanel;						//说明面板
	public Text ui_InfoText;									//说明绍文本

	public Text ui_IsCompleteText;							//已完成
	public Text ui_TaskInfoText;								//人物展示文本


	public Transform ui_JinduPanel;                           //进度面板
	public Slider ui_ProgressSlider;                          //进度条
	public Text ui_JinduText;                                 //进度文本文字
	public Text ui_CompleteTime;                              //完成时间
	public Text ui_ProgressText;                              //进度文本



	public Transform ui_FinishUnionPanel;						//军团领取面板
	public Text ui_FinishTitleText;							//军团领取 文字标题
	public Text ui_FinishTimeText;							//完成时间
	public Text ui_UnionCell;								//军团的Cell
	public Transform ui_UnionYaosaiCell;						//要塞Cell
	public Transform ui_UnionPanel;							//军团列表

	public Transform ui_FunctionPanel;						//玩法面板
	public Text ui_FunctionTitleText;							//【玩法开启】标题文字
	public Transform ui_FunctionCell;							//玩法cell
	public Transform ui_FunctionListPanel;					//开启玩法面板

	public Transform ui_AwardPanel;								//奖励面板
	public Text ui_AwardTitleText;								//【奖励】标题文字
	public Transform ui_AwardCell;							//奖励物品节点
	public Transform ui_AwardListPanel;						//奖励物品面板

	public Transform ui_JinxingTip;							//进行中tips提示
	public Text ui_JinxingTipText;							//进行中文本
	public Button ui_AwardButton;							//领取奖励按钮
	public Text ui_AwardBtnText;								//领取按钮文字

	public GalaxyInfoComp ()
	{

	}

	/// <summary>
	/// Set only by displayView. onGetAward and every display method read it, so none of them may
	/// run before displayView.
	/// </summary>
	GalaxyInfo curInfo;

	/// <summary>
	/// Id of the running countdown. It is stopped before a new one starts, so at most one countdown
	/// per component is left registered.
	/// </summary>
	long timeId;
	public void DoStart(GameObject go)
	{
		this.AutoSetGoProperty<GalaxyInfoComp>(this,go);
		ui_InfoText.text = BeanFactory.getLanguageContent(10317);
		ui_FunctionTitleText.text = BeanFactory.getLanguageContent (10318);
		ui_AwardTitleText.text = BeanFactory.getLanguageContent (10228);
		ui_IsCompleteText.text = BeanFactory.getLanguageContent (10315);
		ui_AwardBtnText.text = BeanFactory.getLanguageContent (10319);
		// Removing before adding keeps repeated DoStart calls from stacking onClose. The award
		// button clears all of its listeners instead.
		ui_CloseBtn.onClick.RemoveListener(onClose);
		ui_CloseBtn.onClick.AddListener(onClose);
		ui_AwardButton.onClick.RemoveAllListeners ();
		ui_AwardButton.onClick.AddListener (onGetAward);

	}

	void onGetAward()
	{
		// Only sends the claim request for the shown chronicle id; this method does not change the
		// view.
		SingletonEx<ReqCtr>.instance.reqGetChronicleReward (curInfo.baseInfo.cId);
	}

	public void displayView(GalaxyInfo galaxyInfo)
	{
		curInfo = galaxyInfo;

		// The panel sizes set by these calls must exist before refreshView re-lays out the scroll
		// view.
		displayDes ();

		displayJindu ();

		displayFinishUnion ();

		displayAward ();

		refreshView ();
	}

	void displayDes()
	{
		ui_ShuomingPanel.gameObject.SetActive(true);

		t_chronicleBean chronicleBiean = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);

		ui_TitleInfoText.text = chronicleBiean.name;
		//目标数据替换 显示
		string tar = chronicleBiean.target_display;
		// The split parts become the format arguments of objectiveDescription, e.g. target_display
		// "5+3" fills {0} with "5" and {1} with "3".
		string[] target = tar.split ('+');
		string[] allTaskStr = target;
		string targetStr = string.Empty;
		if (allTaskStr != null && allTaskStr.Length>0) {
			targetStr = "<color=#FFD964>【" + BeanFactory.getLanguageContent (10226) + "】: </color><color=white>" + string.Format(chronicleBiean.objectiveDescription, allTaskStr) +"</color>";
		} else {
			targetStr =  "<color=#FFD964>【" + BeanFactory.getLanguageContent (10226) + "】: </color><color=white>" + chronicleBiean.objectiveDescription +"</color>";
		}


		ui_TaskInfoText.text = chronicleBiean.targetDescription + "\n"+ targetStr ;

		// For chronicle id 100008, the whole text is replaced with a version that appends one more
		// highlighted line.
		if (curInfo.baseInfo.cId == 100008) {
			ui_TaskInfoText.text = chronicleBiean.targetDescription + "\n"+ targetStr +"\n<color=#FFD964>【"+BeanFactory.getLanguageContent(10228)+"】: </color><color=white>" + BeanFactory.getLanguageContent(16010014) +"</color>";
		}


		// Grows the text to its content height so the panel below can be sized from it.
		ui_TaskInfoText.FixTextBoundsToItsContent (false,true,0f);


		Vector2 s = ui_ShuomingPanel.GetComponent<RectTransform> ().sizeDelta;

		// Panel height is the text's distance from the top plus 5 plus the text height, e.g. text
		// at y -40 with height 60 gives 105.
		ui_ShuomingPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (s.x, Math.Abs(ui_TaskInfoText.transform.localPosition.y) + 5f + ui_TaskInfoText.GetComponent<RectTransform>().sizeDelta.y);



	}

	void displayJindu()
	{
		// The progress panel and the finish-union panel are exclusive: isProgressBar shows one and
		// displayFinishUnion shows the other.
		ui_JinduPanel.gameObject.SetActive(curInfo.baseInfo.isProgressBar);

		t_chronicleBean chronicleBiean = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);

		if (ui_JinduPanel.gameObject.activeSelf) {
			ui_JinduText.text = BeanFactory.getLanguageContent (10323);
			// The label shows rate as a percent of targetValue, e.g. rate 37 and targetValue 50
			// give 74%. The slider gets the same ratio as a float, 0.74.
			ui_ProgressText.text = (curInfo.baseInfo.rate*100/chronicleBiean.targetValue).ToString()+"%";
			ui_ProgressSlider.value = (float)curInfo.baseInfo.rate / (float)chronicleBiean.targetValue;

			// A completion time appears only once the task has left Unover. It shows finishTime
			// when finished, otherwise the deadline.
			if (SingletonEx<ChronicleCtr>.instance.getTaskStatus (curInfo) == TaskStatus.Unover) {
				ui_CompleteTime.gameObject.SetActive (false);
			} else {

				ui_CompleteTime.gameObject.SetActive (true);
				if (curInfo.baseInfo.isFinished) {
					ui_CompleteTime.text = BeanFactory.getLanguageContent (10324) + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime.ToString());
				} else {
					ui_CompleteTime.text = BeanFactory.getLanguageContent (10325) + ToolsEx.coverttoDatetimeStr(curInfo.deadline.ToString());
				}
			}
		}


		// Stops any earlier countdown before the state is decided, so a finished task or a newly
		// shown record inherits no running timer.
		Singleton<TimeInfoMgr>.instance.StopTimer (timeId);
		if (SingletonEx<ChronicleCtr>.instance.getTaskStatus (curInfo) == TaskStatus.Unover) {
			ui_IsCompleteText.gameObject.SetActive (false);
			ui_JinxingTip.gameObject.SetActive (true);
			ui_AwardButton.gameObject.SetActive (false);
			if (!curInfo.isUnlocked) {
				ui_JinxingTipText.text = BeanFactory.getLanguageContent (10313);
			}  else {
				// Whole seconds left until the deadline in milliseconds, e.g. 90,500 ms ahead
				// gives 90. A past deadline shows the expired text and starts no timer.
				remainTime = (curInfo.deadline - TimeUtils.currentMilliseconds ()) / 1000;
				if (remainTime < 0) {
					ui_JinxingTipText.text = BeanFactory.getLanguageContent (10322);
				} else {
					//任务开始倒计时
					Singleton<TimeInfoMgr>.instance.StopTimer (timeId);
					//启动下一个倒计时
					timeId = Singleton<TimeInfoMgr>.instance.AddTimer (1, displayTime);
				}
			}
		} else { //任务结束

			// Ended tasks: the completion label, tip and claim button are switched per status.
			switch (SingletonEx<ChronicleCtr>.instance.getTaskStatus (curInfo)) {
			case TaskStatus.OverFinishGet:
				ui_IsCompleteText.gameObject.SetActive (true);
				ui_JinxingTip.gameObject.SetActive (true);
				ui_JinxingTipText.text = BeanFactory.getLanguageContent (10320);

				ui_AwardButton.gameObject.SetActive (false);
				break;
			case TaskStatus.OverFinishUnget:
				ui_IsCompleteText.gameObject.SetActive (true);
				// With reward privilege the claim button replaces the tip; without it the tip
				// shows the completed text and no button.
				if (curInfo.rewardPrivilege) {
					ui_JinxingTip.gameObject.SetActive (false);
				
					ui_AwardButton.gameObject.SetActive (true);
				} else {
					ui_JinxingTip.gameObject.SetActive (true);
					ui_JinxingTipText.text = BeanFactory.getLanguageContent (10315);
				
					ui_AwardButton.gameObject.SetActive (false);
				}
				break;
			case TaskStatus.OverUnfinish:
				ui_IsCompleteText.gameObject.SetActive (false);
				ui_JinxingTip.gameObject.SetActive (true);
				ui_JinxingTipText.text = BeanFactory.getLanguageContent (10322);
				ui_AwardButton.gameObject.SetActive (false);
				break;
			default:
				break;
			}
		}
	}

	long remainTime;
	/// <summary>
	/// Each tick lowers remainTime by one and writes the countdown. When it reaches zero, the tick
	/// shows 00:00:00, stops its own timer and asks the server to refresh this chronicle id.
	/// </summary>
	void displayTime()
	{
		remainTime--;
		if (remainTime > 0) {
			//任务开始
			t_chronicleBean chronicleBiean1 = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);
			ui_JinxingTipText.text = chronicleBiean1.name+BeanFactory.getLanguageContent (10321)+"\n<color=#32FFFE>" + BeanFactory.getLanguageContent (10311)+" " +((int)remainTime).CoverttoCountdownWithDay()+ "</color>";

		} else {
			t_chronicleBean chronicleBiean1 = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);
			ui_JinxingTipText.text = chronicleBiean1.name+BeanFactory.getLanguageContent (10321)+"\n<color=#32FFFE>" + BeanFactory.getLanguageContent (10311)+" " + "00:00:00"+ "</color>";
			Singleton<TimeInfoMgr>.instance.StopTimer (timeId);
			//刷新
			SingletonEx<ReqCtr>.instance.reqRefreshOnTimeOver (curInfo.baseInfo.cId);
		}
	}

	/// <summary>
	/// Lists the unions tied to the record and sizes the panel around the list and the optional
	/// finish-time line. Chronicle ids 100008 and 100013 get their own title, and 100013 uses
	/// fortress cells.
	/// </summary>
	void displayFinishUnion()
	{
		ui_FinishUnionPanel.gameObject.SetActive (!curInfo.baseInfo.isProgressBar);

		t_chronicleBean chronicleBiean = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);

		if (ui_FinishUnionPanel.gameObject.activeSelf) {
			if (curInfo.baseInfo.cId == 100008) {
				ui_FinishTitleText.text = BeanFactory.getLanguageContent (10327);
			} else if(curInfo.baseInfo.cId == 100013) {
				ui_FinishTitleText.text = BeanFactory.getLanguageContent (10329);
			}else {
				ui_FinishTitleText.text = BeanFactory.getLanguageContent(10326);
			}


			// DestroyImmediate removes the child at once, so i-- keeps the loop on index 0 until
			// childCount is 0 and every old cell is gone.
			for (int i = 0; i < ui_UnionPanel.childCount; i++) {
				GameObject.DestroyImmediate (ui_UnionPanel.GetChild (i).gameObject);
				i--;
			}


			// A null or empty list shows a single placeholder cell with language text 10316.
			if (curInfo.baseInfo.targetAndUnionList == null || curInfo.baseInfo.targetAndUnionList.list.Count <= 0) {

				GameObject unionCell = GameObject.Instantiate (ui_UnionCell.gameObject);
				unionCell.GetComponent<Text> ().text = BeanFactory.getLanguageContent (10316);
				unionCell.transform.SetParent (ui_UnionPanel);
				unionCell.transform.localScale = Vector3.one;
				unionCell.transform.localPosition = Vector3.zero;
				unionCell.SetActive (true);
			} else {   //军团领取奖励信息
				for (int i = 0; i < curInfo.baseInfo.targetAndUnionList.list.Count; i++) {
					TargetAndUnion targetAndUnion = curInfo.baseInfo.targetAndUnionList.list [i];
					// For chronicle 100013 each entry gets a fortress cell filled by
					// YaoSaiCellComp. An empty union name is shown in red as language text 10328.
					if (chronicleBiean.t_id == 100013) {
						//要塞领军令
						GameObject unionCell = GameObject.Instantiate (ui_UnionYaosaiCell.gameObject);
						unionCell.transform.SetParent (ui_UnionPanel);
						unionCell.transform.localScale = Vector3.one;
						unionCell.transform.localPosition = Vector3.zero;

						string unionName = string.Empty;
						if (targetAndUnion.unionName.isNullOrEmpty ()) {
							unionName = "<color=#FF0707>"+BeanFactory.getLanguageContent(10328)+"</color>";
						} else {
							unionName = "<color=#FFD964>" + targetAndUnion.unionName + "</color>";
						}


						YaoSaiCellComp yaocell = new YaoSaiCellComp ();
						yaocell.DoStart (unionCell, BeanFactory.getLanguageContent (targetAndUnion.langugeId), unionName);
						unionCell.SetActive (true);


					} else {
						string unionStr = string.Empty;
						// Chronicle 100008 prefixes each union name with its rank, e.g. "1: name".
						if (curInfo.baseInfo.cId == 100008) { //Union 100008 有排名
							unionStr = targetAndUnion.rank + ": " + targetAndUnion.unionName;
						} else {
							unionStr = targetAndUnion.unionName;
						}
						GameObject unionCell = GameObject.Instantiate (ui_UnionCell.gameObject);
						unionCell.GetComponent<Text> ().text = unionStr;
						unionCell.transform.SetParent (ui_UnionPanel);
						unionCell.transform.localScale = Vector3.one;
						unionCell.transform.localPosition = Vector3.zero;
						unionCell.SetActive (true);
					}
				}

			}

			// Lays the list out once with auto layout off, so its sizeDelta can be read for the
			// panel height below. Auto layout is switched back on at the end of the method.
			ui_UnionPanel.GetComponent<ZUIGridLayoutGroup> ().SetLayoutAndClose ();
			ui_UnionPanel.GetComponent<ZUIContentSizeFitter> ().SetLayoutAndClose ();

			//重置大小
			Vector2 currentSize = ui_FinishUnionPanel.GetComponent<RectTransform> ().sizeDelta;

			// For an ended record, the finish-time text is placed just under the union list, and
			// the panel is sized to reach its bottom.
			if (curInfo.isOver) {
				ui_FinishTimeText.gameObject.SetActive (true);
				if (chronicleBiean.t_id == 100013) {
					string unionName = string.Empty;
					// Collapses the union names for 100013: one shared non-empty name is shown as
					// is, while differing names or an empty first name show language text 10316.
					// For example, ["A","A"] gives "A" and ["A","B"] gives the 10316 text.
					for (int i = 0; curInfo.baseInfo.targetAndUnionList != null && i < curInfo.baseInfo.targetAndUnionList.list.Count; i++) {
						if (i == 0) {
							unionName = curInfo.baseInfo.targetAndUnionList.list [i].unionName;
						} else if (!unionName.Equals (curInfo.baseInfo.targetAndUnionList.list [i].unionName)) {
							unionName = BeanFactory.getLanguageContent (10316);
							break;
						}
						if (unionName.isNullOrEmpty () || unionName.Equals (string.Empty)) {
							unionName = BeanFactory.getLanguageContent (10316);
							break;
						}
					}
					string unionNames = BeanFactory.getLanguageContent (10326) +"  <color=white>"+ unionName +"</color>";
					ui_FinishTimeText.text = unionNames+"\n"+BeanFactory.getLanguageContent (10324) + "  <color=white>" + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime.ToString()) +"</color>";
				} else {
					ui_FinishTimeText.text = BeanFactory.getLanguageContent (10324) + "  <color=white>" + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime.ToString())+"</color>";
				}
			
				ui_FinishTimeText.FixTextBoundsToItsContent (false,true,0f);



				var lp = ui_FinishTimeText.GetComponent<RectTransform> ().localPosition;
				// The text's y is the union list's y minus the text height. The panel height is
				// then that distance plus 8 plus the text height.
				ui_FinishTimeText.GetComponent<RectTransform> ().localPosition = new Vector3(lp.x,ui_UnionPanel.transform.localPosition.y - ui_FinishTimeText.GetComponent<RectTransform> ().sizeDelta.y, lp.z);
				ui_FinishUnionPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (currentSize.x, Math.Abs(ui_FinishTimeText.transform.localPosition.y) + 8f + ui_FinishTimeText.GetComponent<RectTransform> ().sizeDelta.y);

			} else {
				// A record that has not ended: 100013 still shows the union line with the 10316
				// placeholder, while others hide the text and size the panel to the union list
				// alone.
				if (chronicleBiean.t_id == 100013) {
					ui_FinishTimeText.gameObject.SetActive (true);
					ui_FinishTimeText.text = BeanFactory.getLanguageContent (10326) +"  <color=white>"+ BeanFactory.getLanguageContent (10316)+"</color>";
					ui_FinishTimeText.FixTextBoundsToItsContent (false,true,0f);
					var lp = ui_FinishTimeText.GetComponent<RectTransform> ().localPosition;
					ui_FinishTimeText.GetComponent<RectTransform> ().localPosition = new Vector3(lp.x,ui_UnionPanel.transform.localPosition.y - ui_FinishTimeText.GetComponent<RectTransform> ().sizeDelta.y, lp.z);
					ui_FinishUnionPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (currentSize.x, Math.Abs(ui_FinishTimeText.transform.localPosition.y) + 8f + ui_FinishTimeText.GetComponent<RectTransform> ().sizeDelta.y);
				} else {
					ui_FinishTimeText.gameObject.SetActive (false);
					ui_FinishUnionPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (currentSize.x, Math.Abs(ui_UnionPanel.transform.localPosition.y) + 8f + ui_UnionPanel.GetComponent<RectTransform> ().sizeDelta.y);
				}
			}

			ui_UnionPanel.GetComponent<ZUIGridLayoutGroup> ().AutoLayout = true;
			ui_UnionPanel.GetComponent<ZUIContentSizeFitter> ().AutoLayout = true;
		}
	}

	/// <summary>
	/// Builds one cell per ';'-separated function_display entry. Entries tagged "2" go to the award
	/// list and all others to the function list, and both panels are then sized to their lists.
	/// </summary>
	void displayAward()
	{
		ui_FunctionPanel.gameObject.SetActive (true);
		ui_AwardPanel.gameObject.SetActive (true);

		t_chronicleBean chronicleBiean = BeanFactory.getChronicleBean (curInfo.baseInfo.cId);

		//开启玩法 显示
		string functionStr = chronicleBiean.function_display;

		string[] allFuncitonStr = functionStr.split (';');


		// The same destroy-at-index-0 loop as in displayFinishUnion, so both lists start empty
		// before they are refilled.
		for (int i = 0; i < ui_AwardListPanel.childCount; i++) {
			GameObject.DestroyImmediate (ui_AwardListPanel.GetChild (i).gameObject);
			i--;
		}

		for (int i = 0; i < ui_FunctionListPanel.childCount; i++) {
			GameObject.DestroyImmediate (ui_FunctionListPanel.GetChild (i).gameObject);
			i--;
		}
		if (allFuncitonStr.Length > 0) {
			for (int i = 0; i < allFuncitonStr.Length; i++) {
				string[] itemIcon = allFuncitonStr [i].split ('+');
				GameObject staffAcvCell = GameObject.Instantiate (ui_AwardCell.gameObject);
				if (itemIcon[0].Equals("2")) {
					staffAcvCell.transform.SetParent (ui_AwardListPanel);
				} else {
					staffAcvCell.transform.SetParent (ui_FunctionListPanel);
				}

				staffAcvCell.transform.localScale = Vector3.one;
				staffAcvCell.transform.localPosition = Vector3.zero;
				staffAcvCell.SetActive (true);

				AwardInfoCellComp fragmentAwardInfoComp = new AwardInfoCellComp ();
				// The cell reads the raw entry and the bean itself. The tag checked above only
				// decides which list the cell goes into.
				fragmentAwardInfoComp.DoStart (staffAcvCell, allFuncitonStr [i],chronicleBiean);


			}
		
		}

		// One-off layout so the list sizes are valid before the panel heights are computed from
		// them.
		ui_FunctionListPanel.GetComponent<ZUIGridLayoutGroup> ().SetLayoutAndClose ();
		ui_FunctionListPanel.GetComponent<ZUIContentSizeFitter> ().SetLayoutAndClose ();

		ui_AwardListPanel.GetComponent<ZUIGridLayoutGroup> ().SetLayoutAndClose ();
		ui_AwardListPanel.GetComponent<ZUIContentSizeFitter> ().SetLayoutAndClose ();

		Vector2 zhanlueSize = ui_FunctionPanel.GetComponent<RectTransform> ().sizeDelta;

		// Panel height is the list's distance from the top plus 8 plus the list height. The award
		// panel below uses the same rule.
		ui_FunctionPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (zhanlueSize.x, Math.Abs(ui_FunctionListPanel.transform.localPosition.y) + 8f + ui_FunctionListPanel.GetComponent<RectTransform> ().sizeDelta.y);


		Vector2 buzhenzhanwei = ui_AwardPanel.GetComponent<RectTransform> ().sizeDelta;

		ui_AwardPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (buzhenzhanwei.x, Math.Abs(ui_AwardListPanel.transform.localPosition.y) + 8f + ui_AwardListPanel.GetComponent<RectTransform> ().sizeDelta.y);



		// Auto layout is switched back on only after measuring, so later changes keep the lists
		// laid out.
		ui_AwardListPanel.GetComponent<ZUIGridLayoutGroup> ().AutoLayout = true;
		ui_AwardListPanel.GetComponent<ZUIContentSizeFitter> ().AutoLayout = true;
		ui_FunctionListPanel.GetComponent<ZUIGridLayoutGroup> ().AutoLayout = true;
		ui_FunctionListPanel.GetComponent<ZUIContentSizeFitter> ().AutoLayout = true;



	}

	void refreshView()
	{
		// Saves the scroll offset, rebuilds and repositions the resized children, then returns to
		// the same offset so the reader's position survives a refresh.
		var offset = ui_ContentInfoScrollview.GetOffset();
		ui_ContentInfoScrollview.ReListChildern();
		ui_ContentInfoScrollview.Reposition(true, true);
		ui_ContentInfoScrollview.GotoOffset(offset);
	}

	/// <summary>
	/// Lets the owner stop the countdown. Closing through onClose does not stop it here, and
	/// displayTime keeps ticking until stopped.
	/// </summary>
	public void stopCurTime()
	{
		Singleton<TimeInfoMgr>.instance.StopTimer (timeId);
	}

	void onClose()
	{
		// Closing is handed to ChronicleCtr; this component hides nothing itself.
		SingletonEx<ChronicleCtr>.instance.onCloseChronicleInfo ();
	}
}
