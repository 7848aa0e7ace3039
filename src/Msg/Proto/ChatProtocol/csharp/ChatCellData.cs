/*
 * Protobuf-net contract pairing a ChatCellType with two optional nested payloads, a ServerWordData
 * and a ChatVoiceCellData; no message number is attached.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatCellData")]
	public partial class ChatCellData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nothing here ties type to which payload is set, so word and voice can both be present or
		/// both be null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ChatCellType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ServerWordData word { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChatVoiceCellData voice { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
