/*
 * Gives other code one entry point to the main interface view: queue and troop-info calls are
 * forwarded to the view's queneListCom and troopInfoGroup. Each call is dropped silently when the
 * view or that part is null. The controller also hands out a MainInterfaceModel, created on the
 * first read of Model.
 */
using UnityEngine;
using Message;


/// <summary>
/// 主界面控制器，主界面     的耦合入口
/// </summary>
public class MainInterfaceCtr :Controller<MainInterfaceCtr>
{

	/// <summary>
	/// While null, every forwarding method here does nothing.
	/// </summary>
	public MainInterfaceView view;

	private MainInterfaceModel _model;

	public MainInterfaceCtr ()
	{
	}

	/// <summary>
	/// Created on first get; assigning null makes the next get create a fresh one.
	/// </summary>
	public MainInterfaceModel Model {
		get { 
			if (_model == null) {
				_model = new MainInterfaceModel ();
			}
			return _model;
		}
		set { 
			_model = value;
		}
	}

	//===================================

	/// <summary>
	/// 在新手任务队列中添加事件单元
	/// </summary>
	/// <param name="evts"></param>
	/// <typeparam name="T"></typeparam>
	public void addQueneEvent<T> (params T[] evts)
	{
		// The events go on unchanged to QueneListComponent, which keys, updates or creates the
		// cells.
		if (view != null && view.queneListCom != null) {
			view.queneListCom.addQueneEvent (evts);
		}
	}

	public void removeQueneEvent<T> (params T[] evts)
	{
		if (view != null && view.queneListCom != null) {
			view.queneListCom.removeQueneEvent (evts);
		}
	}

	public void showMarchTroopInfo (TroopItem info)
	{
		// The show and update calls also check view.gameObject; the hide calls check only view and
		// troopInfoGroup.
		if (view != null && view.gameObject != null && view.troopInfoGroup != null) {
			view.troopInfoGroup.showMarchTroopInfo (info);
		}

	}

	public void updateTroopInfo (TroopItem info)
	{
		if (view != null && view.gameObject != null && view.troopInfoGroup != null) {
			view.troopInfoGroup.updateTroopInfo (info);
		}
	}

	public void hideTroopInfo ()
	{
		if (view != null && view.troopInfoGroup != null) {
			view.troopInfoGroup.hideTroopInfo ();
		}
	}

	public void hideTroopInfo (int troopId)
	{
		if (view != null && view.troopInfoGroup != null) {
			view.troopInfoGroup.hideTroopInfo (troopId);
		}
	}

	public void showMarchTroopInfoByCoord (Vector2 coord)
	{
		if (view != null && view.troopInfoGroup != null) {
			// The coordinate is turned into a star id through RegionMapManager, and both are
			// passed along.
			view.troopInfoGroup.showMarchTroopInfoByCoord (RegionMapManager.instance.getStarIdByCoord(coord), coord);
		}
	}

	public void showMapBuildView (int starId, Vector2 coord)
	{
		if (view != null) {
			view.showMapBuildView (starId, coord);
		}
	}
}
