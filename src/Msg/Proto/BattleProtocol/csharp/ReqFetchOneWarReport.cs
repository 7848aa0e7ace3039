/*
 * A request message with id 115201. Its only field is the string ids under tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFetchOneWarReport")]
	public partial class ReqFetchOneWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115201)]
			eMsgID = 115201
		}
		/// <summary>
		/// Written as key byte 10 ((1 &lt;&lt; 3) | wire type 2), then a length and the bytes. A
		/// null value is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ids { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
