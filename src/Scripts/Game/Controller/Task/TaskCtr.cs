/*
 * Holds the task screen's shared state: Model creates one TaskViewModel on first use, and
 * refreshCurTask moves the selection, then redraws the details and the highlight through the
 * registered view.
 */
using UnityEngine;
using Data;
using DataConfig;
using Data.Beans;

public class TaskCtr : Controller<TaskCtr>
{
	
	public TaskView view;

	private TaskViewModel _model;
	public TaskViewModel Model {
		get {
			if (_model == null) {
				_model = new TaskViewModel ();
			}
			return _model;
		}
		set {
			_model = value;
		}
	}

	public void refreshCurTask (int curTaskIndex)
	{
		// Reselecting the current task does nothing; when no view is registered, the new index is
		// not stored either.
		if (curTaskIndex == SingletonEx<TaskCtr>.instance.Model.curTaskIdx) {
			return;
		}
		if (view != null) {
			SingletonEx<TaskCtr>.instance.Model.curTaskIdx = curTaskIndex;
			view.displayTaskInfo (SingletonEx<TaskCtr>.instance.Model.curTaskIdx);
			view.displayCurTask (SingletonEx<TaskCtr>.instance.Model.curTaskIdx);
		}

	}



}
