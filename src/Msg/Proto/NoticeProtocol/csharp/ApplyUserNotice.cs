/*
 * Notice tagged 300426 pairing a DataHandleType with a repeated list of ApplyUserItemInfo entries.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyUserNotice")]
	public partial class ApplyUserNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300426)]
			eMsgID = 300426
		}
		/// <summary>
		/// type is encoded as its integer value. A value of 0 is not written, so the receiver
		/// cannot tell it apart from an unset type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"userItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ApplyUserItemInfo> userItemList { get; } = new global::System.Collections.Generic.List<ApplyUserItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
