/*
 * Protobuf-net contract of eight independent int fields, tags 1 to 8, with no message number of
 * its own; it travels nested inside ResRoleBuff.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleBuff")]
	public partial class RoleBuff : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Encoded as a plain varint. Because IsRequired is false, a zero value is left out of the
		/// stream and reads back as zero, so the receiver cannot tell zero from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fame { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resourceLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resourceLimit { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exchange { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cashRecruit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cashRecruit { get; set; }
		/// <summary>
		/// The four RisePercent fields share this encoding; a negative value is accepted but costs
		/// ten bytes as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"steelCollectRisePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steelCollectRisePercent { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"crystalCollectRisePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystalCollectRisePercent { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"h2CollectRisePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int h2CollectRisePercent { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"waterCollectRisePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int waterCollectRisePercent { get; set; }
		/// <summary>
		/// Holds any fields the contract does not map, created on demand, so unknown tags survive a
		/// read-then-write round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
