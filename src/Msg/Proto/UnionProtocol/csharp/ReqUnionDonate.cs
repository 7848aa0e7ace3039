/*
 * Protobuf-net message with MsgID 112206 carrying four optional ints named steel, crystal, h2 and
 * water on tags 1 to 4.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUnionDonate")]
	public partial class ReqUnionDonate : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112206)]
			eMsgID = 112206
		}
		/// <summary>
		/// Each value is a 32-bit varint and zeros are not written, so setting only water = 5
		/// produces just field 4 (key byte 0x20, then 0x05); a negative int is sign-extended to ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steel { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystal { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"h2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int h2 { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int water { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
