/*
 * Protobuf-net message with MsgID 112112 holding a repeated list of InviteUserItemInfo records on
 * tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInviteUserList")]
	public partial class ResInviteUserList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112112)]
			eMsgID = 112112
		}
		/// <summary>
		/// Get-only and created with the object, so never null; each entry is written as its own
		/// field-1 embedded message in list order, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"UserItemInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<InviteUserItemInfo> UserItemInfoList { get; } = new global::System.Collections.Generic.List<InviteUserItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
