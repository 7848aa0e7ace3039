/*
 * Runs one connection attempt at a time through NetworkManager. open records whether the attempt
 * is a reconnect, resets the timeout counter and hands three callbacks to connect. update counts
 * time only while mConnecting is set, and every outcome clears that flag. Host and port are kept
 * so that reconnect and the lost-connection path can reuse them.
 */
using UnityEngine;

/// <summary>
/// 主服务器连接的管理: 连接/重连/断开/注销/退出. 结果以全局事件通知:
/// EventId.Net_Connected 连上, Net_ConnectFailed 连接失败或超时 (这两个的数据: 是否为重连), Net_Disconnect 连接意外断开 (随即重连)
/// </summary>
public class ConnectManager : SingletonTemplate<ConnectManager>
{
    /// <summary>
    /// 连接超时 (秒), 由 update 计时
    /// </summary>
    private const float ConnectTimeout = 10f;

    /// <summary>
    /// Empty until the first connectToServer; reconnect refuses to run while it is empty.
    /// </summary>
    private string mHost;
    private int mPort;
    private bool mConnecting;
    /// <summary>
    /// Set by each open and sent as the data of Net_Connected and Net_ConnectFailed.
    /// </summary>
    private bool mReconnect;
    private float mWaited;

    public void connectToServer(string host, int port)
    {
        mHost = host;
        mPort = port;
        open(false);
    }

    /// <summary>
    /// 用上次的地址重新连接
    /// </summary>
    public void reconnect()
    {
        if (string.IsNullOrEmpty(mHost))
        {
            Debug.LogWarning("Network: reconnect before any connect");
            return;
        }
        open(true);
    }

    /// <summary>
    /// 每帧由 Main.Update 调用: 连接超时计时
    /// </summary>
    public void update(float dt)
    {
        if (!mConnecting)
        {
            return;
        }
        mWaited += dt;
        // For example, at a dt of 0.016 it takes 625 calls to reach the 10 second timeout.
        if (mWaited >= ConnectTimeout)
        {
            Debug.LogWarning("Network: connect to " + mHost + ":" + mPort + " timed out");
            // Closing clears NetworkManager's current connection, so a late connect result from
            // its thread is dropped; onConnectFailed then clears mConnecting, so the timeout fires
            // only once.
            SingletonTemplate<NetworkManager>.Singleton.close();
            onConnectFailed();
        }
    }

    /// <summary>
    /// 断开连接, 不再通知
    /// </summary>
    public void stop()
    {
        // With the connection closed, its queued callbacks, onLost included, are discarded, so
        // stopping triggers no reconnect.
        mConnecting = false;
        SingletonTemplate<NetworkManager>.Singleton.close();
    }

    /// <summary>
    /// 注销: 断开连接, 通知各服务清理数据 (CharacterChange), 回到登录界面
    /// </summary>
    public void logout()
    {
        stop();
        GlobalED.dispatchEvent(EventId.CharacterChange, null);
        Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_LoginMainFinal, typeof(SceneNormal));
    }

    public void quitGame()
    {
        stop();
        Application.Quit();
    }

    private void open(bool isReconnect)
    {
        mConnecting = true;
        mReconnect = isReconnect;
        mWaited = 0;
        Debug.Log("Network: connecting to " + mHost + ":" + mPort);
        SingletonTemplate<NetworkManager>.Singleton.connect(mHost, mPort, onConnected, onConnectFailed, onLost);
    }

    private void onConnected()
    {
        mConnecting = false;
        Debug.Log("Network: connected to " + mHost + ":" + mPort);
        GlobalED.dispatchEvent(EventId.Net_Connected, mReconnect);
    }

    private void onConnectFailed()
    {
        mConnecting = false;
        SingletonTemplate<NetworkManager>.Singleton.close();
        GlobalED.dispatchEvent(EventId.Net_ConnectFailed, mReconnect);
    }

    /// <summary>
    /// 连接意外断开: 通知后用上次的地址重连 (连上后 LoginMainCtr 发 ReqReconnect)
    /// </summary>
    private void onLost()
    {
        SingletonTemplate<NetworkManager>.Singleton.close();
        GlobalED.dispatchEvent(EventId.Net_Disconnect, null);
        // open(true) makes the next Net_Connected or Net_ConnectFailed carry true.
        reconnect();
    }
}
