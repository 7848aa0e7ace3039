/*
 * Protobuf-net contract wrapping one optional RoleBuff under field 1, tagged with a message number
 * in a nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRoleBuff")]
	public partial class ResRoleBuff : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=800103)]
			eMsgID = 800103
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RoleBuff roleBuff { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
