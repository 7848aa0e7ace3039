/*
 * Protobuf-net contract for a single string field, cdkey, tagged with a message number through a
 * nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CDKeySubmit")]
	public partial class CDKeySubmit : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111202)]
			eMsgID = 111202
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cdkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cdkey { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
