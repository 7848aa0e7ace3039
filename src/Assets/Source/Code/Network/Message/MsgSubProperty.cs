/*
 * Declares protobuf-net contracts for character data and a set of request and response messages,
 * all in the Message namespace. The three data types nest: CharacterInfoDetail holds a
 * CharacterInfoBrief and a CharacterProperty, and ResCharacterInfo and ResRoleLevelUpdate each
 * carry a CharacterInfoDetail. Each message class exposes its wire fields as plain get/set
 * properties over private backing fields, and protobuf-net reads the ProtoMember tag numbers to
 * map them to the wire. Most request and response classes also nest a MsgID enum holding one
 * numeric identifier constant. Every class keeps an extension object so that fields this contract
 * does not know survive deserialization.
 */
namespace Message
{
  using global::System;
  using global::System.IO;
  using global::System.Text;
  using global::System.Reflection;
  using pb = global::ProtoBuf;
  using scg = global::System.Collections.Generic;

  #region Messages
  /// <summary>
  /// Flat record of numeric character stats, with 47 int fields on tags 1 through 47. Each one uses
  /// TwosComplement, so it travels as a plain varint: small positive numbers are short, but any
  /// negative value always takes ten bytes.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"CharacterProperty")]
  public class CharacterProperty : pb::IExtensible
  {
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before it assigns the
    /// decoded members, so removing this would break deserialization.
    /// </summary>
    public CharacterProperty() {}
    
    /// <summary>
    /// Required field on tag 1, so protobuf-net writes it even when the value is 0. Its key byte is
    /// (1 &lt;&lt; 3) | 0 = 0x08, and a value of 500 follows as the varint bytes 0xF4 0x03.
    /// </summary>
    private int _MaxHP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MaxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxHP
    {
      get { return _MaxHP; }
      set { _MaxHP = value; }
    }
    /// <summary>
    /// Optional field whose default is 0, the same value the initializer and DefaultValue give.
    /// protobuf-net skips writing it while it equals 0, and a reader that finds it missing keeps 0,
    /// so both ends agree. HP = 250 is written as key 0x10 and then 0xFA 0x01.
    /// </summary>
    private int _HP = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HP
    {
      get { return _HP; }
      set { _HP = value; }
    }
    /// <summary>
    /// Required like MaxHP, so a max of 0 is still sent, while the MP value on tag 4 follows the
    /// optional pattern of HP.
    /// </summary>
    private int _MaxMP;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MaxMP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxMP
    {
      get { return _MaxMP; }
      set { _MaxMP = value; }
    }
    /// <summary>
    /// Optional with default 0, matching HP: a 0 value costs no bytes on the wire and decodes back
    /// as 0.
    /// </summary>
    private int _MP = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MP
    {
      get { return _MP; }
      set { _MP = value; }
    }
    /// <summary>
    /// From here through tag 47 every stat is required, so each serialized CharacterProperty
    /// carries all of them. Tag numbers, not names or declaration order, identify fields on the
    /// wire, so renumbering any member breaks compatibility with the other side.
    /// </summary>
    private int _Attack;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Attack
    {
      get { return _Attack; }
      set { _Attack = value; }
    }
    private int _Velocity;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Velocity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Velocity
    {
      get { return _Velocity; }
      set { _Velocity = value; }
    }
    private int _View;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"View", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int View
    {
      get { return _View; }
      set { _View = value; }
    }
    private int _CriticalRate;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"CriticalRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CriticalRate
    {
      get { return _CriticalRate; }
      set { _CriticalRate = value; }
    }
    private int _AntiCriticalRate;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"AntiCriticalRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiCriticalRate
    {
      get { return _AntiCriticalRate; }
      set { _AntiCriticalRate = value; }
    }
    private int _CriticalDamageRate;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"CriticalDamageRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CriticalDamageRate
    {
      get { return _CriticalDamageRate; }
      set { _CriticalDamageRate = value; }
    }
    private int _CriticalAvoidanceRate;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"CriticalAvoidanceRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CriticalAvoidanceRate
    {
      get { return _CriticalAvoidanceRate; }
      set { _CriticalAvoidanceRate = value; }
    }
    /// <summary>
    /// Tags 1 to 15 fit in a one-byte key, so this field and those before it cost one key byte
    /// each. Tags from 16 upward need two.
    /// </summary>
    private int _HitRate;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"HitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HitRate
    {
      get { return _HitRate; }
      set { _HitRate = value; }
    }
    private int _DodgeRate;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"DodgeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DodgeRate
    {
      get { return _DodgeRate; }
      set { _DodgeRate = value; }
    }
    private int _DamageAvoidanceSub;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"DamageAvoidanceSub", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DamageAvoidanceSub
    {
      get { return _DamageAvoidanceSub; }
      set { _DamageAvoidanceSub = value; }
    }
    private int _DamageAvoidanceMul;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"DamageAvoidanceMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DamageAvoidanceMul
    {
      get { return _DamageAvoidanceMul; }
      set { _DamageAvoidanceMul = value; }
    }
    /// <summary>
    /// Tag 16 is the first field whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which is
    /// written as the varint 0x80 0x01.
    /// </summary>
    private int _FinalDamage;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"FinalDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FinalDamage
    {
      get { return _FinalDamage; }
      set { _FinalDamage = value; }
    }
    private int _ReboundDamageRate;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"ReboundDamageRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ReboundDamageRate
    {
      get { return _ReboundDamageRate; }
      set { _ReboundDamageRate = value; }
    }
    private int _RegenHpRateNormal;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"RegenHpRateNormal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RegenHpRateNormal
    {
      get { return _RegenHpRateNormal; }
      set { _RegenHpRateNormal = value; }
    }
    private int _RegenHpRate;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"RegenHpRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RegenHpRate
    {
      get { return _RegenHpRate; }
      set { _RegenHpRate = value; }
    }
    private int _Stable;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Stable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stable
    {
      get { return _Stable; }
      set { _Stable = value; }
    }
    /// <summary>
    /// The three weapon-effect trigger rates take consecutive tags 21 to 23, and the matching hit
    /// values follow on 24 to 26. The digit in each name lines them up, but the tags themselves do
    /// not pair them.
    /// </summary>
    private int _WeaponEffect1TriggerRate;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"WeaponEffect1TriggerRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect1TriggerRate
    {
      get { return _WeaponEffect1TriggerRate; }
      set { _WeaponEffect1TriggerRate = value; }
    }
    private int _WeaponEffect2TriggerRate;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"WeaponEffect2TriggerRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect2TriggerRate
    {
      get { return _WeaponEffect2TriggerRate; }
      set { _WeaponEffect2TriggerRate = value; }
    }
    private int _WeaponEffect3TriggerRate;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"WeaponEffect3TriggerRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect3TriggerRate
    {
      get { return _WeaponEffect3TriggerRate; }
      set { _WeaponEffect3TriggerRate = value; }
    }
    private int _WeaponEffect1Hit;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"WeaponEffect1Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect1Hit
    {
      get { return _WeaponEffect1Hit; }
      set { _WeaponEffect1Hit = value; }
    }
    private int _WeaponEffect2Hit;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"WeaponEffect2Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect2Hit
    {
      get { return _WeaponEffect2Hit; }
      set { _WeaponEffect2Hit = value; }
    }
    private int _WeaponEffect3Hit;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"WeaponEffect3Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeaponEffect3Hit
    {
      get { return _WeaponEffect3Hit; }
      set { _WeaponEffect3Hit = value; }
    }
    /// <summary>
    /// Skill fields alternate per skill: CoolDownCut and UseCut for skill 1 sit on tags 27 and 28,
    /// skill 2 on 29 and 30, and so on up to skill 4 on 33 and 34.
    /// </summary>
    private int _Skill1CoolDownCut;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Skill1CoolDownCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill1CoolDownCut
    {
      get { return _Skill1CoolDownCut; }
      set { _Skill1CoolDownCut = value; }
    }
    private int _Skill1UseCut;
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Skill1UseCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill1UseCut
    {
      get { return _Skill1UseCut; }
      set { _Skill1UseCut = value; }
    }
    private int _Skill2CoolDownCut;
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Skill2CoolDownCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill2CoolDownCut
    {
      get { return _Skill2CoolDownCut; }
      set { _Skill2CoolDownCut = value; }
    }
    private int _Skill2UseCut;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Skill2UseCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill2UseCut
    {
      get { return _Skill2UseCut; }
      set { _Skill2UseCut = value; }
    }
    private int _Skill3CoolDownCut;
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Skill3CoolDownCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill3CoolDownCut
    {
      get { return _Skill3CoolDownCut; }
      set { _Skill3CoolDownCut = value; }
    }
    private int _Skill3UseCut;
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Skill3UseCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill3UseCut
    {
      get { return _Skill3UseCut; }
      set { _Skill3UseCut = value; }
    }
    private int _Skill4CoolDownCut;
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"Skill4CoolDownCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill4CoolDownCut
    {
      get { return _Skill4CoolDownCut; }
      set { _Skill4CoolDownCut = value; }
    }
    private int _Skill4UseCut;
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"Skill4UseCut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill4UseCut
    {
      get { return _Skill4UseCut; }
      set { _Skill4UseCut = value; }
    }
    private int _BlueBeadRecoverImprove;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"BlueBeadRecoverImprove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BlueBeadRecoverImprove
    {
      get { return _BlueBeadRecoverImprove; }
      set { _BlueBeadRecoverImprove = value; }
    }
    private int _GreenBeadRecoverImprove;
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"GreenBeadRecoverImprove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GreenBeadRecoverImprove
    {
      get { return _GreenBeadRecoverImprove; }
      set { _GreenBeadRecoverImprove = value; }
    }
    private int _DisruptingValue;
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"DisruptingValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DisruptingValue
    {
      get { return _DisruptingValue; }
      set { _DisruptingValue = value; }
    }
    private int _DisruptingMaxValue;
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"DisruptingMaxValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DisruptingMaxValue
    {
      get { return _DisruptingMaxValue; }
      set { _DisruptingMaxValue = value; }
    }
    /// <summary>
    /// The two Pvp stable values are separate required fields on tags 39 and 40. This class applies
    /// no ordering or range between them.
    /// </summary>
    private int _PvpStableBefore;
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"PvpStableBefore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PvpStableBefore
    {
      get { return _PvpStableBefore; }
      set { _PvpStableBefore = value; }
    }
    private int _PvpStableAfter;
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"PvpStableAfter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PvpStableAfter
    {
      get { return _PvpStableAfter; }
      set { _PvpStableAfter = value; }
    }
    private int _DamageDefuse;
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"DamageDefuse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DamageDefuse
    {
      get { return _DamageDefuse; }
      set { _DamageDefuse = value; }
    }
    private int _DamageDeepen;
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"DamageDeepen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DamageDeepen
    {
      get { return _DamageDeepen; }
      set { _DamageDeepen = value; }
    }
    /// <summary>
    /// The damage appends for skills 1 to 4 sit on tags 43 to 46, in the same skill order as the
    /// cooldown fields above.
    /// </summary>
    private int _Skill1DamageAppend;
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"Skill1DamageAppend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill1DamageAppend
    {
      get { return _Skill1DamageAppend; }
      set { _Skill1DamageAppend = value; }
    }
    private int _Skill2DamageAppend;
    [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"Skill2DamageAppend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill2DamageAppend
    {
      get { return _Skill2DamageAppend; }
      set { _Skill2DamageAppend = value; }
    }
    private int _Skill3DamageAppend;
    [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name=@"Skill3DamageAppend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill3DamageAppend
    {
      get { return _Skill3DamageAppend; }
      set { _Skill3DamageAppend = value; }
    }
    private int _Skill4DamageAppend;
    [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"Skill4DamageAppend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Skill4DamageAppend
    {
      get { return _Skill4DamageAppend; }
      set { _Skill4DamageAppend = value; }
    }
    /// <summary>
    /// Highest tag in this contract. A new field needs an unused number, 48 or higher, so that
    /// older readers treat it as unknown data instead of misreading it.
    /// </summary>
    private int _HpRecoveryRate;
    [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"HpRecoveryRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HpRecoveryRate
    {
      get { return _HpRecoveryRate; }
      set { _HpRecoveryRate = value; }
    }
    /// <summary>
    /// Holds, created lazily, any fields read from the wire that match no ProtoMember here. They
    /// are written back out on serialization, so newer senders' data passes through unchanged.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls. With createIfMissing false it can
    /// return null when no unknown data was seen, and with true it allocates the store in
    /// extensionObject.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Identity and progress summary of a character, with seven required fields. It is used as the
  /// first part of CharacterInfoDetail.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"CharacterInfoBrief")]
  public class CharacterInfoBrief : pb::IExtensible
  {
    public CharacterInfoBrief() {}
    
    /// <summary>
    /// 64-bit id, encoded as a varint. A positive id uses only as many bytes as its magnitude
    /// needs, up to ten.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// DataFormat.Default on a string means a length-prefixed UTF-8 field with wire type 2. Its key
    /// byte is (3 &lt;&lt; 3) | 2 = 0x1A.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Experience is 64-bit, unlike level, which is a 32-bit int.
    /// </summary>
    private long _curExp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    private int _profession;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    /// <summary>
    /// Also declared on ResPropertyChanged with the same long type.
    /// </summary>
    private long _fightPower;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    private int _curMainCityId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"curMainCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curMainCityId
    {
      get { return _curMainCityId; }
      set { _curMainCityId = value; }
    }
    /// <summary>
    /// Same unknown-field store as in CharacterProperty, kept separately for each instance.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Pairs a character's brief info with its full stats, and is nested inside ResCharacterInfo and
  /// ResRoleLevelUpdate.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"CharacterInfoDetail")]
  public class CharacterInfoDetail : pb::IExtensible
  {
    public CharacterInfoDetail() {}
    
    /// <summary>
    /// A nested message with DataFormat.Default is written as a length-delimited sub-message. The
    /// key for tag 1 with wire type 2 is 0x0A, followed by the byte length of the encoded
    /// CharacterInfoBrief.
    /// </summary>
    private CharacterInfoBrief _characterInfoBrief;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"characterInfoBrief", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterInfoBrief characterInfoBrief
    {
      get { return _characterInfoBrief; }
      set { _characterInfoBrief = value; }
    }
    /// <summary>
    /// Key 0x12 (tag 2, wire type 2). Because CharacterProperty has 47 required fields, this
    /// sub-message always carries all of them.
    /// </summary>
    private CharacterProperty _characterProperty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"characterProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterProperty characterProperty
    {
      get { return _characterProperty; }
      set { _characterProperty = value; }
    }
    /// <summary>
    /// Keeps unknown tags seen on this outer message. Unknown tags inside the nested messages go to
    /// those messages' own stores.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Response carrying an int result, optional currency-like counters, a token string and an
  /// optional CharacterInfoDetail.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResCharacterInfo")]
  public class ResCharacterInfo : pb::IExtensible
  {
    public ResCharacterInfo() {}
    
    /// <summary>
    /// The only required field here, so it is always written even when 0. How its values are read
    /// is left to the code that handles this message.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Energy and the following counters through jingshi are optional with default 0, so a counter
    /// equal to 0 is omitted from the payload and decodes as 0.
    /// </summary>
    private int _energy = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private int _practice = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"practice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int practice
    {
      get { return _practice; }
      set { _practice = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _iron = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iron
    {
      get { return _iron; }
      set { _iron = value; }
    }
    private int _qiling = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"qiling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int qiling
    {
      get { return _qiling; }
      set { _qiling = value; }
    }
    private int _jingshi = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"jingshi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int jingshi
    {
      get { return _jingshi; }
      set { _jingshi = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") agree, so an empty token is not sent and a reader that
    /// gets no token sees an empty string, not null.
    /// </summary>
    private string _token = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Tag 11. Tag 10 is not used in this contract, so a tag-10 field in a payload would go to the
    /// extension object. The default is null and a null value is not written, so readers must
    /// handle characterInfo being null.
    /// </summary>
    private CharacterInfoDetail _characterInfo = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"characterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CharacterInfoDetail characterInfo
    {
      get { return _characterInfo; }
      set { _characterInfo = value; }
    }
    /// <summary>
    /// Nested constant that ties this class to a numeric message identifier. The ProtoContract
    /// attribute lets protobuf-net handle the enum by name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// ProtoEnum pins the wire value to the enum constant. As a varint, 102101 takes three bytes,
      /// since it lies between 2^14 and 2^21.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102101)]
      eMsgID = 102101
    }
  
    /// <summary>
    /// Same per-instance unknown-field store as in the data types above.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Request with no fields. Serialized with no extension data, its payload is zero bytes, so only
  /// the MsgID constant distinguishes it.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ReqClientInitOver")]
  public class ReqClientInitOver : pb::IExtensible
  {
    /// <summary>
    /// Required for protobuf-net to create the empty message when it decodes.
    /// </summary>
    public ReqClientInitOver() {}
    /// <summary>
    /// The identifier 102202 is the only data this type defines.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102202)]
      eMsgID = 102202
    }
  
    /// <summary>
    /// Even an empty contract keeps unknown fields, so data sent with extra tags is still
    /// preserved.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Carries two repeated int lists and a required fightPower.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResPropertyChanged")]
  public class ResPropertyChanged : pb::IExtensible
  {
    public ResPropertyChanged() {}
    
    /// <summary>
    /// Readonly and getter-only: protobuf-net adds decoded elements to this existing list instead
    /// of replacing it. The list starts empty and never null. Because IsPacked is not set, each
    /// element is written with its own key, and the count is whatever the sender wrote.
    /// </summary>
    private readonly scg::List<int> _propertyType = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"propertyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> propertyType
    {
      get { return _propertyType; }
    }
    
    /// <summary>
    /// A separate repeated field from propertyType. Nothing in this class checks that the two lists
    /// have the same count, so code that pairs them by index must compare their counts first.
    /// </summary>
    private readonly scg::List<int> _propertyValue = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"propertyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> propertyValue
    {
      get { return _propertyValue; }
    }
    
    /// <summary>
    /// Required, so it is always present even when the lists are empty.
    /// </summary>
    private long _fightPower;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    /// <summary>
    /// Identifier 102103 for this message type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102103)]
      eMsgID = 102103
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Response with a single required 64-bit time value.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResCurrentTime")]
  public class ResCurrentTime : pb::IExtensible
  {
    public ResCurrentTime() {}
    
    /// <summary>
    /// Sent as a plain varint. This class does not fix the unit or epoch.
    /// </summary>
    private long _curTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curTime
    {
      get { return _curTime; }
      set { _curTime = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// As a varint, 102107 takes three bytes, like the other identifiers in this file.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102107)]
      eMsgID = 102107
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Wraps one required CharacterInfoDetail, so each instance carries the full brief info and all
  /// property stats.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResRoleLevelUpdate")]
  public class ResRoleLevelUpdate : pb::IExtensible
  {
    public ResRoleLevelUpdate() {}
    
    /// <summary>
    /// Nested length-delimited message on tag 1, key 0x0A.
    /// </summary>
    private CharacterInfoDetail _characterInfoDetail;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"characterInfoDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterInfoDetail characterInfoDetail
    {
      get { return _characterInfoDetail; }
      set { _characterInfoDetail = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102108)]
      eMsgID = 102108
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Request carrying one required int.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ReqChangeMainCity")]
  public class ReqChangeMainCity : pb::IExtensible
  {
    public ReqChangeMainCity() {}
    
    /// <summary>
    /// Always written, so 0 is sent explicitly instead of being omitted.
    /// </summary>
    private int _mainCityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mainCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainCityId
    {
      get { return _mainCityId; }
      set { _mainCityId = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102209)]
      eMsgID = 102209
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Another field-free request. Serialized with no extension data, it produces an empty payload,
  /// and the MsgID constant is its only distinguishing data.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ReqUpdateEnergyAndPracticeTime")]
  public class ReqUpdateEnergyAndPracticeTime : pb::IExtensible
  {
    public ReqUpdateEnergyAndPracticeTime() {}
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102210)]
      eMsgID = 102210
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
  #region Messages
  /// <summary>
  /// Response with two required ints, both always written.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResUpdateEnergyAndPracticeTime")]
  public class ResUpdateEnergyAndPracticeTime : pb::IExtensible
  {
    public ResUpdateEnergyAndPracticeTime() {}
    
    /// <summary>
    /// A 32-bit int, like practiceTime. This class defines no unit or range for either value.
    /// </summary>
    private int _energyTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"energyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int energyTime
    {
      get { return _energyTime; }
      set { _energyTime = value; }
    }
    private int _practiceTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"practiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int practiceTime
    {
      get { return _practiceTime; }
      set { _practiceTime = value; }
    }
    /// <summary>
    /// Identifier 102111 for this response type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102111)]
      eMsgID = 102111
    }
  
    /// <summary>
    /// Unknown-field store, matching the pattern used by every other class in this file.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}
