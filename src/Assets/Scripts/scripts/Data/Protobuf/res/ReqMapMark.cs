/*
 * Defines ReqMapMark, a protobuf-net message that pairs one MapMark with a DataHandleType under
 * the number in its nested MsgID enum. Both fields are required, so each is written on every
 * serialization.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqMapMark")]
  public class ReqMapMark : global::ProtoBuf.IExtensible
  {
    public ReqMapMark() {}

    private MapMark _markInfo;
    /// <summary>
    /// MapMark is a nested message, written length-delimited under field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"markInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MapMark markInfo
    {
      get { return _markInfo; }
      set { _markInfo = value; }
    }
    private DataHandleType _handleType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"handleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataHandleType handleType
    {
      get { return _handleType; }
      set { _handleType = value; }
    }

    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101107)]
      eMsgID = 101107,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
