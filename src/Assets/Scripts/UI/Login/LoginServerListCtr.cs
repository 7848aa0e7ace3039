/*
 * Holds the active LoginServerListView and relays group and server clicks to it. A relay is
 * dropped when no view or root object is set.
 */
using UnityEngine;
using DG.Tweening;

public class LoginServerListCtr :Controller<LoginServerListCtr>
{
	public LoginServerListView view;

	public void setImageFrameSize()
	{
		if (view != null && view.RootObject != null)
		{
		}
	}

	public void onGroupClicked(ServerGroupListEntry groupInfo)
	{
		if (view != null && view.RootObject != null)
		{
			view.onGroupClick(groupInfo);
		}
	}

	public void onServerClicked(ServerListEntry serverInfo)
	{
		if (view != null && view.RootObject != null)
		{
			view.onServerClick(serverInfo);
		}
	}
}
