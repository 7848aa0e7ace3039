/*
 * Defines the chat wire messages that protobuf-net reads and writes. ChatDataNotice carries a list
 * of ChatItemData entries plus a DataHandleType, and ChannelInfoNotice carries a list of
 * ChannelInfo entries plus the same kind of type field. ReqBuyDecree has no data fields at all.
 * Each of these three message classes exposes its number through a nested MsgID enum holding one
 * eMsgID value. Every class keeps fields it cannot match in a private extension object, so they
 * survive a read followed by a rewrite. The optional members of ChatItemData are left out of the
 * output while they hold their declared default.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatDataNotice")]
  public class ChatDataNotice : global::ProtoBuf.IExtensible
  {
    public ChatDataNotice() {}
    
    /// <summary>
    /// The list is readonly and created up front, so protobuf-net fills it by adding items rather
    /// than replacing it. It is therefore never null, and an empty list writes nothing. Each
    /// element is written as its own field-1 entry, and reading into an instance that already holds
    /// items appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatItemData> _list = new global::System.Collections.Generic.List<ChatItemData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatItemData> list
    {
      get { return _list; }
    }
  
    private DataHandleType _type;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it holds the enum's zero value.
    /// TwosComplement encodes it as a plain varint, so a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataHandleType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// The single eMsgID member exposes this message's number as a typed constant. The ProtoEnum
    /// attribute gives it the same name and value.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101112)]
      eMsgID = 101112,
    }

    /// <summary>
    /// Holds fields read from the stream that have no matching member here, so serializing again
    /// writes them back. GetExtensionObject creates this object only when createIfMissing is true;
    /// otherwise it returns the current value, which may be null.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatItemData")]
  public class ChatItemData : global::ProtoBuf.IExtensible
  {
    public ChatItemData() {}

    private long _time;
    /// <summary>
    /// Fields 1 to 8 are all required, so each is written on every serialization even when it holds
    /// zero. This long is a varint, so a negative time costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    private ChannelType _channelType;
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
    private long _userId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _userName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    private int _starId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starId
    {
      get { return _starId; }
      set { _starId = value; }
    }
    private string _unionName;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unionName
    {
      get { return _unionName; }
      set { _unionName = value; }
    }
    private UnionJobType _jobType;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"jobType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public UnionJobType jobType
    {
      get { return _jobType; }
      set { _jobType = value; }
    }
    /// <summary>
    /// Optional, with a DefaultValue of the empty string. protobuf-net skips writing the field
    /// while it equals "", and the initializer yields the same "" when the field is absent on read,
    /// so an unset value and an empty one look the same after a round trip.
    /// </summary>
    private string _reportIdstr = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reportIdstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reportIdstr
    {
      get { return _reportIdstr; }
      set { _reportIdstr = value; }
    }
    /// <summary>
    /// Optional message fields start as null and write nothing while null. After a read this
    /// property stays null unless field 10 was present, so callers must check it before use.
    /// </summary>
    private ServerWordData _wordDate;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wordDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ServerWordData wordDate
    {
      get { return _wordDate; }
      set { _wordDate = value; }
    }
    /// <summary>
    /// Follows the same null rule as wordDate, under field number 11. It holds the same
    /// ServerVoiceData shape that ReqSendChatData sends.
    /// </summary>
    private ServerVoiceData _voiceData;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"voiceData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ServerVoiceData voiceData
    {
      get { return _voiceData; }
      set { _voiceData = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChannelInfo")]
  public class ChannelInfo : global::ProtoBuf.IExtensible
  {
    public ChannelInfo() {}

    private ChannelType _type;
    /// <summary>
    /// All four ChannelInfo fields are required varints, so a remainCount of 0 is still written as
    /// a one-byte key plus a one-byte value, two bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChannelType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _remainCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainCount
    {
      get { return _remainCount; }
      set { _remainCount = value; }
    }
    private long _cdTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cdTime
    {
      get { return _cdTime; }
      set { _cdTime = value; }
    }
    private long _recoverTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"recoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long recoverTime
    {
      get { return _recoverTime; }
      set { _recoverTime = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChannelInfoNotice")]
  public class ChannelInfoNotice : global::ProtoBuf.IExtensible
  {
    public ChannelInfoNotice() {}
    
    /// <summary>
    /// Uses the same readonly, append-on-read list as ChatDataNotice, here holding ChannelInfo
    /// entries under field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChannelInfo> _list = new global::System.Collections.Generic.List<ChannelInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChannelInfo> list
    {
      get { return _list; }
    }
  
    private DataHandleType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataHandleType type
    {
      get { return _type; }
      set { _type = value; }
    }

    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101114)]
      eMsgID = 101114,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// With no data members, this message serializes to zero bytes unless extension data was kept
  /// from an earlier read, so only its MsgID value tells it apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyDecree")]
  public class ReqBuyDecree : global::ProtoBuf.IExtensible
  {
    public ReqBuyDecree() {}

    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101113)]
      eMsgID = 101113,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
