/*
 * Defines protobuf-net wire contracts for city stat values, a buff switch notice, city build
 * upgrades, key redemption and a group of chronicle messages built from star and galaxy progress
 * records. Each class is a plain property bag: protobuf-net reads and writes its members by their
 * ProtoMember tag numbers, and every class keeps an extension slot so that fields it does not
 * declare are held rather than dropped. Eleven of the eighteen classes carry a nested MsgID enum
 * whose single member holds a numeric identifier. Data nests downward: ResCheckChronicle and
 * RefreshChronicle hold lists of PlanetInfo or GalaxyInfo, each of those holds a BaseInfo, and a
 * BaseInfo may hold an AllTargetAndUnion list of TargetAndUnion entries.
 */
namespace Message
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	/// <summary>
	/// Carries 28 optional int stats under tags 1 to 28, each defaulting to zero. protobuf-net
	/// leaves a member out of the output when it equals its DefaultValue, so only nonzero stats
	/// cost bytes, and a reader sees zero both for a stat sent as zero and for one not sent at all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityBuff")]
	public class CityBuff : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net by default builds instances through a parameterless constructor before
		/// filling properties from the stream, so this constructor must stay callable without
		/// arguments.
		/// </summary>
		public CityBuff() {}
		
		/// <summary>
		/// The initializer matches the DefaultValue attribute below, and the two must stay equal:
		/// if the attribute said 5 while the field started at 0, a sent 5 would be skipped as a
		/// default and then read back as 0.
		/// </summary>
		private int _cityId = default(int);
		/// <summary>
		/// Tag 1 with TwosComplement is a plain varint: cityId 5 is written as key byte 0x08, from
		/// (1 &lt;&lt; 3) | 0, followed by 0x05. A negative value is sign-extended to 64 bits and
		/// takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		/// <summary>
		/// With cityId 5 and cost 0, only the tag 1 pair is written; cost is skipped because it
		/// equals its default, and the reader's field keeps its zero initializer.
		/// </summary>
		private int _cost = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private int _troopsCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"troopsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int troopsCount
		{
			get { return _troopsCount; }
			set { _troopsCount = value; }
		}
		private int _draftQueue = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"draftQueue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int draftQueue
		{
			get { return _draftQueue; }
			set { _draftQueue = value; }
		}
		private int _taxBase = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"taxBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taxBase
		{
			get { return _taxBase; }
			set { _taxBase = value; }
		}
		private int _reserveRecoveryTime = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reserveRecoveryTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reserveRecoveryTime
		{
			get { return _reserveRecoveryTime; }
			set { _reserveRecoveryTime = value; }
		}
		private int _draftTime = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"draftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int draftTime
		{
			get { return _draftTime; }
			set { _draftTime = value; }
		}
		private int _forward = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"forward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int forward
		{
			get { return _forward; }
			set { _forward = value; }
		}
		private int _cityDurability = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cityDurability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cityDurability
		{
			get { return _cityDurability; }
			set { _cityDurability = value; }
		}
		private int _centerDurability = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"centerDurability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int centerDurability
		{
			get { return _centerDurability; }
			set { _centerDurability = value; }
		}
		private int _defenseLevel = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"defenseLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseLevel
		{
			get { return _defenseLevel; }
			set { _defenseLevel = value; }
		}
		private int _defenseTroops = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"defenseTroops", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseTroops
		{
			get { return _defenseTroops; }
			set { _defenseTroops = value; }
		}
		private int _reserveLimit = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"reserveLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reserveLimit
		{
			get { return _reserveLimit; }
			set { _reserveLimit = value; }
		}
		private int _warningTime = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"warningTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int warningTime
		{
			get { return _warningTime; }
			set { _warningTime = value; }
		}
		private int _viewField = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"viewField", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int viewField
		{
			get { return _viewField; }
			set { _viewField = value; }
		}
		private int _heroArmyCount = default(int);
		/// <summary>
		/// From tag 16 onward each key needs two bytes: (16 &lt;&lt; 3) | 0 = 128 is written as
		/// 0x80 0x01, so every nonzero stat from here to tag 28 costs one byte more than the ones
		/// above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"heroArmyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroArmyCount
		{
			get { return _heroArmyCount; }
			set { _heroArmyCount = value; }
		}
		private int _defenseGeneralHurtPercent = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"defenseGeneralHurtPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseGeneralHurtPercent
		{
			get { return _defenseGeneralHurtPercent; }
			set { _defenseGeneralHurtPercent = value; }
		}
		private int _defenseMagicHurtPercent = default(int);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"defenseMagicHurtPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseMagicHurtPercent
		{
			get { return _defenseMagicHurtPercent; }
			set { _defenseMagicHurtPercent = value; }
		}
		private int _defenseGeneralAttackPercent = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"defenseGeneralAttackPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseGeneralAttackPercent
		{
			get { return _defenseGeneralAttackPercent; }
			set { _defenseGeneralAttackPercent = value; }
		}
		private int _defenseMagicAttackPercent = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"defenseMagicAttackPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defenseMagicAttackPercent
		{
			get { return _defenseMagicAttackPercent; }
			set { _defenseMagicAttackPercent = value; }
		}
		private int _heroPowerRecoverSpeed = default(int);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"heroPowerRecoverSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroPowerRecoverSpeed
		{
			get { return _heroPowerRecoverSpeed; }
			set { _heroPowerRecoverSpeed = value; }
		}
		private int _troopStationCountLimit = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"troopStationCountLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int troopStationCountLimit
		{
			get { return _troopStationCountLimit; }
			set { _troopStationCountLimit = value; }
		}
		private int _resourceRise = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"resourceRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int resourceRise
		{
			get { return _resourceRise; }
			set { _resourceRise = value; }
		}
		private int _taxRise = default(int);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"taxRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taxRise
		{
			get { return _taxRise; }
			set { _taxRise = value; }
		}
		/// <summary>
		/// Held as an int rather than a bool, so any integer value round-trips unchanged; zero is
		/// the default and is not written.
		/// </summary>
		private int _isUnlockExchange = default(int);
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"isUnlockExchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isUnlockExchange
		{
			get { return _isUnlockExchange; }
			set { _isUnlockExchange = value; }
		}
		private int _marchSpeed = default(int);
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"marchSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int marchSpeed
		{
			get { return _marchSpeed; }
			set { _marchSpeed = value; }
		}
		private int _reduceBuildSpeedPercent = default(int);
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"reduceBuildSpeedPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reduceBuildSpeedPercent
		{
			get { return _reduceBuildSpeedPercent; }
			set { _reduceBuildSpeedPercent = value; }
		}
		private int _withdrawTime = default(int);
		/// <summary>
		/// Tag 28 is the highest in use here. A new stat needs an untaken tag, because reusing a
		/// number would make a reader on the other side decode the value as a different field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"withdrawTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int withdrawTime
		{
			get { return _withdrawTime; }
			set { _withdrawTime = value; }
		}
		/// <summary>
		/// Backing store for fields whose tags this class does not declare; protobuf-net keeps them
		/// here while reading, so writing the same object again can emit them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member called by protobuf-net. Extensible.GetExtensionObject
		/// creates the backing extension only when createIfMissing is true, so an object that never
		/// meets an unknown field keeps extensionObject null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A notice with one required bool. Because IsRequired is true, protobuf-net writes blackMarket
	/// even when it is false, as key 0x08 followed by 0x00. Unlike the optional CityBuff stats, the
	/// field is therefore always present on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwitchBuffNotice")]
	public class SwitchBuffNotice : global::ProtoBuf.IExtensible
	{
		public SwitchBuffNotice() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			/// <summary>
			/// The only member of MsgID, holding 800102; the enum is a nested type and is not one
			/// of the serialized fields.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=800102)]
			eMsgID = 800102
		}
		
		/// <summary>
		/// There is no initializer, so a new notice starts at false, and false is what gets sent
		/// unless the property is set.
		/// </summary>
		private bool _blackMarket;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"blackMarket", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool blackMarket
		{
			get { return _blackMarket; }
			set { _blackMarket = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request with three required members that are written even at zero. None has a DefaultValue
	/// attribute, so leaving one unset sends a zero rather than omitting the field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpgradeCityBuild")]
	public class ReqUpgradeCityBuild : global::ProtoBuf.IExtensible
	{
		public ReqUpgradeCityBuild() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=400101)]
			eMsgID = 400101
		}
		
		private int _cityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		private int _buildTechId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buildTechId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buildTechId
		{
			get { return _buildTechId; }
			set { _buildTechId = value; }
		}
		private CityBuildHandleType _type;
		/// <summary>
		/// Written as a varint under tag 3 in the same format as the int fields; the value sent is
		/// whatever is stored, with no range check in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CityBuildHandleType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request carrying a single required string under tag 1, encoded as a length-prefixed UTF-8
	/// field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUseCDKey")]
	public class ReqUseCDKey : global::ProtoBuf.IExtensible
	{
		public ReqUseCDKey() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111201)]
			eMsgID = 111201
		}
		
		/// <summary>
		/// Starts null and nothing in the class assigns it, so the value sent comes entirely from
		/// whoever builds the request.
		/// </summary>
		private string _cdkey;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cdkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cdkey
		{
			get { return _cdkey; }
			set { _cdkey = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply holding one required int under tag 1, written even when zero so that the field is
	/// always present; its MsgID value is distinct from the one on ReqUseCDKey.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUseCDKey")]
	public class ResUseCDKey : global::ProtoBuf.IExtensible
	{
		public ResUseCDKey() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111101)]
			eMsgID = 111101
		}
		
		private int _res;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res
		{
			get { return _res; }
			set { _res = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of the AllTargetAndUnion list: two required members plus an optional rank that is
	/// omitted when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TargetAndUnion")]
	public class TargetAndUnion : global::ProtoBuf.IExtensible
	{
		public TargetAndUnion() {}
		
		private int _langugeId;
		/// <summary>
		/// The wire encoding uses only tag number 1, not the Name string, so renaming this property
		/// would leave the bytes unchanged, while changing the tag would not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"langugeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int langugeId
		{
			get { return _langugeId; }
			set { _langugeId = value; }
		}
		/// <summary>
		/// Required string that starts null; when set, it is written as a length-prefixed UTF-8
		/// string under tag 2.
		/// </summary>
		private string _unionName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName
		{
			get { return _unionName; }
			set { _unionName = value; }
		}
		/// <summary>
		/// Optional, unlike the two members above: a rank of zero is not written, and an absent
		/// rank reads back as zero through the field initializer.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wraps a repeated list in its own message. Because BaseInfo holds this wrapper rather than
	/// the list itself, a BaseInfo can tell an absent list, which is a null wrapper, from an empty
	/// one, which is a wrapper with zero items.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllTargetAndUnion")]
	public class AllTargetAndUnion : global::ProtoBuf.IExtensible
	{
		public AllTargetAndUnion() {}
		
		/// <summary>
		/// Readonly and getter-only: protobuf-net fills the existing list by adding each decoded
		/// item, so entries are added rather than a new list assigned. An empty list writes
		/// nothing, each item goes out as its own length-delimited tag 1 field, and the list is
		/// never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.TargetAndUnion> _list = new global::System.Collections.Generic.List<Message.TargetAndUnion>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.TargetAndUnion> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Shared progress record embedded by both PlanetInfo and GalaxyInfo. Its first five members
	/// are required and always written; only targetAndUnionList is optional.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseInfo")]
	public class BaseInfo : global::ProtoBuf.IExtensible
	{
		public BaseInfo() {}
		
		private int _cId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cId
		{
			get { return _cId; }
			set { _cId = value; }
		}
		private int _rate;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rate
		{
			get { return _rate; }
			set { _rate = value; }
		}
		private long _finishTime;
		/// <summary>
		/// Encoded as a 64-bit varint: small positive values take few bytes, but any negative value
		/// takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"finishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long finishTime
		{
			get { return _finishTime; }
			set { _finishTime = value; }
		}
		private bool _isProgressBar;
		/// <summary>
		/// This flag and isFinished are required, so each is written even when false and still
		/// costs two bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isProgressBar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isProgressBar
		{
			get { return _isProgressBar; }
			set { _isProgressBar = value; }
		}
		private bool _isFinished;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isFinished", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isFinished
		{
			get { return _isFinished; }
			set { _isFinished = value; }
		}
		/// <summary>
		/// Defaults to null and is written only when set. A reader that gets no tag 6 leaves it
		/// null, so code reading it must check for null before touching its list.
		/// </summary>
		private Message.AllTargetAndUnion _targetAndUnionList = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetAndUnionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Message.AllTargetAndUnion targetAndUnionList
		{
			get { return _targetAndUnionList; }
			set { _targetAndUnionList = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pairs a required BaseInfo with a required starId; the nested BaseInfo is written as a
	/// length-delimited submessage under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlanetInfo")]
	public class PlanetInfo : global::ProtoBuf.IExtensible
	{
		public PlanetInfo() {}
		
		/// <summary>
		/// Starts null; when reading, a BaseInfo instance appears here only if tag 1 is present in
		/// the data.
		/// </summary>
		private Message.BaseInfo _baseInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.BaseInfo baseInfo
		{
			get { return _baseInfo; }
			set { _baseInfo = value; }
		}
		private int _starId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId
		{
			get { return _starId; }
			set { _starId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds a BaseInfo plus a required long deadline and four required bools. All six members go
	/// out on every write, so even with every flag false the four bools take eight bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GalaxyInfo")]
	public class GalaxyInfo : global::ProtoBuf.IExtensible
	{
		public GalaxyInfo() {}
		
		private Message.BaseInfo _baseInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.BaseInfo baseInfo
		{
			get { return _baseInfo; }
			set { _baseInfo = value; }
		}
		private bool _isGetReward;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isGetReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isGetReward
		{
			get { return _isGetReward; }
			set { _isGetReward = value; }
		}
		private long _deadline;
		/// <summary>
		/// Same 64-bit varint encoding as finishTime in BaseInfo, so a negative deadline also takes
		/// ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"deadline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long deadline
		{
			get { return _deadline; }
			set { _deadline = value; }
		}
		private bool _isUnlocked;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isUnlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isUnlocked
		{
			get { return _isUnlocked; }
			set { _isUnlocked = value; }
		}
		private bool _rewardPrivilege;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rewardPrivilege", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool rewardPrivilege
		{
			get { return _rewardPrivilege; }
			set { _rewardPrivilege = value; }
		}
		private bool _isOver;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOver
		{
			get { return _isOver; }
			set { _isOver = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request with no fields at all, so it serializes to zero bytes unless extension data is held;
	/// only its MsgID distinguishes it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCheckChronicle")]
	public class ReqCheckChronicle : global::ProtoBuf.IExtensible
	{
		public ReqCheckChronicle() {}
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			/// <summary>
			/// The request and reply in this pair take consecutive identifiers: 107001 here and
			/// 107002 on ResCheckChronicle.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107001)]
			eMsgID = 107001
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply with two repeated lists: PlanetInfo under tag 1 and GalaxyInfo under tag 2. Items are
	/// written one by one under their tag, so each list can have any length, including zero,
	/// independently of the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCheckChronicle")]
	public class ResCheckChronicle : global::ProtoBuf.IExtensible
	{
		public ResCheckChronicle() {}
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107002)]
			eMsgID = 107002
		}
		
		/// <summary>
		/// Getter-only and created up front, so it is never null; protobuf-net appends each decoded
		/// PlanetInfo to it when reading.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.PlanetInfo> _starInfoList = new global::System.Collections.Generic.List<Message.PlanetInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"starInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.PlanetInfo> starInfoList
		{
			get { return _starInfoList; }
		}
	
		/// <summary>
		/// GalaxyInfo entries use tag 2 here but tag 1 in RefreshChronicle, so the two messages are
		/// not interchangeable on the wire even though the list type matches.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.GalaxyInfo> _galaxyInfo = new global::System.Collections.Generic.List<Message.GalaxyInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"galaxyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.GalaxyInfo> galaxyInfo
		{
			get { return _galaxyInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request with a single required chronicleId under tag 1. It has the same layout as
	/// ReqRefreshOnTimeOver, producing identical bytes for an identical id, so only the MsgID value
	/// tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGetChronicleReward")]
	public class ReqGetChronicleReward : global::ProtoBuf.IExtensible
	{
		public ReqGetChronicleReward() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107003)]
			eMsgID = 107003
		}
		
		private int _chronicleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chronicleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int chronicleId
		{
			get { return _chronicleId; }
			set { _chronicleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same field layout as ReqGetChronicleReward; 107004 is the identifier that distinguishes it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRefreshOnTimeOver")]
	public class ReqRefreshOnTimeOver : global::ProtoBuf.IExtensible
	{
		public ReqRefreshOnTimeOver() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107004)]
			eMsgID = 107004
		}
		
		private int _chronicleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chronicleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int chronicleId
		{
			get { return _chronicleId; }
			set { _chronicleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notice carrying only a GalaxyInfo list under tag 1; when the list is empty, the message
	/// serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshChronicle")]
	public class RefreshChronicle : global::ProtoBuf.IExtensible
	{
		public RefreshChronicle() {}
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107005)]
			eMsgID = 107005
		}
		
		private readonly global::System.Collections.Generic.List<Message.GalaxyInfo> _galaxyInfo = new global::System.Collections.Generic.List<Message.GalaxyInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"galaxyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.GalaxyInfo> galaxyInfo
		{
			get { return _galaxyInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Single required int with no MsgID of its own; ChronicleVariableNotice carries it as a nested
	/// message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChronicleVariable")]
	public class ChronicleVariable : global::ProtoBuf.IExtensible
	{
		public ChronicleVariable() {}
		
		private int _heroCountLimit;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroCountLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroCountLimit
		{
			get { return _heroCountLimit; }
			set { _heroCountLimit = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChronicleVariableNotice")]
	public class ChronicleVariableNotice : global::ProtoBuf.IExtensible
	{
		public ChronicleVariableNotice() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107006)]
			eMsgID = 107006
		}
		
		/// <summary>
		/// Wraps one ChronicleVariable under tag 1 as a length-delimited submessage. It starts null
		/// and nothing in the class creates it, so the instance must be assigned before writing.
		/// </summary>
		private Message.ChronicleVariable _variable;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"variable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.ChronicleVariable variable
		{
			get { return _variable; }
			set { _variable = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notice with one required int, rewardCount, which is written even when it is zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardCountNotice")]
	public class RewardCountNotice : global::ProtoBuf.IExtensible
	{
		public RewardCountNotice() {}
		
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=107008)]
			eMsgID = 107008
		}
		
		private int _rewardCount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardCount
		{
			get { return _rewardCount; }
			set { _rewardCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
