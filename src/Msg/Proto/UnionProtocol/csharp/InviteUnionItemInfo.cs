/*
 * Protobuf-net record with six optional fields, a long id, two strings and three ints, numbered 1
 * to 6 on the wire.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteUnionItemInfo")]
	public partial class InviteUnionItemInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag numbers, not property names, identify fields on the wire, so renumbering breaks
		/// exchange with peers using the old numbers; TwosComplement writes a plain varint, so a
		/// negative value costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId { get; set; }
		/// <summary>
		/// A null string is left out of the output, so after a round trip the property is still
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leaderName { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prestigeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prestigeValue { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
