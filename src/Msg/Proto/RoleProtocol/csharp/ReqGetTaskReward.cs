namespace Message
{
	// Id chosen, no .proto for it is in the repo: the role protocol's next request id (1022xx; TaskInfo is of this protocol).
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGetTaskReward")]
	public partial class ReqGetTaskReward : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102221)]
			eMsgID = 102221
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
