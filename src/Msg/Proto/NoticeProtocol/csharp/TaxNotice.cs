/*
 * Notice that wraps a single TaxViewInfo, under message id constant 300438.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaxNotice")]
	public partial class TaxNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300438)]
			eMsgID = 300438
		}
		/// <summary>
		/// Optional nested message in field 1 (tag byte 0x0A). Nothing is written while it is null,
		/// and it stays null after a read if the field was absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taxViewInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TaxViewInfo taxViewInfo { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
