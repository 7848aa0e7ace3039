/*
 * Removes one matching callback from the list for the named event. An unknown name is ignored, and
 * an emptied list stays in the dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// EventHandler 的补充: 按事件名移除一个监听 (对应 AddEventListen)
/// </summary>
public static class EventHandlerExtension
{
	public static void DeleteEventListen(this EventHandler handler, string _name, Event_Void_EventHandlerParam _callback)
	{
		List<Event_Void_EventHandlerParam> list;
		if (handler.mDicCallBack.TryGetValue(_name, out list))
		{
			list.Remove(_callback);
		}
	}
}
