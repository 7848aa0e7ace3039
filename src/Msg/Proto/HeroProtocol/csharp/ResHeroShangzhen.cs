/*
 * Carries a reply with id 600110: an int status in res plus three repeated lists of Hero, Troop
 * and CityArmy records, all serialized by protobuf-net through the attributes below.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeroShangzhen")]
	public partial class ResHeroShangzhen : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=600110)]
			eMsgID = 600110
		}
		/// <summary>
		/// Written as a plain varint. Because IsRequired is false, a res of 0 is left off the wire
		/// and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Hero> heroList { get; } = new global::System.Collections.Generic.List<Hero>();
		[global::ProtoBuf.ProtoMember(3, Name=@"troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Troop> troopList { get; } = new global::System.Collections.Generic.List<Troop>();
		[global::ProtoBuf.ProtoMember(4, Name=@"cityArmyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CityArmy> cityArmyList { get; } = new global::System.Collections.Generic.List<CityArmy>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
