/*
 * A response with message id 115103. It carries a result code, a type and a repeated list of
 * WarReport messages.
 */
namespace Message
{
	// Guessed by helper "reports": the list/read/more requests of the battle-report view; no .proto for them is in the repo.
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFetchWarReport")]
	public partial class ResFetchWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115103)]
			eMsgID = 115103
		}
		/// <summary>
		/// res and type are both TwosComplement varints, so each reads as 0 when the sender left it
		/// out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		/// <summary>
		/// This list is get-only and pre-created. Deserialization adds one WarReport per tag-3
		/// entry, keeping the order the entries were sent in.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarReport> reports { get; } = new global::System.Collections.Generic.List<WarReport>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
