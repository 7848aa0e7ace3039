namespace Message
{
	// Guessed by helper "reports": the list/read/more requests of the battle-report view; no .proto for them is in the repo.
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFetchMoreWarReport")]
	public partial class ReqFetchMoreWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115204)]
			eMsgID = 115204
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"warReportId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long warReportId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
