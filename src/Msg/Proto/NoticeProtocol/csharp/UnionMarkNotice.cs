/*
 * Notice that pairs a DataHandleType with a UnionMarkInfo, under message id constant 300440.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionMarkNotice")]
	public partial class UnionMarkNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300440)]
			eMsgID = 300440
		}
		/// <summary>
		/// The enum goes out as a varint of its int value under tag byte 0x08. Since it is not
		/// required, a value of 0 is left off the wire and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType type { get; set; }
		/// <summary>
		/// Nested message in field 2 (tag byte 0x12), written only when it is not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UnionMarkInfo info { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
