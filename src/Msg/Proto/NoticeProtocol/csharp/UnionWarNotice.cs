/*
 * Notice that holds a UnionWarEnum value and a DeclareWar payload, under message id constant
 * 300441.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionWarNotice")]
	public partial class UnionWarNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300441)]
			eMsgID = 300441
		}
		/// <summary>
		/// Varint field 1 (tag 0x08). An enum value of 0 is not written, so an absent field and 0
		/// read back the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public UnionWarEnum resType { get; set; }
		/// <summary>
		/// Field 2 (tag byte 0x12) is written only when it is not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"declareWar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DeclareWar declareWar { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
