/*
 * One hero's record in a war report, read from the heros list of WarUser. Each of its 15 fields is
 * optional and keyed by tags 1 to 15. Because every tag is at most 15, each field's key fits in
 * one byte: tag 15 as a varint gives (15 << 3) | 0 = 120. An absent numeric field reads as 0 and
 * an absent bool as false.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarHero")]
	public partial class WarHero : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// heroId is a 64-bit varint while cId is 32-bit. Both are TwosComplement, so a negative
		/// value in either costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long heroId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cId { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldierCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierCId { get; set; }
		/// <summary>
		/// levelBegin and levelEnd form a before/after pair, and so do soldierBegin and soldierEnd.
		/// Each value is sent on its own and may be absent independently.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"levelBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int levelBegin { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"levelEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int levelEnd { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"soldierBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierBegin { get; set; }
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"soldierEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierEnd { get; set; }
		/// <summary>
		/// The name solderHurt is fixed by the Name attribute on the wire, so renaming the property
		/// alone leaves the serialized field unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"solderHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int solderHurt { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hurtAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hurtAtk { get; set; }
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"hurtSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hurtSkill { get; set; }
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"skillTrigger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillTrigger { get; set; }
		/// <summary>
		/// Bools are written as varints 0 or 1. A false value is omitted, so false and never-sent
		/// read the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"beAwake", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool beAwake { get; set; }
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"beDie", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool beDie { get; set; }
		/// <summary>
		/// Keeps any fields with tags this contract lacks, so they survive a read and re-serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
