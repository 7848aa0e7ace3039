using System.IO;
using ProtoBuf;

/// <summary>
/// 发往服务器的消息: 消息号 + protobuf 消息体, 构造时即编成一帧
/// 帧格式: [后面内容的长度 4字节大端][消息号 4字节大端][protobuf 消息体]
/// </summary>
public class SMessage
{
    public int MsgId { get; private set; }

    /// <summary>
    /// 整帧 (含长度头), 由 NetworkManager 原样写入 socket
    /// </summary>
    public byte[] Frame { get; private set; }

    /// <summary>
    /// 消息体 (断线丢失时交给 ReConnectUtils 重连后重发)
    /// </summary>
    public IExtensible Msg { get; private set; }

    public SMessage(int msgId, IExtensible msg)
    {
        MsgId = msgId;
        Msg = msg;
        using (MemoryStream stream = new MemoryStream())
        {
            stream.Write(new byte[8], 0, 8);
            Serializer.NonGeneric.Serialize(stream, msg);
            Frame = stream.ToArray();
        }
        writeInt(Frame, 0, Frame.Length - 4);
        writeInt(Frame, 4, msgId);
    }

    private static void writeInt(byte[] buf, int offset, int value)
    {
        buf[offset] = (byte)(value >> 24);
        buf[offset + 1] = (byte)(value >> 16);
        buf[offset + 2] = (byte)(value >> 8);
        buf[offset + 3] = (byte)value;
    }
}
