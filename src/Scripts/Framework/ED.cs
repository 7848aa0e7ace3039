/*
 * Keeps listeners per event id in insertion order, plus a separate list of id/listener pairs that
 * fire only once. Dispatch walks a snapshot of the id's list, so listeners added during a dispatch
 * wait for the next one. A listener removed mid-dispatch is skipped by the Contains check.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件派发器: 按事件号登记回调, 派发时依次调用 (派发中增删监听不影响本次派发)
/// </summary>
public class ED
{
	private readonly Dictionary<int, List<Action<BaseEvent>>> mListeners = new Dictionary<int, List<Action<BaseEvent>>>();
	private readonly List<KeyValuePair<int, Action<BaseEvent>>> mOnce = new List<KeyValuePair<int, Action<BaseEvent>>>();

	public void addListener(int eventId, Action<BaseEvent> listener)
	{
		if (listener == null)
		{
			return;
		}
		List<Action<BaseEvent>> list;
		if (!mListeners.TryGetValue(eventId, out list))
		{
			list = new List<Action<BaseEvent>>();
			mListeners[eventId] = list;
		}
		list.Add(listener);
	}

	public void addListener(EventId eventId, Action<BaseEvent> listener)
	{
		addListener((int)eventId, listener);
	}

	/// <summary>
	/// 只响应一次, 调用后自动移除
	/// </summary>
	public void addListenerOnce(int eventId, Action<BaseEvent> listener)
	{
		addListener(eventId, listener);
		mOnce.Add(new KeyValuePair<int, Action<BaseEvent>>(eventId, listener));
	}

	public void removeListener(int eventId, Action<BaseEvent> listener)
	{
		List<Action<BaseEvent>> list;
		if (listener != null && mListeners.TryGetValue(eventId, out list))
		{
			// Removes every registration of this delegate for the id, not just one.
			list.RemoveAll(l => l == listener);
		}
		mOnce.RemoveAll(p => p.Key == eventId && p.Value == listener);
	}

	public void removeListener(EventId eventId, Action<BaseEvent> listener)
	{
		removeListener((int)eventId, listener);
	}

	public void dispatchEvent(EventId eventId, object data = null)
	{
		dispatchEvent((int)eventId, data);
	}

	public void dispatchEvent(int eventId, object data = null)
	{
		List<Action<BaseEvent>> list;
		// Nothing is allocated when no one listens.
		if (!mListeners.TryGetValue(eventId, out list) || list.Count == 0)
		{
			return;
		}
		BaseEvent evt = new BaseEvent(eventId, data);
		foreach (Action<BaseEvent> listener in list.ToArray())
		{
			// A once-listener is dropped from both lists before it runs, so dispatching the same
			// id from inside it will not call it again.
			int once = mOnce.FindIndex(p => p.Key == eventId && p.Value == listener);
			if (once >= 0)
			{
				mOnce.RemoveAt(once);
				list.Remove(listener);
			}
			else if (!list.Contains(listener))
			{
				continue;
			}
			listener(evt);
		}
	}
}
