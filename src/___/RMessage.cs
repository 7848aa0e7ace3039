using System.IO;
using ProtoBuf;

/// <summary>
/// 服务器发来的消息: 消息号 + protobuf 消息体 (帧格式见 SMessage)
/// </summary>
public class RMessage
{
    public int MsgId { get; private set; }
    public byte[] Content { get; private set; }

    public RMessage(int msgId, byte[] content)
    {
        MsgId = msgId;
        Content = content;
    }
}

public static class RMessageExtension
{
    /// <summary>
    /// 把消息体解析成协议类 K: msg.deserialize&lt;ResLogin&gt;()
    /// </summary>
    public static K deserialize<K>(this RMessage msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.Content))
        {
            return Serializer.Deserialize<K>(stream);
        }
    }
}
