namespace Message
{
	// Id chosen, no .proto for it is in the repo: the reply of ReqPersonalDes (102220), as ResChangeName (102113) answers ReqChangeName (102213).
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPersonalDes")]
	public partial class ResPersonalDes : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102120)]
			eMsgID = 102120
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"personalDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string personalDes { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
