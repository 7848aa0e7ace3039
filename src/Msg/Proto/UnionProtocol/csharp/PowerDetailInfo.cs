/*
 * Protobuf-net record with nine optional fields mixing longs, strings, an int and a UnionJobType
 * enum value, numbered 1 to 9.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PowerDetailInfo")]
	public partial class PowerDetailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Zero-valued longs and null strings are skipped when writing, so a field set to 0 and a
		/// field never set produce identical bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userName { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userDse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userDse { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName { get; set; }
		/// <summary>
		/// Serialized as the enum's integer value; renumbering UnionJobType members changes what
		/// peers read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"jobType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public UnionJobType jobType { get; set; }
		/// <summary>
		/// shengwang is a 32-bit varint, unlike the 64-bit longs around it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"shengwang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int shengwang { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nextLeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long nextLeaderId { get; set; }
		/// <summary>
		/// retireTime and nextLeaderId are plain varint longs; at 0 they are left off the wire, so
		/// zero and absent read the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"retireTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long retireTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
