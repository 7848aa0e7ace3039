/*
 * Protobuf-net record with six optional fields: a long id, a name, two ints, a nested Point
 * message and a bool flag.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteUserItemInfo")]
	public partial class InviteUserItemInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userName { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prestigeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prestigeValue { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		/// <summary>
		/// Point is written as an embedded length-delimited message; leaving it null omits field 5
		/// entirely, and the reader then gets null, not a zeroed Point.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point point { get; set; }
		/// <summary>
		/// Non-required defaults such as false and 0 are not emitted, so a receiver cannot tell an
		/// explicit false from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isInvited", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isInvited { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
