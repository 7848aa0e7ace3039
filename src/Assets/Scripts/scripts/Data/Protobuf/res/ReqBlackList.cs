/*
 * Defines the blacklist messages for protobuf-net. ReqBlackList names one userId together with a
 * DataHandleType, and BlackListNotice carries a list of UserSimpleData entries with the same kind
 * of type field. UserSimpleData is a required pair of id and name that serves as the list element
 * and has no MsgID of its own. Each class keeps unread fields in an extension object.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSimpleData")]
  public class UserSimpleData : global::ProtoBuf.IExtensible
  {
    public UserSimpleData() {}

    private long _userId;
    /// <summary>
    /// Both fields are required, so the id is written even when it is zero. The long is a varint,
    /// so a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _userName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBlackList")]
  public class ReqBlackList : global::ProtoBuf.IExtensible
  {
    public ReqBlackList() {}

    private long _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userId
    {
      get { return _userId; }
      set { _userId = value; }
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
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101109)]
      eMsgID = 101109,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BlackListNotice")]
  public class BlackListNotice : global::ProtoBuf.IExtensible
  {
    public BlackListNotice() {}
    
    /// <summary>
    /// The list is readonly and never null: protobuf-net adds each incoming field-1 entry to it,
    /// and an empty list writes nothing. Reading into an instance that is already in use appends to
    /// the old entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UserSimpleData> _blackList = new global::System.Collections.Generic.List<UserSimpleData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"blackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UserSimpleData> blackList
    {
      get { return _blackList; }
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
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101110)]
      eMsgID = 101110,
    }

    /// <summary>
    /// Unknown fields from the stream land here and are written back when the message is serialized
    /// again. The object is created only when createIfMissing is true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
