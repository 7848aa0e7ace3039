/*
 * Defines protobuf-net data contracts for notices in the Message namespace. Each class maps
 * numbered protobuf fields onto public properties, and every class except Language nests a MsgID
 * enum whose single eMsgID constant differs from every other one in this file. The classes hold no
 * logic: protobuf-net reads the ProtoMember numbers and formats to write and read them, so wire
 * compatibility depends on those numbers, not on the property names. Scalars marked IsRequired are
 * written even when zero, lists are created once and filled in place, and each class keeps an
 * extension slot so that fields it does not declare survive a read-and-write round trip.
 */
namespace Message
{
	/// <summary>
	/// Carries one int, languageId, as field 1 and nothing else.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CommonNotice")]
	public class CommonNotice : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each contract nests its own enum named MsgID, so the bare name resolves to a different
		/// value in each class; code outside must qualify it, as in CommonNotice.MsgID.eMsgID.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300400)]
			eMsgID = 300400
		}
		
		private int _languageId;
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is 0. TwosComplement writes
		/// a plain varint rather than zigzag, so a non-negative id under 128 takes one byte after
		/// the tag, while any negative id takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="languageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int languageId
		{
			get { return _languageId; }
			set { _languageId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Backs IExtensible: Extensible.GetExtensionObject creates a buffer in extensionObject
		/// only when createIfMissing is true and none exists yet; otherwise it returns the current
		/// value, which stays null until unknown fields arrive. Every class in this file repeats
		/// this pattern.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds a repeated list of Language entries as field 1. With no IsRequired, an empty list
	/// writes no bytes, and a reader then sees an empty list rather than null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CompleteNotice")]
	public class CompleteNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300401)]
			eMsgID = 300401
		}
		
		/// <summary>
		/// The list is readonly and created with the object, so the property has no setter.
		/// protobuf-net adds decoded items to this existing list, and callers fill it with Add
		/// instead of replacing it. Merging data into an instance that already holds items appends
		/// to those items.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.Language> _language = new global::System.Collections.Generic.List<Message.Language>();
		[global::ProtoBuf.ProtoMember(1, Name="language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.Language> language
		{
			get { return _language; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has no MsgID, unlike the other contracts in this file. Here it is used as the element type
	/// of CompleteNotice.language, pairing a required languageId (field 1) with an ordered list of
	/// strings in para (field 2).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Language")]
	public class Language : global::ProtoBuf.IExtensible
	{
		private int _languageId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="languageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int languageId
		{
			get { return _languageId; }
			set { _languageId = value; }
		}
		/// <summary>
		/// Each string is written as its own field-2 entry in list order, and the list keeps that
		/// order when it is read back.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _para = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name="para", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> para
		{
			get { return _para; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wraps only a repeated list of MarchEvent entries as field 1. MapBuildNotice, DraftNotice and
	/// CityBuildTechNotice follow the same shape with their own element types.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MarchEventNotice")]
	public class MarchEventNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300402)]
			eMsgID = 300402
		}
		
		/// <summary>
		/// Nested messages are written length-prefixed, one field-1 entry per item. An empty list
		/// sends a message with no fields at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.MarchEvent> _eventList = new global::System.Collections.Generic.List<Message.MarchEvent>();
		[global::ProtoBuf.ProtoMember(1, Name="eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.MarchEvent> eventList
		{
			get { return _eventList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has the same single-list shape, but the list holds MapTileInfo items and is named
	/// tiledInfoList rather than eventList.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MapTiledNotice")]
	public class MapTiledNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300404)]
			eMsgID = 300404
		}
		
		/// <summary>
		/// Appended to in place during deserialization, like every getter-only list here.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.MapTileInfo> _tiledInfoList = new global::System.Collections.Generic.List<Message.MapTileInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="tiledInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.MapTileInfo> tiledInfoList
		{
			get { return _tiledInfoList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of MapBuildEvent entries under field 1, with no other fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MapBuildNotice")]
	public class MapBuildNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300406)]
			eMsgID = 300406
		}
		
		private readonly global::System.Collections.Generic.List<Message.MapBuildEvent> _eventList = new global::System.Collections.Generic.List<Message.MapBuildEvent>();
		[global::ProtoBuf.ProtoMember(1, Name="eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.MapBuildEvent> eventList
		{
			get { return _eventList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of DraftEvent entries under field 1, with no other fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DraftNotice")]
	public class DraftNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300408)]
			eMsgID = 300408
		}
		
		private readonly global::System.Collections.Generic.List<Message.DraftEvent> _eventList = new global::System.Collections.Generic.List<Message.DraftEvent>();
		[global::ProtoBuf.ProtoMember(1, Name="eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.DraftEvent> eventList
		{
			get { return _eventList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of CityBuildEvent entries under field 1, with no other fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CityBuildTechNotice")]
	public class CityBuildTechNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300410)]
			eMsgID = 300410
		}
		
		private readonly global::System.Collections.Generic.List<Message.CityBuildEvent> _eventList = new global::System.Collections.Generic.List<Message.CityBuildEvent>();
		[global::ProtoBuf.ProtoMember(1, Name="eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.CityBuildEvent> eventList
		{
			get { return _eventList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Combines a required cityId (field 1), one nested Troop message (field 2) and a
	/// DataHandleType value (field 3). HeroDataNotice, SkillNotice and CityChangeNotice also pair
	/// their payload with a DataHandleType in a property named type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TroopDataNotice")]
	public class TroopDataNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300412)]
			eMsgID = 300412
		}
		
		private int _cityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		/// <summary>
		/// Encoded as a length-prefixed nested message under field 2. The property stays null until
		/// it is set or filled by deserialization.
		/// </summary>
		private Message.Troop _troop;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="troop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.Troop troop
		{
			get { return _troop; }
			set { _troop = value; }
		}
		/// <summary>
		/// The enum travels as the varint of its underlying numeric value, so the sender and
		/// receiver must agree on the numbering of DataHandleType.
		/// </summary>
		private Message.DataHandleType _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Message.DataHandleType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The hero list is field 1 and is optional, while type is required as field 2. A notice with
	/// zero heroes still sends the type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroDataNotice")]
	public class HeroDataNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300414)]
			eMsgID = 300414
		}
		
		/// <summary>
		/// Each Hero is written as a separate length-prefixed field-1 entry in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.Hero> _hero = new global::System.Collections.Generic.List<Message.Hero>();
		[global::ProtoBuf.ProtoMember(1, Name="hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.Hero> hero
		{
			get { return _hero; }
		}
	  
		private Message.DataHandleType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Message.DataHandleType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Twelve required int fields, numbered 1 to 12, each written even when zero, so a serialized
	/// message always carries all twelve. For example, steel = 300 encodes as tag byte 0x08
	/// followed by varint bytes 0xAC 0x02, and blue, field 12, uses tag byte 0x60.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="resourseNotice")]
	public class resourseNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300416)]
			eMsgID = 300416
		}
		
		/// <summary>
		/// As a plain varint, any value from 0 to 127 costs one byte after the tag, while a
		/// negative value costs ten.
		/// </summary>
		private int _steel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steel
		{
			get { return _steel; }
			set { _steel = value; }
		}
		private int _steelRise;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="steelRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steelRise
		{
			get { return _steelRise; }
			set { _steelRise = value; }
		}
		private int _H;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="H", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int H
		{
			get { return _H; }
			set { _H = value; }
		}
		private int _HRise;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="HRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HRise
		{
			get { return _HRise; }
			set { _HRise = value; }
		}
		private int _water;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int water
		{
			get { return _water; }
			set { _water = value; }
		}
		private int _waterRise;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="waterRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int waterRise
		{
			get { return _waterRise; }
			set { _waterRise = value; }
		}
		private int _crystal;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystal
		{
			get { return _crystal; }
			set { _crystal = value; }
		}
		private int _crystalRise;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="crystalRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystalRise
		{
			get { return _crystalRise; }
			set { _crystalRise = value; }
		}
		private int _coin;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coin
		{
			get { return _coin; }
			set { _coin = value; }
		}
		private int _token;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Field 11 is an int like the others and gets no special encoding.
		/// </summary>
		private int _resourceLimit;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="resourceLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resourceLimit
		{
			get { return _resourceLimit; }
			set { _resourceLimit = value; }
		}
		private int _blue;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="blue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int blue
		{
			get { return _blue; }
			set { _blue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends a nested VLimit under land (field 1) plus an int forces (field 2). BasicRoleDataNotice
	/// reuses VLimit for three of its fields and also puts forces at field number 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="tiledChangeNotice")]
	public class tiledChangeNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300417)]
			eMsgID = 300417
		}
		
		/// <summary>
		/// A required nested message, written length-prefixed under field 1.
		/// </summary>
		private Message.VLimit _land;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="land", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.VLimit land
		{
			get { return _land; }
			set { _land = value; }
		}
		private int _forces;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="forces", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int forces
		{
			get { return _forces; }
			set { _forces = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries two required ints: cityId as field 1 and cityBuildCId as field 2. Both are written
	/// even when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResCityBuildUpgrade")]
	public class ResCityBuildUpgrade : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300418)]
			eMsgID = 300418
		}
		
		private int _cityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		private int _cityBuildCId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cityBuildCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityBuildCId
		{
			get { return _cityBuildCId; }
			set { _cityBuildCId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds a required cityId (field 1), a nested City message (field 2) and a DataHandleType
	/// (field 3), the same layout as TroopDataNotice with City in place of Troop.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CityChangeNotice")]
	public class CityChangeNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300420)]
			eMsgID = 300420
		}
		
		private int _cityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		/// <summary>
		/// The property shares its name with its type, which is why the declarations qualify the
		/// type as Message.City.
		/// </summary>
		private Message.City _City;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="City", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.City City
		{
			get { return _City; }
			set { _City = value; }
		}
		private Message.DataHandleType _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Message.DataHandleType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Seven required fields. The numbering jumps from 4 to 6, so field 5 is not declared; if an
	/// incoming payload carries field 5, it is kept in the extension object and written back out
	/// with the rest.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BasicRoleDataNotice")]
	public class BasicRoleDataNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300421)]
			eMsgID = 300421
		}
		
		/// <summary>
		/// decree_limit, prestige and land all use the nested VLimit message, at fields 1, 3 and 4.
		/// </summary>
		private Message.VLimit _decree_limit;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="decree_limit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.VLimit decree_limit
		{
			get { return _decree_limit; }
			set { _decree_limit = value; }
		}
		private int _forces;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="forces", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int forces
		{
			get { return _forces; }
			set { _forces = value; }
		}
		private Message.VLimit _prestige;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="prestige", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.VLimit prestige
		{
			get { return _prestige; }
			set { _prestige = value; }
		}
		private Message.VLimit _land;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="land", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.VLimit land
		{
			get { return _land; }
			set { _land = value; }
		}
		private int _skillExp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="skillExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillExp
		{
			get { return _skillExp; }
			set { _skillExp = value; }
		}
		/// <summary>
		/// A long written as a plain varint, so any non-negative value up to long.MaxValue fits in
		/// at most nine bytes after the tag.
		/// </summary>
		private long _decreeRecoveTime;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="decreeRecoveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long decreeRecoveTime
		{
			get { return _decreeRecoveTime; }
			set { _decreeRecoveTime = value; }
		}
		/// <summary>
		/// Field 8 closes the declared range; it is an int sent even when 0.
		/// </summary>
		private int _buyDecreeRemainCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="buyDecreeRemainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyDecreeRemainCount
		{
			get { return _buyDecreeRemainCount; }
			set { _buyDecreeRemainCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of SkillInfo entries (field 1) with a required DataHandleType (field 2), the same
	/// layout as HeroDataNotice.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SkillNotice")]
	public class SkillNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300422)]
			eMsgID = 300422
		}
		
		/// <summary>
		/// Filled in place during deserialization, like the other getter-only lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Message.SkillInfo> _skill = new global::System.Collections.Generic.List<Message.SkillInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Message.SkillInfo> skill
		{
			get { return _skill; }
		}
	  
		private Message.DataHandleType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Message.DataHandleType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A nested OccupyUnion message (field 1) plus a required long, redeemDeadline (field 2).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="OccupyUnionNotice")]
	public class OccupyUnionNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300423)]
			eMsgID = 300423
		}
		
		private Message.OccupyUnion _occupyUnion;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="occupyUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Message.OccupyUnion occupyUnion
		{
			get { return _occupyUnion; }
			set { _occupyUnion = value; }
		}
		/// <summary>
		/// Encoded as a plain varint long and written even when 0.
		/// </summary>
		private long _redeemDeadline;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="redeemDeadline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long redeemDeadline
		{
			get { return _redeemDeadline; }
			set { _redeemDeadline = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// unionId is a long, unlike the int ids elsewhere in this file, and type uses
	/// UnionRelationType instead of DataHandleType.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UnionRelationNotice")]
	public class UnionRelationNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=300424)]
			eMsgID = 300424
		}
		
		private long _unionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId
		{
			get { return _unionId; }
			set { _unionId = value; }
		}
		/// <summary>
		/// The enum is written as its numeric value under field 2, so the meaning of each value
		/// depends on both sides sharing the UnionRelationType numbering.
		/// </summary>
		private Message.UnionRelationType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Message.UnionRelationType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
