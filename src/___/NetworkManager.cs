/*
 * Each connect builds a new Connection and a background thread that owns it. That thread connects,
 * reads frames until the stream ends or fails, then closes the connection and reports the loss.
 * mConn names the current connection, and post runs a callback only while its connection is still
 * mConn, so close needs only to clear mConn and close the client. unanswered holds the last
 * request sent with no message received after it; on loss it goes to ReConnectUtils.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 与游戏服务器的 socket: 后台线程连接并收包, 收到的消息与连接状态经 CrossThreadQueue 回到主线程;
/// 发送在调用线程直接写 socket. 帧格式见 SMessage. 旧连接 (已 close) 的消息与状态一律丢弃
/// </summary>
public class NetworkManager : SingletonTemplate<NetworkManager>
{
    /// <summary>
    /// Frames are capped at 16 MiB (16,777,216 bytes), so a corrupt length header cannot force a
    /// huge allocation.
    /// </summary>
    private const int MaxFrame = 16 * 1024 * 1024;

    private class Connection
    {
        public TcpClient client = new TcpClient();
        public NetworkStream stream;
        /// <summary>
        /// volatile because the reader thread writes it while the main thread reads it in
        /// isConnected and send.
        /// </summary>
        public volatile bool connected;
        public IExtensible unanswered;  // 最后发出的请求, 之后还没收到消息; 连接断开时交给 ReConnectUtils
    }

    private Connection mConn;

    /// <summary>
    /// 开始连接; onConnected/onFailed/onLost 在主线程调用, 且只针对这一次连接
    /// </summary>
    public void connect(string host, int port, Action onConnected, Action onFailed, Action onLost)
    {
        // Closing first makes the old thread's pending posts stale, and closing its client ends
        // its blocking read.
        close();
        Connection conn = new Connection();
        mConn = conn;
        // The lambda captures conn rather than reading mConn, so the thread keeps working on its
        // own connection after mConn moves on.
        Thread thread = new Thread(() => run(conn, host, port, onConnected, onFailed, onLost));
        thread.IsBackground = true;
        thread.Name = "Network " + host + ":" + port;
        thread.Start();
    }

    public bool isConnected()
    {
        return mConn != null && mConn.connected;
    }

    public void close()
    {
        Connection conn = mConn;
        mConn = null;
        if (conn != null)
        {
            conn.connected = false;
            conn.client.Close();
        }
    }

    public void send(SMessage msg)
    {
        Connection conn = mConn;
        if (conn == null || !conn.connected)
        {
            Debug.LogWarning("Network: not connected, message " + msg.MsgId + " not sent");
            // The unsent body is cached so it can be sent again after reconnecting.
            ReConnectUtils.cacheNorMsg(msg.Msg);
            return;
        }
        try
        {
            // The lock stops frames from concurrent senders from interleaving and keeps unanswered
            // paired with the frame just written.
            lock (conn)
            {
                conn.unanswered = msg.Msg;
                conn.stream.Write(msg.Frame, 0, msg.Frame.Length);
            }
        }
        catch (Exception e)
        {
            // 读线程会发现连接已断并报告
            Debug.LogWarning("Network: send of message " + msg.MsgId + " failed: " + e.Message);
            // Closing makes the reader's Read fail, so the loss is reported from that one place.
            conn.client.Close();
        }
    }

    private void run(Connection conn, string host, int port, Action onConnected, Action onFailed, Action onLost)
    {
        try
        {
            conn.client.NoDelay = true;
            conn.client.Connect(host, port);
            conn.stream = conn.client.GetStream();
            // Set before onConnected is posted, so send works by the time that callback runs.
            conn.connected = true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("Network: connect to " + host + ":" + port + " failed: " + e.Message);
            post(conn, onFailed);
            return;
        }
        post(conn, onConnected);
        try
        {
            byte[] head = new byte[4];
            while (read(conn.stream, head))
            {
                int length = readInt(head, 0);
                // The length covers the message id plus the body, so the minimum is 4 (an empty
                // body); a 10-byte body gives 14.
                if (length < 4 || length > MaxFrame)
                {
                    throw new IOException("bad frame length " + length);
                }
                byte[] body = new byte[length];
                if (!read(conn.stream, body))
                {
                    break;
                }
                byte[] content = new byte[length - 4];
                Buffer.BlockCopy(body, 4, content, 0, content.Length);
                RMessage msg = new RMessage(readInt(body, 0), content);
                // Any incoming message clears unanswered, whether or not it answers that request.
                post(conn, () => { conn.unanswered = null; MessageUtils.dispatch(msg); });
            }
        }
        catch (Exception e)
        {
            // A connection that was already replaced or closed also throws here, but nothing is
            // logged for it.
            if (conn == mConn)
            {
                Debug.LogWarning("Network: connection lost: " + e.Message);
            }
        }
        conn.connected = false;
        conn.client.Close();
        // Runs on a clean end of stream as well as after an error, and it is dropped unless conn
        // is still current.
        post(conn, () => { if (conn.unanswered != null) ReConnectUtils.cacheNorMsg(conn.unanswered); onLost(); });
    }

    private void post(Connection conn, Action action)
    {
        CrossThreadQueue.CrossThreadQueue.post(() =>
        {
            if (conn == mConn && action != null)
            {
                action();
            }
        });
    }

    private static bool read(NetworkStream stream, byte[] buf)
    {
        int got = 0;
        while (got < buf.Length)
        {
            // Read may return fewer bytes than requested, so the loop repeats; 0 means the peer
            // closed the stream.
            int n = stream.Read(buf, got, buf.Length - got);
            if (n <= 0)
            {
                return false;
            }
            got += n;
        }
        return true;
    }

    private static int readInt(byte[] buf, int offset)
    {
        // The bytes are read big-endian: 00 00 01 2C gives 300.
        return (buf[offset] << 24) | (buf[offset + 1] << 16) | (buf[offset + 2] << 8) | buf[offset + 3];
    }
}
