/*
 * A reply that carries one int languageId, under message id constant 114105.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResComment")]
	public partial class ResComment : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=114105)]
			eMsgID = 114105
		}
		/// <summary>
		/// Varint field 1, so a languageId of 3 is written as 08 03. A value of 0 is omitted and
		/// reads back as the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"languageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int languageId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
