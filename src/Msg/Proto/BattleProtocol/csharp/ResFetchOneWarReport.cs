/*
 * A response with message id 115101. It carries a result code res and at most one WarReport under
 * tag 2.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFetchOneWarReport")]
	public partial class ResFetchOneWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115101)]
			eMsgID = 115101
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res { get; set; }
		/// <summary>
		/// Null when the field is absent. Callers must check for it before reading any report data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WarReport report { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
