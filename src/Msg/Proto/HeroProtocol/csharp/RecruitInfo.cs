/*
 * Protobuf-net contract of nine fields about one entry: a 64-bit UId, a bagCId, a long endTime,
 * remaining and used counts, three bool flags and an int tipType. It has no message number.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecruitInfo")]
	public partial class RecruitInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bagCId { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long endTime { get; set; }
		/// <summary>
		/// remainCount and usedCount are sent separately; the contract keeps no sum or limit
		/// between them, and each zero is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int remainCount { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"usedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int usedCount { get; set; }
		/// <summary>
		/// The three bools default to false, so only true flags reach the wire; a message with all
		/// three false carries none of fields 6 to 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isOnceDisCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOnceDisCount { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isMultDisCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isMultDisCount { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isUnLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isUnLock { get; set; }
		/// <summary>
		/// An int code whose values are not defined here; zero is omitted on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tipType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tipType { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
