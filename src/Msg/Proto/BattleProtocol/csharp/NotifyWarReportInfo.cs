/*
 * A protobuf-net message carrying a count and one WarReport. Its nested MsgID enum gives it the
 * message id 115102.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyWarReportInfo")]
	public partial class NotifyWarReportInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115102)]
			eMsgID = 115102
		}
		/// <summary>
		/// TwosComplement writes count as a plain varint. A count that was never sent reads back as
		/// 0, and a missing warReport reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"warReport", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WarReport warReport { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
