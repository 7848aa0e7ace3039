/*
 * One effect in a replay, as a recursive protobuf-net message. Besides five scalar fields, it
 * holds three repeated lists, effects, buffs and skills, whose elements are WarSkillEffect again.
 * A single effect can therefore carry a tree of nested effects, each written as a length-prefixed
 * sub-message inside its parent.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarSkillEffect")]
	public partial class WarSkillEffect : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long heroId { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"eValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int eValue { get; set; }
		/// <summary>
		/// beSucess is an int varint, not a bool, so values other than 0 and 1 pass through
		/// unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beSucess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beSucess { get; set; }
		/// <summary>
		/// The nesting depth is set only by the sender. A leaf effect has all three lists empty,
		/// never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> effects { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		[global::ProtoBuf.ProtoMember(7, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> buffs { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		[global::ProtoBuf.ProtoMember(8, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> skills { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		/// <summary>
		/// Fields with unknown tags are held here so they are written back out on re-serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
