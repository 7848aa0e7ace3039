/*
 * Protobuf-net contract with a message number in a nested enum, carrying an int res, a cityId, an
 * int reserveRemain, one optional Troop and a repeated list of Hero messages.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRecruitSoldier")]
	public partial class ResRecruitSoldier : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=400103)]
			eMsgID = 400103
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reserveRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reserveRemain { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"troop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Troop troop { get; set; }
		[global::ProtoBuf.ProtoMember(5, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Hero> heros { get; } = new global::System.Collections.Generic.List<Hero>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
