/*
 * Defines ResResourceBonus, a protobuf-net message of twenty-four required int fields with its
 * number held in a nested MsgID enum. The fields form six groups of four: Territory, Building,
 * Union, City, Cost and Chief. Each group lists Steel, Crystal, H and Water in that order, so the
 * field numbers run from 1 to 24 with no gaps. Every value is written on every serialization, zero
 * included, and unknown fields read from the stream are kept in the extension object.
 */
namespace Message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResResourceBonus")]
  public class ResResourceBonus : global::ProtoBuf.IExtensible
  {
    public ResResourceBonus() {}

    /// <summary>
    /// A field's number follows from its position: four times the group index, plus the resource
    /// index, plus 1, with both indexes counted from 0. For CityProWater, City is group 3 and Water
    /// is resource 3, giving 4*3+3+1 = 16, which matches its tag.
    /// </summary>
    private int _TerritoryProSteel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TerritoryProSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TerritoryProSteel
    {
      get { return _TerritoryProSteel; }
      set { _TerritoryProSteel = value; }
    }
    private int _TerritoryProCrystal;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"TerritoryProCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TerritoryProCrystal
    {
      get { return _TerritoryProCrystal; }
      set { _TerritoryProCrystal = value; }
    }
    private int _TerritoryProH;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TerritoryProH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TerritoryProH
    {
      get { return _TerritoryProH; }
      set { _TerritoryProH = value; }
    }
    private int _TerritoryProWater;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TerritoryProWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TerritoryProWater
    {
      get { return _TerritoryProWater; }
      set { _TerritoryProWater = value; }
    }
    private int _BuildingProSteel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BuildingProSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuildingProSteel
    {
      get { return _BuildingProSteel; }
      set { _BuildingProSteel = value; }
    }
    private int _BuildingProCrystal;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BuildingProCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuildingProCrystal
    {
      get { return _BuildingProCrystal; }
      set { _BuildingProCrystal = value; }
    }
    private int _BuildingProH;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BuildingProH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuildingProH
    {
      get { return _BuildingProH; }
      set { _BuildingProH = value; }
    }
    private int _BuildingProWater;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"BuildingProWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuildingProWater
    {
      get { return _BuildingProWater; }
      set { _BuildingProWater = value; }
    }
    /// <summary>
    /// All fields here are int varints, so a value from 0 to 127 costs one byte while a negative
    /// value costs ten. Negative entries therefore grow the message sharply.
    /// </summary>
    private int _UnionProSteel;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"UnionProSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnionProSteel
    {
      get { return _UnionProSteel; }
      set { _UnionProSteel = value; }
    }
    private int _UnionProCrystal;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"UnionProCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnionProCrystal
    {
      get { return _UnionProCrystal; }
      set { _UnionProCrystal = value; }
    }
    private int _UnionProH;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"UnionProH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnionProH
    {
      get { return _UnionProH; }
      set { _UnionProH = value; }
    }
    private int _UnionProWater;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"UnionProWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnionProWater
    {
      get { return _UnionProWater; }
      set { _UnionProWater = value; }
    }
    private int _CityProSteel;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"CityProSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityProSteel
    {
      get { return _CityProSteel; }
      set { _CityProSteel = value; }
    }
    private int _CityProCrystal;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"CityProCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityProCrystal
    {
      get { return _CityProCrystal; }
      set { _CityProCrystal = value; }
    }
    private int _CityProH;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"CityProH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityProH
    {
      get { return _CityProH; }
      set { _CityProH = value; }
    }
    /// <summary>
    /// From field 16 on, the key (the tag shifted left three bits, with wire type 0) reaches 128
    /// and needs two varint bytes. Fields 16 to 24 thus cost at least three bytes each even when
    /// zero, against two bytes for fields 1 to 15.
    /// </summary>
    private int _CityProWater;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"CityProWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CityProWater
    {
      get { return _CityProWater; }
      set { _CityProWater = value; }
    }
    /// <summary>
    /// The Cost group sits between City and Chief at tags 17 to 20, breaking the run of Pro groups.
    /// The Chief fields keep the later numbers 21 to 24.
    /// </summary>
    private int _CostSteel;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"CostSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostSteel
    {
      get { return _CostSteel; }
      set { _CostSteel = value; }
    }
    private int _CostCrystal;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"CostCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostCrystal
    {
      get { return _CostCrystal; }
      set { _CostCrystal = value; }
    }
    private int _CostH;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"CostH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostH
    {
      get { return _CostH; }
      set { _CostH = value; }
    }
    private int _CostWater;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"CostWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostWater
    {
      get { return _CostWater; }
      set { _CostWater = value; }
    }
    /// <summary>
    /// With every value at zero, the message is 15×2 + 9×3 = 57 bytes, because required fields are
    /// written regardless of their value.
    /// </summary>
    private int _ChiefProSteel;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"ChiefProSteel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChiefProSteel
    {
      get { return _ChiefProSteel; }
      set { _ChiefProSteel = value; }
    }
    private int _ChiefProCrystal;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"ChiefProCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChiefProCrystal
    {
      get { return _ChiefProCrystal; }
      set { _ChiefProCrystal = value; }
    }
    private int _ChiefProH;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"ChiefProH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChiefProH
    {
      get { return _ChiefProH; }
      set { _ChiefProH = value; }
    }
    private int _ChiefProWater;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"ChiefProWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChiefProWater
    {
      get { return _ChiefProWater; }
      set { _ChiefProWater = value; }
    }

    /// <summary>
    /// eMsgID is the enum's only member and exposes this message's number as a typed constant.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101106)]
      eMsgID = 101106,
    }

    /// <summary>
    /// Holds any tag outside 1 to 24 that is read from the stream, so those values survive being
    /// serialized again. The object is created only when createIfMissing is true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
