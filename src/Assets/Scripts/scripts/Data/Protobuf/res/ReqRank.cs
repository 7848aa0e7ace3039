/*
 * Defines the ranking messages for protobuf-net. PlayerInfoInRank and UnionInfoInRank are row
 * types with eight required fields each, and ReqRank is an empty message identified only by its
 * nested MsgID value. The row types carry no MsgID, so they travel only inside other messages.
 * Every row field is written on every serialization, and each class keeps unread fields in its
 * extension object.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInfoInRank")]
  public class PlayerInfoInRank : global::ProtoBuf.IExtensible
  {
    public PlayerInfoInRank() {}

    private int _rank;
    /// <summary>
    /// rank is field 1 in both row types, and the id is field 8 in both. The tags, not the names,
    /// decide the layout, so renaming a property leaves the bytes unchanged while renumbering one
    /// stops old data from reading back into it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private string _userName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    /// <summary>
    /// starId is field 3 in both rows. As an int varint, a value up to 127 takes one byte after its
    /// one-byte key, while 300 takes two.
    /// </summary>
    private int _starId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starId
    {
      get { return _starId; }
      set { _starId = value; }
    }
    private int _subCityCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"subCityCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int subCityCount
    {
      get { return _subCityCount; }
      set { _subCityCount = value; }
    }
    private int _landCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"landCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int landCount
    {
      get { return _landCount; }
      set { _landCount = value; }
    }
    private int _prestige;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prestige
    {
      get { return _prestige; }
      set { _prestige = value; }
    }
    private string _unionName;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unionName
    {
      get { return _unionName; }
      set { _unionName = value; }
    }
    private long _userId;
    /// <summary>
    /// The id is a long varint, so any non-negative value fits, while a negative one takes the full
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionInfoInRank")]
  public class UnionInfoInRank : global::ProtoBuf.IExtensible
  {
    public UnionInfoInRank() {}

    /// <summary>
    /// Uses the same required-varint layout as PlayerInfoInRank. A rank of 0 is still written,
    /// because IsRequired stops protobuf-net from skipping default values.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private string _unionName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unionName
    {
      get { return _unionName; }
      set { _unionName = value; }
    }
    private int _starId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starId
    {
      get { return _starId; }
      set { _starId = value; }
    }
    /// <summary>
    /// level, memberCount, fortCount and prestige are ints written as varints. A negative value in
    /// any of them costs ten bytes instead of one or two.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _memberCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"memberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberCount
    {
      get { return _memberCount; }
      set { _memberCount = value; }
    }
    private int _fortCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"fortCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fortCount
    {
      get { return _fortCount; }
      set { _fortCount = value; }
    }
    private int _prestige;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prestige
    {
      get { return _prestige; }
      set { _prestige = value; }
    }
    private long _unionId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long unionId
    {
      get { return _unionId; }
      set { _unionId = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRank")]
  public class ReqRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no data members, this message writes zero bytes unless extension data is held, so what
    /// the request means rests wholly on its eMsgID.
    /// </summary>
    public ReqRank() {}

    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 106001)]
      eMsgID = 106001,
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
