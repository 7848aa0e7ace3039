/*
 * Protobuf-net contract for a notice that holds a list of PropItemInfo entries under message id
 * constant 300435.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardNotice")]
	public partial class RewardNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300435)]
			eMsgID = 300435
		}
		/// <summary>
		/// Repeated field 1 writes one length-prefixed record per item, each with tag byte 0x0A, so
		/// an empty list writes nothing. The list has no setter, so a read appends to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PropItemInfo> awardList { get; } = new global::System.Collections.Generic.List<PropItemInfo>();
		/// <summary>
		/// Holds fields read from the wire that this class does not declare, so they are written
		/// back when the object is serialized again. It is only created when GetExtensionObject is
		/// called with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
