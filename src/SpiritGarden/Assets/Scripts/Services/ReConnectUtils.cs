/*
 * Static helpers for recovering from a possible connection loss. They cache the last ordinary
 * request and the last battle result message and resend them after reconnecting. checkNetwork
 * probes the server and starts a timer: a reply with id 110101 cancels the timer and hides the
 * connecting view, while a timeout closes the socket and reconnects.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class ReConnectUtils
{
    /// <summary>
    /// Delay passed to delayedCall before netOutOfTime forces a reconnect.
    /// </summary>
    private static float NetworkOutTime = 8;

    private static long delayId;

    private static IExtensible lastNorMsg;
    private static IExtensible lastBattleMsg;

    /// <summary>
    /// True from cacheBattleResultService until clearBattleResultCache.
    /// </summary>
    public static bool isGameOver()
    {
        return lastBattleMsg != null;
    }

    public static void cacheBattleResultService(IExtensible msg)
    {
        lastBattleMsg = msg;
    }

    public static void cacheNorMsg(IExtensible msg)
    {
        lastNorMsg = msg;
    }

    public static void clearNorMsg()
    {
        lastNorMsg = null;
    }

    /// <summary>
    /// Reads the message id by reflection: the message type needs a nested type MsgID with a static
    /// field eMsgID. The message is resent once and the cache dropped, whereas a cached battle
    /// result stays until cleared explicitly.
    /// </summary>
    public static void checkReConnectNorMsg()
    {
        if (lastNorMsg != null)
        {
            var id = (int)((Type)lastNorMsg.GetType().GetMember("MsgID")[0]).GetField("eMsgID").GetValue(null);
            var msg = new SMessage(id, lastNorMsg);
            MessageUtils.sendToServer(msg);
            clearNorMsg();
        }
    }

    public static void checkReConnectResult()
    {
        if (lastBattleMsg == null)
        {
            return;
        }

        var id = (int)((Type)lastBattleMsg.GetType().GetMember("MsgID")[0]).GetField("eMsgID").GetValue(null);
        var msg = new SMessage(id, lastBattleMsg);
        MessageUtils.sendToServer(msg);
    }

    public static void clearBattleResultCache()
    {
        lastBattleMsg = null;
    }

    /// <summary>
    /// State values up to 3 skip the check, and the Character state logs out instead of probing.
    /// Any earlier timer is stopped before a new one starts, so only one timeout is pending.
    /// </summary>
    public static void checkNetwork()
    {
        if ((int)SingletonBehaviour<Main>.Singleton.getCurrentState() <= 3)
        {
            return;
        }

        if (SingletonBehaviour<Main>.Singleton.getCurrentState() == Main.EnumGameState.Character)
        {
            SingletonTemplate<ConnectManager>.Singleton.logout();
            return;
        }

        ConnectingService.show(false, false);

        if (delayId > 0)
        {
            CoroutineManager.Singleton.stopCoroutine(delayId);
        }
        delayId = CoroutineManager.Singleton.delayedCall(NetworkOutTime, netOutOfTime);

        var MsgID = 110101;
        MessageUtils.removeNetworkListener(MsgID, resCheckNetwork);
        MessageUtils.addNetworkListener(MsgID, resCheckNetwork);
        SingletonTemplate<LoginService>.Singleton.checkNetWork();
    }

    private static void netOutOfTime()
    {
        Logger.err("切回游戏网络可能已断开，尝试重连。");

        var MsgID = 110101;
        MessageUtils.removeNetworkListener(MsgID, resCheckNetwork);

        if (SingletonTemplate<NetworkManager>.Singleton.isConnected())
        {
            SingletonTemplate<NetworkManager>.Singleton.close();
        }
        SingletonTemplate<ConnectManager>.Singleton.reconnect();
    }

    /// <summary>
    /// Unregisters itself and cancels the timeout, so a late timer cannot reconnect a connection
    /// that has answered.
    /// </summary>
    private static void resCheckNetwork(RMessage msg)
    {
        MessageUtils.removeNetworkListener(msg.MsgId, resCheckNetwork);
        // 取消超时处理
        CoroutineManager.Singleton.stopCoroutine(delayId);
        ConnectingService.hide();
        Logger.err("切回游戏网络未断开。");
    }
}
