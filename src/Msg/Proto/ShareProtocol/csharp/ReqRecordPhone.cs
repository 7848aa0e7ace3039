/*
 * A request with two strings, phoneNumber and qqNumber, under message id constant 114203.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRecordPhone")]
	public partial class ReqRecordPhone : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=114203)]
			eMsgID = 114203
		}
		/// <summary>
		/// Both are length-prefixed UTF-8 strings, field 1 with tag 0x0A and field 2 with tag 0x12.
		/// A null string is skipped, so either one can be sent alone.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"phoneNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string phoneNumber { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qqNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string qqNumber { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
