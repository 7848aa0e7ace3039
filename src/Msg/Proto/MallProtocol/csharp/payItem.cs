/*
 * One payment option as a protobuf-net message of eight optional fields: id, type, title, desc, a
 * price, two diamond amounts and a state. ResPayItem carries a list of these.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"payItem")]
	public partial class payItem : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id { get; set; }
		/// <summary>
		/// type and state are plain ints, not enums, so any value decodes without mapping.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string desc { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price { get; set; }
		/// <summary>
		/// diamond and sendDiamond are separate counters; this class does not add them together.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int diamond { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sendDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sendDiamond { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state { get; set; }
		/// <summary>
		/// Keeps unknown fields from decoding, so a payItem that is sent again still carries them.
		/// GetExtensionObject creates it lazily when asked.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
