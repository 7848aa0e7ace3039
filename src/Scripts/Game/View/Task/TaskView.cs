/*
 * Builds the task screen. It copies every task from DataMgr into the shared TaskViewModel, sorts
 * it, splits it into a growth section (category 2) and a strategic section, and instantiates one
 * cell per task under the two header panels. The selected index in the model drives both the
 * highlighted cell and the detail pane, which lists each objective with its progress, then the
 * description and the rewards. Cell clicks go through TaskCtr.refreshCurTask back into
 * displayTaskInfo and displayCurTask, while event 101352 rebuilds the whole screen. The handle
 * button either claims a finished task's reward or switches to the scene where the task is done.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using Data;
using UnityEngine.UI;

public class TaskView : UIView<TaskView>
{
	public Transform ui_TaskSystemView;
	public UIScrollRectEx ui_TaskListViewPanel;
	public Transform ui_TaskListContent;
	public Transform ui_GrowPanel;
	public Transform ui_TaskCell;
	public Transform ui_StrategicPanel;
	public Text ui_TitleText;
	public Button ui_BackButton;
	public Text ui_TaskNameText;
	public Text ui_HandleText;
	public Text ui_GoalTitleText;
	public Text ui_GoalText;
	public Transform ui_DesPanel;
	public Text ui_DesTitleText;
	public Text ui_DesText;
	public Transform ui_GoalTextInfoPanel;
	public Transform ui_AwardPanel;
	public Text ui_AwardTitleText;
	public Transform ui_HandlePanel;
	public Button ui_HandleButton;
	public Transform ui_AwardCell;
	public Transform ui_AwardInfoPanel;
	public Transform ui_TaskInfoPanel;
	public Text ui_NoTaskText;

	/// <summary>
	/// Header binders for the two list sections; each rebuild rebinds them to newly instantiated
	/// panels.
	/// </summary>
	private GrowPanelComp growComp;
	private GrowPanelComp strategicComp;
	/// <summary>
	/// Cell binders in on-screen order; a cell's index in this list is the index that
	/// displayCurTask highlights.
	/// </summary>
	private List<TaskCellComp> taskList;
	/// <summary>
	/// Scratch lists split from Model.taskList by category on each displayView, and cleared before
	/// they are refilled.
	/// </summary>
	private List<TaskInfo> growList;
	private List<TaskInfo> strategicList;

	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();

		AutoSetGoProperty (this);
		// Registers this view so TaskCtr.refreshCurTask can redraw it; until this runs,
		// refreshCurTask ignores selections.
		SingletonEx<TaskCtr>.instance.view = this;
		RootObject.SetActive (true);
		ui_TaskSystemView.GetComponent<Canvas> ().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		// content
		ui_TitleText.text = BeanFactory.getLanguageContent (10055);
		ui_GoalTitleText.text = BeanFactory.getLanguageContent (10226);
		ui_DesTitleText.text = BeanFactory.getLanguageContent (10227);
		ui_AwardTitleText.text = BeanFactory.getLanguageContent (10228);

		// These lists must exist before displayView runs, because displayView clears them rather
		// than creating them.
		taskList = new List<TaskCellComp> ();
		growList = new List<TaskInfo> ();
		strategicList = new List<TaskInfo> ();

		growComp = new GrowPanelComp ();
		strategicComp = new GrowPanelComp ();

		SingletonEx<TaskCtr>.instance.Model.curTaskIdx = 0;

		displayView ();
	}

	protected override void AddListener ()
	{
		base.AddListener ();
		ui_BackButton.onClick.AddListener (OnClose);
		ui_HandleButton.onClick.AddListener (onHandle);
		// Event 101352 triggers a full rebuild; OnDestroy removes this same handler, so a
		// destroyed view is not called.
		SingletonTemplate<GlobalED>.Singleton.ED.addListener (101352, refeshView);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		ui_BackButton.onClick.RemoveListener (OnClose);
		ui_HandleButton.onClick.RemoveListener (onHandle);
		SingletonTemplate<GlobalED>.Singleton.ED.removeListener (101352, refeshView);
	}

	/// <summary>
	/// Acts on the selected task, so Model.taskList must hold an entry at curTaskIdx; when there
	/// are no tasks, displayView hides the handle panel.
	/// </summary>
	private void onHandle ()
	{
		TaskInfo info = SingletonEx<TaskCtr>.instance.Model.taskList [SingletonEx<TaskCtr>.instance.Model.curTaskIdx];
		t_taskBean bean = BeanFactory.getTaskBean (info.taskId);
		if (info.isFinished) {
			//领取奖励，判断仓库是否满
			string awardStr = bean.taskReward;
			// The reward string is split on ';' and handed to AwardTipsComp, which calls getPorp
			// with the result of its check.
			string[] awardAry = awardStr.split (';');
			AwardTipsComp.canGetProps (awardAry, getPorp);

		} else {
			switch (bean.type) {
			case 1://内政
				CityTroopGroup subCity = new CityTroopGroup (-1);

				// Scans every city and keeps the last one whose map element type is ZhuJiDi; if
				// none matches, nothing opens.
				City myCity = null;
				for (int i = 0; i < subCity.cityTroop.Count; i++) {
					City mycity = subCity.cityTroop [i].city;
					EnumMapElementType elemType = RegionMapManager.instance.GetMapElementTypeById (mycity.elementType);
					if (elemType == EnumMapElementType.ZhuJiDi) {
						myCity = mycity;
					} 
				}
				if (myCity != null) {
					SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList = myCity.buildingList;
					SingletonEx<BuildingTreeCtr>.instance.Model.city = myCity;
					// The building tree model is filled before the scene is pushed, and the view
					// then moves to the building cid taken from the first target entry.
					Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_BuildingTree, typeof(SceneNormal));
					SingletonEx<BuildingTreeCtr>.instance.moveToDes (Convert.ToInt32 (bean.target.split (';') [0]));
				}
				break;
			case 16:	//加入军团
				// Types 16 and 2 replace the current scene instead of pushing onto it; any other
				// type does nothing.
				Singleton<SceneManagerEx>.instance.ReplaceScene (StrFixedScene.Scene_JoinUnionMain, typeof(SceneNormal));
				break;
			case 2:	//副本
				Singleton<SceneManagerEx>.instance.ReplaceScene (StrFixedScene.Scene_Interior, typeof(SceneNormal));
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Acts only when isCanget is true; it reads curTaskIdx when the callback runs, so the reward
	/// requested is for whichever task is selected at that moment.
	/// </summary>
	private void getPorp (bool isCanget)
	{
		if (isCanget) {
			SingletonEx<ReqCtr>.instance.reqGetTaskReward (SingletonEx<TaskCtr>.instance.Model.taskList [SingletonEx<TaskCtr>.instance.Model.curTaskIdx].taskId);

			SingletonEx<NewbieCtr>.instance.dispatchNextGuide ("82");//派发绑定引导
		}
	}

	private void refeshView (BaseEvent evt)
	{
		displayView ();
	}

	/// <summary>
	/// Comparison for List.Sort: the higher category comes first, then finished before unfinished
	/// within a category. For example, categories 3 and 2 give -1, so the category 3 task comes
	/// first. Ties return 0, and List.Sort is not stable, so equal tasks follow no set order.
	/// </summary>
	public int SortTask (TaskInfo item1, TaskInfo item2)
	{
		int result = 0;
		t_taskBean bean1 = BeanFactory.getTaskBean (item1.taskId);
		t_taskBean bean2 = BeanFactory.getTaskBean (item2.taskId);

		if (bean1.category > bean2.category) {
			result = -1;
		} else if (bean1.category < bean2.category) {
			result = 1;
		} else {
			//bean1.category==bean2.category
			if (item1.isFinished && !item2.isFinished) {
				result = -1;
			} else if (!item1.isFinished && item2.isFinished) {
				result = 1;
			} else {
				result = 0;
			}
		}

		return result;
	}

	void OnClose ()
	{
		Singleton<SceneManagerEx>.instance.PopScene (StrFixedScene.Scene_Task);
	}

	public void displayView ()
	{
		// Rebuilds from scratch: the model list is created on first use, then refilled from every
		// DataMgr task and sorted.
		if (SingletonEx<TaskCtr>.instance.Model.taskList == null) {
			SingletonEx<TaskCtr>.instance.Model.taskList = new List<TaskInfo> ();

		}

		SingletonEx<TaskCtr>.instance.Model.taskList.Clear ();
		SingletonEx<TaskCtr>.instance.Model.curTaskIdx = 0;	//指引数据无关联置为0
		foreach (TaskInfo item in SingletonEx<DataMgr>.instance.taskListDic.Values) {
			SingletonEx<TaskCtr>.instance.Model.taskList.Add (item);
		}	
		SingletonEx<TaskCtr>.instance.Model.taskList.Sort (SortTask);//将任务排序 任务到完成的排前面

		taskList.Clear ();
		growList.Clear ();
		strategicList.Clear ();
		//数据
		for (int i = 0; i < SingletonEx<TaskCtr>.instance.Model.taskList.Count; i++) {
			// Selects the first finished task in the sorted list; when none is finished, the index
			// stays 0.
			TaskInfo info = SingletonEx<TaskCtr>.instance.Model.taskList [i];
			if (info.isFinished) {
				SingletonEx<TaskCtr>.instance.Model.curTaskIdx = i;
				break;
			}
		}

		for (int i = 0; i < SingletonEx<TaskCtr>.instance.Model.taskList.Count; i++) {
			TaskInfo info = SingletonEx<TaskCtr>.instance.Model.taskList [i];
			t_taskBean bean = BeanFactory.getTaskBean (info.taskId);
			// Category 2 goes to the growth section; every other category goes to the strategic
			// section.
			if (bean.category == 2) {
				growList.Add (SingletonEx<TaskCtr>.instance.Model.taskList [i]);
			} else {
				strategicList.Add (SingletonEx<TaskCtr>.instance.Model.taskList [i]);
			}
		}
		//显示
		for (int i = 0; i < ui_TaskListContent.childCount; i--, i++) {
			DestroyImmediate (ui_TaskListContent.GetChild (i).gameObject);
		}
		//成长任务
		GameObject growObject = Instantiate (ui_GrowPanel.gameObject) as GameObject;
		// The growth header is added first, then its cells, then the strategic header and its
		// cells, so the sibling order is header, cells, header, cells.
		growObject.SetActive (true);
		growObject.transform.SetParent (ui_TaskListContent);
		growObject.transform.localPosition = Vector3.zero;
		growObject.transform.localScale = Vector3.one;
		growComp.DoStart (growObject, BeanFactory.getLanguageContent (10224));

		for (int i = 0; i < growList.Count; i++) {
			GameObject go = Instantiate (ui_TaskCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_TaskListContent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;

			TaskCellComp comp = new TaskCellComp ();
			// Growth cells are added first, so i equals the cell's position in taskList.
			comp.DoStart (go, i, growList [i]);
			taskList.Add (comp);
		}

		//战略任务
		GameObject strategicObject = Instantiate (ui_StrategicPanel.gameObject) as GameObject;
		strategicObject.SetActive (true);
		strategicObject.transform.SetParent (ui_TaskListContent);
		strategicObject.transform.localPosition = Vector3.zero;
		strategicObject.transform.localScale = Vector3.one;
		strategicComp.DoStart (strategicObject, BeanFactory.getLanguageContent (10225));

		for (int i = 0; i < strategicList.Count; i++) {
			GameObject go = Instantiate (ui_TaskCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_TaskListContent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;	

			TaskCellComp comp = new TaskCellComp ();
			// taskList.Count, read before the Add, is this cell's position across both sections;
			// e.g. 3 growth cells make the first strategic cell 3.
			comp.DoStart (go, taskList.Count, strategicList [i]);
			taskList.Add (comp);
		}
		// displayList runs after all cells exist so the scroll view lays them out; the detail pane
		// is filled only when at least one cell exists.
		displayList ();
		if (taskList.Count > 0) {
			ui_NoTaskText.gameObject.SetActive (false);
			ui_TaskInfoPanel.gameObject.SetActive (true);

			displayCurTask (SingletonEx<TaskCtr>.instance.Model.curTaskIdx);
			displayTaskInfo (SingletonEx<TaskCtr>.instance.Model.curTaskIdx);
		} else {
			// Empty list: show the no-task text and hide both the detail panel and the handle
			// panel.
			ui_NoTaskText.text = BeanFactory.getLanguageContent (10309);
			ui_NoTaskText.gameObject.SetActive (true);
			ui_TaskInfoPanel.gameObject.SetActive (false);
			ui_HandlePanel.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Highlights only the cell at curCityIndex and resets all the others; an index out of range
	/// leaves every cell unselected.
	/// </summary>
	public void displayCurTask (int curCityIndex)
	{
		for (int i = 0; i < taskList.Count; i++) {
			if (i == curCityIndex) {
				taskList [i].refreshCitySelectStatus (true);
			} else {
				taskList [i].refreshCitySelectStatus (false);
			}
		}
	}

	/// <summary>
	/// Rebuilds the detail pane for Model.taskList[taskIdx]: one goal line per objectiveDescription
	/// entry, then the description and reward panels sized to their content, then the handle
	/// button.
	/// </summary>
	public void displayTaskInfo (int taskIdx)
	{
		TaskInfo info = SingletonEx<TaskCtr>.instance.Model.taskList [taskIdx];
		t_taskBean bean = BeanFactory.getTaskBean (info.taskId);
		ui_TaskNameText.text = bean.name;
		string objStr = bean.objectiveDescription;
		string[] objAry = objStr.split (';');

		string taskStr = bean.taskValue;
		string[] taskAry = taskStr.split (';');

		string targetstr = bean.target;
		string[] targetAry = targetstr.split (';');

		string[] taskshowAry = bean.taskShowValue.split (';');

		for (int i = 0; i < ui_GoalTextInfoPanel.childCount; i--, i++) {
			DestroyImmediate (ui_GoalTextInfoPanel.GetChild (i).gameObject);
		}
		// Entries are matched by position with taskValue, target, taskShowValue and rateList, so
		// those must hold at least as many entries as objectiveDescription.
		for (int i = 0; i < objAry.Length; i++) {
			GameObject go = Instantiate (ui_GoalText.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_GoalTextInfoPanel);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			int value = 0;

			if (bean.type == 1) {
				//内政特殊处理
				int buildCid = Convert.ToInt32 (targetAry [i]);
				City city = SingletonEx<DataMgr>.instance.getMainCity ();
				// Progress is the level of the main city building whose cid / 100 equals the
				// target's. For example, target 10305 matches city building 10302, and value
				// becomes that building's level. The last match wins, and no match leaves value at
				// 0.
				for (int j = 0; j < city.buildingList.Count; j++) {
					if (buildCid / 100 == city.buildingList [j].cId / 100) {
						t_buildingBean buildbean = BeanFactory.getBuildingInfoBean (city.buildingList [j].cId);
						value = buildbean.level;
					} 
				}

				// When the goal is met the line shows target/target in white; otherwise it shows
				// current/target in red.
				t_buildingBean alltarbean = BeanFactory.getBuildingInfoBean (buildCid);
				if (value >= alltarbean.level) {
					go.GetComponent<Text> ().text = BeanFactory.getLanguageContent (Convert.ToInt32 (objAry [i])) + " " + alltarbean.level + "/" + alltarbean.level;
					go.GetComponent<Text> ().color = Color.white;
				} else {
					go.GetComponent<Text> ().text = BeanFactory.getLanguageContent (Convert.ToInt32 (objAry [i])) + " " + value + "/" + alltarbean.level;
					go.GetComponent<Text> ().color = Color.red;
				}
			} else {
				// Other types compare rateList progress with taskValue but show taskShowValue as
				// the maximum. A met goal shows max/max in white. Otherwise the line is red, and
				// the current value shows as "0" when the taskShowValue entry is 1; e.g. taskValue
				// 5, taskShowValue 1 and progress 3 give 0/1.
				value = info.rateList [i];
				string curText = string.Empty;
				string maxText = taskshowAry [i];
				int isshow = Convert.ToInt32 (taskshowAry [i]);
				if (value >= Convert.ToInt32 (taskAry [i])) {
					curText = maxText;
					go.GetComponent<Text> ().text = BeanFactory.getLanguageContent (Convert.ToInt32 (objAry [i])) + " " + curText + "/" + maxText;
					go.GetComponent<Text> ().color = Color.white;
				} else {
					curText = (isshow == 1) ? "0" : value.ToString ();
					go.GetComponent<Text> ().text = BeanFactory.getLanguageContent (Convert.ToInt32 (objAry [i])) + " " + curText + "/" + maxText;
					go.GetComponent<Text> ().color = Color.red;
				}
			}

		}

		ui_DesText.text = bean.taskDescription;
		// The text is fitted to its content first, so sizeDelta.y is its real height. The panel
		// height is |y| + height + 7.5; e.g. text at y -40 that is 100 high gives 147.5.
		ZUITools.FixTextBoundsToItsContent (ui_DesText, false, true);
		Vector2 allSize = ui_DesText.gameObject.GetComponent<RectTransform> ().sizeDelta;
		float ydis = Math.Abs (ui_DesText.transform.localPosition.y) + allSize.y + 7.5f;
		ui_DesPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ui_DesPanel.GetComponent<RectTransform> ().sizeDelta.x, ydis);

		for (int i = 0; i < ui_AwardInfoPanel.childCount; i--, i++) {
			DestroyImmediate (ui_AwardInfoPanel.GetChild (i).gameObject);
		}

		string awardInfo = bean.taskReward;
		string[] awardAry = awardInfo.split (';');
		for (int i = 0; i < awardAry.Length; i++) {
			GameObject go = Instantiate (ui_AwardCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_AwardInfoPanel);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			AwardCellComp comp = new AwardCellComp ();
			comp.DoStart (go, awardAry [i]);
		}
		//动态算ui_AwardInfoPanel 的宽度
		ui_AwardInfoPanel.GetComponent<ZUIGridLayoutGroup> ().SetLayoutAndClose ();
		ui_AwardInfoPanel.GetComponent<ZUIContentSizeFitter> ().SetLayoutAndClose ();

		// Running the layout components once sizes the grid. The panel height then follows the
		// same |y| + height + 7.5 rule before auto layout is switched back on.
		Vector2 allSize1 = ui_AwardInfoPanel.gameObject.GetComponent<RectTransform> ().sizeDelta;
		float ydis1 = Math.Abs (ui_AwardInfoPanel.transform.localPosition.y) + allSize1.y + 7.5f;
		ui_AwardPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ui_AwardPanel.GetComponent<RectTransform> ().sizeDelta.x, ydis1);
		//切换回自动布局
		ui_AwardInfoPanel.GetComponent<ZUIGridLayoutGroup> ().AutoLayout = true;
		ui_AwardInfoPanel.GetComponent<ZUIContentSizeFitter> ().AutoLayout = true;

		if (bean.type == 1 || bean.type == 16 || bean.type == 2) {
			//内政、军团、副本时可显示去完成
			ui_HandlePanel.gameObject.SetActive (true);
		} else {
			ui_HandlePanel.gameObject.SetActive (false);
		}

		// A finished task always shows the handle panel, overriding the type check above, with
		// text 10237 instead of 10238.
		if (info.isFinished) {
			ui_HandlePanel.gameObject.SetActive (true);
			ui_HandleText.text = BeanFactory.getLanguageContent (10237);
		} else {
			ui_HandleText.text = BeanFactory.getLanguageContent (10238);
		}

		displayTaskInfoList ();
	}

	/// <summary>
	/// Relayouts the task list while keeping the scroll offset it had before.
	/// </summary>
	private void displayList ()
	{
		float offset = ui_TaskListViewPanel.GetOffset ();
		ui_TaskListViewPanel.EnableAllChildren ();
		ui_TaskListViewPanel.ReListChildern ();
		ui_TaskListViewPanel.Reposition ();
		ui_TaskListViewPanel.GotoOffset (offset);
	}

	/// <summary>
	/// Same offset-keeping relayout, applied to the detail pane's scroll view.
	/// </summary>
	private void displayTaskInfoList ()
	{
		UIScrollRectEx rect = ui_TaskInfoPanel.gameObject.GetComponent<UIScrollRectEx> ();
		float offset = rect.GetOffset ();
		rect.ReListChildern ();
		rect.Reposition ();
		rect.GotoOffset (offset);
	}

}

/// <summary>
/// Binds a section header: AutoSetGoProperty fills ui_CellTitleText from go, and DoStart then sets
/// its title.
/// </summary>
public class GrowPanelComp:ComponentEx
{
	public Text ui_CellTitleText;

	public void DoStart (GameObject go, string title)
	{
		this.AutoSetGoProperty<GrowPanelComp> (this, go);
		ui_CellTitleText.text = title;
	}
}

/// <summary>
/// One list row; curTaskIndex is the value a click sends to TaskCtr.refreshCurTask.
/// </summary>
public class TaskCellComp:ComponentEx
{
	public Image ui_TaskCellBg;
	public Transform ui_FinishCellIcon;
	public Text ui_TaskCellNameText;

	private int curTaskIndex;

	public void DoStart (GameObject go, int taskIdx, TaskInfo taskIno)
	{
		this.AutoSetGoProperty<TaskCellComp> (this, go);
		t_taskBean bean = BeanFactory.getTaskBean (taskIno.taskId);
		curTaskIndex = taskIdx;
		ui_TaskCellNameText.text = bean.name;
		// Removing before adding keeps a single selectTask handler if DoStart is called again on
		// the same button.
		go.GetComponent<Button> ().onClick.RemoveListener (selectTask);
		go.GetComponent<Button> ().onClick.AddListener (selectTask);

		if (taskIno.isFinished) {
			ui_FinishCellIcon.gameObject.SetActive (true);
		} else {
			ui_FinishCellIcon.gameObject.SetActive (false);
		}
	}

	private void selectTask ()
	{

		SingletonEx<TaskCtr>.instance.refreshCurTask (curTaskIndex);
	}

	/// <summary>
	/// Swaps the background sprite between the selected and the normal sprite name.
	/// </summary>
	public void refreshCitySelectStatus (bool isSelect)
	{
		if (isSelect) {
			SingletonTemplate<Res>.Singleton.SetImageSprite (ui_TaskCellBg, "renwu_xuanzhongbeijing");
		} else {
			SingletonTemplate<Res>.Singleton.SetImageSprite (ui_TaskCellBg, "renwu_beijing1");
		}

	}

}

/// <summary>
/// Reward row fed one 'propId+count' entry; e.g. '1001+5' shows prop 1001's icon and name and the
/// text 5.
/// </summary>
public class AwardCellComp:ComponentEx
{

	public Image ui_AwardIcon;
	public Text ui_AwardName;
	public Text ui_AwardNum;

	public void DoStart (GameObject go, string awardInfo)
	{
		this.AutoSetGoProperty<AwardCellComp> (this, go);
		// For an empty entry the fields are bound but left as they are in the template.
		if (awardInfo.isNullOrEmpty ()) {
			return;
		}

		string[] dates = awardInfo.split ('+');

		t_propBean propBean = BeanFactory.getPropBean (Convert.ToInt32 (dates [0]));
		t_iconListBean iconBean = BeanFactory.getIconNameBeanById (propBean.icon);
		// A prop with no icon entry keeps the template icon but still gets its name and count.
		if (iconBean != null) {
			SingletonTemplate<Res>.Singleton.SetImageSprite (ui_AwardIcon, iconBean.pic);
		}
		ui_AwardName.text = propBean.name;
		ui_AwardNum.alignment = TextAnchor.MiddleRight;
		ui_AwardNum.text = dates [1];
	}

}
