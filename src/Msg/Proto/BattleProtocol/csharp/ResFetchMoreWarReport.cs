/*
 * A response with message id 115104. It returns a result code res, a warReportId and a repeated
 * list of WarReport messages.
 */
namespace Message
{
	// Guessed by helper "reports": the list/read/more requests of the battle-report view; no .proto for them is in the repo.
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFetchMoreWarReport")]
	public partial class ResFetchMoreWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115104)]
			eMsgID = 115104
		}
		/// <summary>
		/// res is a plain varint int. Its values are not defined by this class, and an absent res
		/// reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"warReportId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long warReportId { get; set; }
		/// <summary>
		/// Each report is written as a separate tag-3 entry. The get-only list is appended to on
		/// read and stays empty when no reports came.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarReport> reports { get; } = new global::System.Collections.Generic.List<WarReport>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
