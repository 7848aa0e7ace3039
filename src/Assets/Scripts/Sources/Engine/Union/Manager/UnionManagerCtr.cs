/*
 * Sends union management requests (answering applications, inviting players, fetching invite
 * candidates). It stores the candidate list reply in a lazily created model and redraws the view
 * when it is open.
 */
using Message;
using CrossThreadQueue;
using UnityEngine;
public class UnionManagerCtr : Controller<UnionManagerCtr>
{
	public UnionManagerView view;
	private UnionManagerModel _model;

	public override void initService()
	{
		base.initService ();
		addMsgReceiver<ResInviteUserList> (resInviteUserList);
	}

	public UnionManagerModel Model
	{
		get 
		{
			if (null == _model)
			{
				_model = new UnionManagerModel ();
			}
			return _model;
		}
		set
		{
			_model = value;
		}
	}
	public void reqAgreeUserIntoUnion(long userId = 0 ,bool isAgree = false)
	{
		ReqAgreeUserIntoUnion reqProto = new ReqAgreeUserIntoUnion ();
		reqProto.userId = userId;
		reqProto.isAgree = isAgree;
		sendMessage (reqProto);
	}

	public void reqInviteUserList()
	{
		// Candidates are fetched only while no list is cached; the view replaces Model on close,
		// so reopening fetches again.
		if (null == Model.inviteUserList || Model.inviteUserList.Count == 0)
		{
			ReqInviteUserList reqProto = new ReqInviteUserList ();
			sendMessage (reqProto);
		}
	}
	private void resInviteUserList(RMessage msg)
	{
		ResInviteUserList readProto = msg.deserialize<ResInviteUserList> ();
		Model.inviteUserList = readProto.UserItemInfoList;
		if (null != view && null != view.RootObject)
		{
			view.displayInviteList ();
		}
	}

	public void reqInviteUserIntoUnion(long userId = 0,string name = "")
	{
		ReqInviteUserIntoUnion reqProto = new ReqInviteUserIntoUnion ();
		reqProto.userId = userId;
		reqProto.userName = name;
		sendMessage (reqProto);
	}

	public void closeView()
	{
		if (null != view && null != view.RootObject)
		{
			view.onCloseClick ();
		}
	}

	/// <summary>
	/// Passed as the quit and disband callback; closes this view and then the union main view.
	/// </summary>
	public void whenLostUnionCallback()
	{
		closeView ();
		SingletonEx<UnionMainCtr>.instance.closeView ();
	}
}
