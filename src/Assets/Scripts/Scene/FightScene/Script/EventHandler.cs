/*
 * Keeps named callback lists. AddEventListen appends a callback under a string key and creates the
 * list when the key is first used. BroadcastEvent calls every callback for that key in the order
 * they were added, passing them all one shared argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventHandler
{
	public Dictionary<string, List<Event_Void_EventHandlerParam>> mDicCallBack;

	public EventHandler()
	{
		this.mDicCallBack = new Dictionary<string, List<Event_Void_EventHandlerParam>>();
	}

	public void AddEventListen(string _name, Event_Void_EventHandlerParam _parame)
	{
		List<Event_Void_EventHandlerParam> list = null;
		if (this.mDicCallBack.TryGetValue(_name, out list))
		{
			list.Add(_parame);
		}
		else
		{
			list = new List<Event_Void_EventHandlerParam>();
			list.Add(_parame);
			this.mDicCallBack.Add(_name, list);
		}
	}

	public void BroadcastEvent(string _name, object _pa)
	{
		List<Event_Void_EventHandlerParam> list = null;
		// An unknown key does nothing. A callback added twice runs twice.
		if (this.mDicCallBack.TryGetValue(_name, out list) && list != null)
		{
			for (int i = 0; i < list.Count; i++)
			{
				list[i](_pa);
			}
		}
	}

	public void ClearAll()
	{
		this.mDicCallBack.Clear();
	}
}
