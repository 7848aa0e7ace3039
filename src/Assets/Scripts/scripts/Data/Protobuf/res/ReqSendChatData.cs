/*
 * Defines the chat send request for protobuf-net. ReqSendChatData carries a channel and a content
 * kind, plus optional text in wordStrDate, optional voice in a ServerVoiceData and an optional
 * reportIdstr. Each optional part is written only when it differs from its default.
 * ServerVoiceData pairs raw bytes with a second count, and ChatItemData reuses it in the received
 * chat list.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerVoiceData")]
  public class ServerVoiceData : global::ProtoBuf.IExtensible
  {
    public ServerVoiceData() {}

    private byte[] _content;
    /// <summary>
    /// content is written length-delimited as raw bytes, so an empty array writes a key and a zero
    /// length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    private int _secNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"secNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int secNum
    {
      get { return _secNum; }
      set { _secNum = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSendChatData")]
  public class ReqSendChatData : global::ProtoBuf.IExtensible
  {
    public ReqSendChatData() {}
    
    private ChannelType _channelType;
    /// <summary>
    /// Numbering starts at 2, so a field 1 arriving on the wire has no member here and is kept in
    /// the extension object instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChannelType channelType
    {
      get { return _channelType; }
      set { _channelType = value; }
    }
    private ChatContetnType _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatContetnType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The empty string serves as both the initializer and the DefaultValue. An empty text is
    /// therefore not written, and it reads back as "" rather than null.
    /// </summary>
    private string _wordStrDate = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wordStrDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wordStrDate
    {
      get { return _wordStrDate; }
      set { _wordStrDate = value; }
    }
    /// <summary>
    /// While this is null, no voice field is written. Once it is set, protobuf-net nests the
    /// ServerVoiceData length-delimited under field 5.
    /// </summary>
    private ServerVoiceData _voiceData;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"voiceData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ServerVoiceData voiceData
    {
      get { return _voiceData; }
      set { _voiceData = value; }
    }
    /// <summary>
    /// Follows the same empty-string rule as wordStrDate, under field 6.
    /// </summary>
    private string _reportIdstr = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reportIdstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reportIdstr
    {
      get { return _reportIdstr; }
      set { _reportIdstr = value; }
    }

    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101111)]
      eMsgID = 101111,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
