/*
 * Protobuf-net contract for one member of a union. It carries identity, a UnionJobType rank,
 * prestige, weekly and total contribution, kv, a map position, the last login time, and the
 * isDown, nextLeaderId and retireTime values. Every field is optional and keyed by its number.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionMemberInfo")]
	public partial class UnionMemberInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userName { get; set; }
		/// <summary>
		/// job travels as the enum's integer value. A missing job reads back as 0, which matches no
		/// UnionJobType member, so code that switches on it needs a default case.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public UnionJobType job { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prestigeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prestigeValue { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"contributionWeek", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int contributionWeek { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"contributionAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int contributionAll { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kv { get; set; }
		/// <summary>
		/// point is a nested Point message and is null if the position was not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point point { get; set; }
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long lastLoginTime { get; set; }
		/// <summary>
		/// With Default format a bool is encoded as a varint of 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isDown { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nextLeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long nextLeaderId { get; set; }
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"retireTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long retireTime { get; set; }
		/// <summary>
		/// Keeps unknown fields, so extra data from a newer peer is preserved when this object is
		/// serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
