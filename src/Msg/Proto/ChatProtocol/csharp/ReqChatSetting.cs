/*
 * Protobuf-net contract carrying one optional ChatSetting under field 1, tagged with a message
 * number in a nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatSetting")]
	public partial class ReqChatSetting : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=101118)]
			eMsgID = 101118
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"setting", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChatSetting setting { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
