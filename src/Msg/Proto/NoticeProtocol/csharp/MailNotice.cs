/*
 * Notice tagged 300430 that carries a DataHandleType and a repeated list of MailInfo entries. It
 * has the same shape as ApplyUserNotice and RecruitInfoNotice.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailNotice")]
	public partial class MailNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300430)]
			eMsgID = 300430
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"mailInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MailInfo> mailInfoList { get; } = new global::System.Collections.Generic.List<MailInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
