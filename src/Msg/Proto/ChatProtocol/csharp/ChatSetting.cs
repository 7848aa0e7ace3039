/*
 * Protobuf-net contract of two bool flags, carried inside ReqChatSetting.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatSetting")]
	public partial class ChatSetting : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// False is the default, so a false flag is left off the wire and an absent flag reads back
		/// as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pingbiWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool pingbiWorld { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autoPlayTeamVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool autoPlayTeamVoice { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
