/*
 * Requests a union's details, its level after a donation and its activity log from the server, and
 * stores each reply in a lazily created model. It redraws the view only while the view and its
 * root object exist. Opening pushes the union scene and asks for details; if the reply is the
 * player's own union, a log request follows and the open callback runs after the log arrives,
 * otherwise it runs at once. Each stored callback is cleared after it runs. A relationship-change
 * event redraws the view when its data parses to the shown union's id.
 */
using System;
using Message;
using CrossThreadQueue;
using Data;

public class UnionMainCtr : Controller<UnionMainCtr>
{
	public UnionMainView view;
	private UnionMainModel _model;
	private Action onCloseCallBack;
	private Action onOpenCallBack;

	public override void initService()
	{
		base.initService ();
		addMsgReceiver<ResUnionInfo> (resUnionInfo);
		addMsgReceiver<ResUnionDonate> (resUnionDonate);
		addMsgReceiver<ResUnionLog> (resUnionLog);
		// Global event whose data is parsed as a union id in ChangeRelationshipNotice.
		SingletonTemplate<GlobalED>.Singleton.ED.addListener(EventId.onChangeRelationShipNotice, ChangeRelationshipNotice);
	}

	public UnionMainModel Model
	{
		get 
		{
			if (null == _model)
			{
				_model = new UnionMainModel ();
			}
			return _model;
		}
		set
		{
			_model = value;
		}
	}

	public void closeView()
	{
		if (null != view && null != view.RootObject)
		{
			view.onCloseClick ();
		}
	}

	/// <summary>
	/// Runs the close callback stored by openUnionMainView and clears it, so a second call does
	/// nothing.
	/// </summary>
	public void executeCloseCb()
	{
		if (null != onCloseCallBack)
		{
			onCloseCallBack ();
		}
		onCloseCallBack = null;
	}

	public void openUnionMainView(long unionId,Action whenOpenCb = null,Action whenCloseCb = null)
	{
		onOpenCallBack = whenOpenCb;
		onCloseCallBack = whenCloseCb;
		// The scene is pushed first and the info request sent second; a reply that arrives before
		// the view is set only updates Model.
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionMain, typeof(SceneNormal));
		SingletonEx<UnionMainCtr>.instance.reqUnionInfo (unionId);
	}

	public void reqUnionInfo(long unionId)
	{
		ReqUnionInfo reqProto = new ReqUnionInfo ();
		reqProto.unionId = unionId;
		sendMessage (reqProto);
	}
	private void resUnionInfo(RMessage msg)
	{
		ResUnionInfo readProto = msg.deserialize<ResUnionInfo> ();
		Model.unionDetailInfo = readProto.unionInfo;
		if (null != view && null != view.RootObject)
		{
			view.diaplayAllData ();
		}
		// Only the player's own union (id above 0) has its log fetched, and the open callback then
		// waits for resUnionLog instead of running here.
		if (readProto.unionInfo.unionId > 0 && 
			readProto.unionInfo.unionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId)
		{
			reqUnionLog (readProto.unionInfo.unionId);
		}
		else
		{
			if (null != onOpenCallBack)
			{
				onOpenCallBack ();
			}
			onOpenCallBack = null;
		}
	}

	public void reqUnionDonate(int steel,int crystal,int H,int water)
	{
		ReqUnionDonate reqProto = new ReqUnionDonate ();
		reqProto.steel = steel;
		reqProto.crystal = crystal;
		reqProto.h2 = H;
		reqProto.water = water;
		sendMessage (reqProto);
	}

	private void resUnionDonate(RMessage msg)
	{
		ResUnionDonate readProto = msg.deserialize<ResUnionDonate> ();
		Model.updataUnionLev (readProto.level, readProto.expTotal);
		if (null != view && null != view.RootObject)
		{
			view.diaplayAllData ();
		}
	}

	public void reqUnionLog(long unionId)
	{
		ReqUnionLog reqProto = new ReqUnionLog ();
		reqProto.unionId = unionId;
		sendMessage (reqProto);
	}
	private void resUnionLog(RMessage msg)
	{
		ResUnionLog readProto = msg.deserialize<ResUnionLog> ();
		Model.logList = readProto.log;
		// The log is sorted newest first; see SortUnionLogByTime.
		Model.logList.Sort (SortUnionLogByTime);
		if (null != view && null != view.RootObject)
		{
			view.displayLogPanelData ();
			view.displayLogInMainPanel ();
		}
		if (null != onOpenCallBack)
		{
			onOpenCallBack ();
		}
		onOpenCallBack = null;
	}

	/// <summary>
	/// Comparator for descending time with nulls last: times 5 and 3 give -1, so 5 sorts before 3,
	/// and a non-null entry against a null one also gives -1.
	/// </summary>
	public int SortUnionLogByTime(UnionLog obj1,UnionLog obj2)
	{
		if (null == obj1 && null == obj2)
		{
			return 0;
		}
		if (null != obj1 && null == obj2) 
		{
			return -1;
		}
		if (null == obj1 && null != obj2)
		{
			return 1;
		}
		if (obj1.time < obj2.time)
		{
			return 1;
		}
		if (obj1.time > obj2.time)
		{
			return -1;
		}
		return 0;
	}

	public void reqModifyUnionNotice(string content)
	{
		ReqModifyUnionNotice reqProto = new ReqModifyUnionNotice ();
		reqProto.notice = content;
		sendMessage (reqProto);
	}

	public void reqChangeRelationship(long unionId,UnionRelationType type)
	{
		ReqChangeRelationship reqProto = new ReqChangeRelationship ();
		reqProto.unionId = unionId;
		reqProto.type = type;
		sendMessage (reqProto);
	}

	public void ChangeRelationshipNotice(BaseEvent evt)
	{
		if (null == evt || null == evt.Data)
		{
			return;
		}
		long unionId = 0;
		// The event data is turned into text and parsed; a value that does not parse leaves the
		// view unchanged.
		bool ret = long.TryParse (evt.Data.ToString (), out unionId);
		if (ret && null != Model.unionDetailInfo 
			&& Model.unionDetailInfo.unionId == unionId && null != view && null != view.RootObject)
		{
			view.diaplayAllData ();
		}
	}
}
