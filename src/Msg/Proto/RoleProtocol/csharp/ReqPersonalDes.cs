namespace Message
{
	// Id chosen, no .proto for it is in the repo: the role protocol's next request id (1022xx).
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPersonalDes")]
	public partial class ReqPersonalDes : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102220)]
			eMsgID = 102220
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"personalDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string personalDes { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
