/*
 * Describes one mail entry as a protobuf-net message of ten fields. MailNotice carries a list of
 * these, and items holds any attached PropItemInfo records.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
	public partial class MailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// uId and userId are separate long fields written as varints. A value of 0 is omitted on
		/// the wire because IsRequired is false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EnumMailType type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string SName { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"CName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string CName { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mailContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string mailContent { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mailTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long mailTime { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isRead { get; set; }
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isGet { get; set; }
		[global::ProtoBuf.ProtoMember(10, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PropItemInfo> items { get; } = new global::System.Collections.Generic.List<PropItemInfo>();
		/// <summary>
		/// Holds unknown fields decoded from newer payloads so they survive re-serialization.
		/// GetExtensionObject creates it only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
