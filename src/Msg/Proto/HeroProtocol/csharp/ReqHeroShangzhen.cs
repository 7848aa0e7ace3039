/*
 * Protobuf-net contract with a message number in a nested enum, carrying city, army and squad ids,
 * a bool flag and a 64-bit heroId.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeroShangzhen")]
	public partial class ReqHeroShangzhen : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=600212)]
			eMsgID = 600212
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int armyId { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"squadId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int squadId { get; set; }
		/// <summary>
		/// A false flag is not written, so a receiver sees false both when false was sent and when
		/// field 4 is missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool flag { get; set; }
		/// <summary>
		/// heroId is a long while the other ids are ints; changing its tag number would break
		/// readers that still expect field 5.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long heroId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
