/*
 * Routes chronicle UI events to the open ChronicleView and holds the shared ChronicleModel; each
 * forwarding method does nothing unless the view and its RootObject exist, so calls arriving while
 * the screen is closed are dropped. Title clicks store the selected index before redrawing, and
 * getTaskStatus derives a galaxy chronicle's status from its flags.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The chronicle ctr.
/// </summary>
public class ChronicleCtr : Controller<ChronicleCtr>{

	/// <summary>
	/// 编年史view
	/// </summary>
	public ChronicleView view = null;

    /// <summary>
    /// The _model.
    /// </summary>
    private ChronicleModel _model;
    /// <summary>
    /// Gets or sets the _model.
    /// </summary>
    /// <value>The model.</value>
    public ChronicleModel Model
    {
        get
        {
            // Created on first read, so the getter never returns null.
            if (_model == null)
            {
                _model = new ChronicleModel();
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

	/// <summary>
	/// 无参数刷新界面 
	/// </summary>
	public void refreshView(){
		if (view != null && view.RootObject != null) {
			view.refreshView ();
		}
	}

	public void refreshCurChronicle(List<Message.GalaxyInfo> infoList){
		if (view != null && view.RootObject != null) {
			view.refreshCurChronicle (infoList);
		}
	}

	public void selectCurChronicle(int curIndex, ChronicleType chronicleType, int starId){
		// Clicking the already selected title returns at once; the new index is stored only while
		// the view is open.
		if (curIndex == SingletonEx<ChronicleCtr>.instance.Model.curChronicleIdx) {
			return;
		}
		if (view != null && view.RootObject != null) {
			SingletonEx<ChronicleCtr>.instance.Model.curChronicleIdx = curIndex;
			view.displayCurChronicle (SingletonEx<ChronicleCtr>.instance.Model.curChronicleIdx);
			view.displayChronicleInfoList (SingletonEx<ChronicleCtr>.instance.Model.curChronicleIdx,chronicleType,starId);
		}

	}

	public TaskStatus getTaskStatus (Message.GalaxyInfo info)
	{
		TaskStatus status = TaskStatus.Invalid;
		// Every path assigns a status, so Invalid is only the starting value: not over gives
		// Unover, over but unfinished gives OverUnfinish, and over and finished splits on
		// isGetReward.
		if (info.isOver) {
			if (info.baseInfo.isFinished) {
				if (info.isGetReward) {
					status = TaskStatus.OverFinishGet;
				} else {
					status = TaskStatus.OverFinishUnget;
				}
			} else {
				status = TaskStatus.OverUnfinish;
			}
		} else {
			status = TaskStatus.Unover;
		}
		return status;
	}

	public void onClickChronicleInfo(object param){
		if (view != null && view.RootObject != null) {
			view.displayChronicleInfo (param);
		}
	}

	public void onCloseChronicleInfo(){
		if (view != null && view.RootObject != null) {
			view.onCloseInfo ();
		}
	}
}
