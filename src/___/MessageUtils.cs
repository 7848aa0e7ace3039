/*
 * Keeps a static map from message id to a list of handlers. The network read thread hands each
 * received message to dispatch through CrossThreadQueue, so handlers run on the main thread.
 * Sending and global events pass straight through to NetworkManager and GlobalED.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CrossThreadQueue;

/// <summary>
/// 网络消息入口: 发消息, 按消息号登记回调 (同一回调对同一消息号只登记一次), 以及全局事件的登记
/// </summary>
public static class MessageUtils
{
    private static readonly Dictionary<int, List<ServerReplyHandler>> listeners = new Dictionary<int, List<ServerReplyHandler>>();

    public static void sendToServer(SMessage msg)
    {
        SingletonTemplate<NetworkManager>.Singleton.send(msg);
    }

    public static void addNetworkListener(int msgId, ServerReplyHandler handler)
    {
        if (handler == null)
        {
            return;
        }
        List<ServerReplyHandler> list;
        if (!listeners.TryGetValue(msgId, out list))
        {
            list = new List<ServerReplyHandler>();
            listeners[msgId] = list;
        }
        // Delegate equality means the same method on the same target counts as already present, so
        // adding it again does nothing and one remove undoes it.
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public static void removeNetworkListener(int msgId, ServerReplyHandler handler)
    {
        List<ServerReplyHandler> list;
        if (listeners.TryGetValue(msgId, out list))
        {
            // The list stays in the map even when empty; dispatch treats an empty list like a
            // missing one and logs a warning.
            list.Remove(handler);
        }
    }

    public static void addGlobalEventListener(EventId eventId, Action<BaseEvent> listener)
    {
        GlobalED.addListener(eventId, listener);
    }

    public static void removeGlobalEventListener(EventId eventId, Action<BaseEvent> listener)
    {
        GlobalED.removeListener(eventId, listener);
    }

    /// <summary>
    /// 主线程上把收到的消息交给登记的回调 (由 CrossThreadQueue 调用)
    /// </summary>
    public static void dispatch(RMessage msg)
    {
        List<ServerReplyHandler> list;
        if (!listeners.TryGetValue(msg.MsgId, out list) || list.Count == 0)
        {
            Debug.LogWarning("Network: no listener for message " + msg.MsgId);
            return;
        }
        // The snapshot lets a handler add or remove listeners during dispatch; a handler removed
        // this way still gets the current message.
        foreach (ServerReplyHandler handler in list.ToArray())
        {
            try
            {
                handler(msg);
            }
            catch (Exception e)
            {
                // A failing handler is logged and the remaining handlers still run.
                Debug.LogException(e);
            }
        }
    }
}
