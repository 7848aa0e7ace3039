/*
 * Protobuf-net contract holding a repeated list of BlackList messages under field 1 and a message
 * number in a nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChatPingbiList")]
	public partial class ResChatPingbiList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=101121)]
			eMsgID = 101121
		}
		[global::ProtoBuf.ProtoMember(1, Name=@"blackLists", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BlackList> blackLists { get; set; } = new global::System.Collections.Generic.List<BlackList>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
