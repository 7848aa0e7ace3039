/*
 * Process-wide event dispatcher: one ED built in the constructor, with static wrappers that cast
 * EventId to int and forward to it. Code using the wrappers and code using ED directly therefore
 * share the same listeners.
 */
using System;

/// <summary>
/// 全局事件: GlobalED.Singleton.ED 或静态的 GlobalED.addListener/removeListener/dispatchEvent
/// </summary>
public class GlobalED : SingletonTemplate<GlobalED>
{
	public ED ED { get; private set; }

	public GlobalED()
	{
		ED = new ED();
	}

	public static void addListener(EventId eventId, Action<BaseEvent> listener)
	{
		Singleton.ED.addListener((int)eventId, listener);
	}

	public static void removeListener(EventId eventId, Action<BaseEvent> listener)
	{
		Singleton.ED.removeListener((int)eventId, listener);
	}

	public static void dispatchEvent(EventId eventId, object data = null)
	{
		Singleton.ED.dispatchEvent((int)eventId, data);
	}

	public static void dispatchEvent(int eventId, object data = null)
	{
		Singleton.ED.dispatchEvent(eventId, data);
	}
}
