/*
 * One step of a war-report replay as a protobuf-net contract. It has three repeated fields: preAtk
 * effects under tag 1, per-hero HeroStepAction entries under tag 2, and buffEffects under tag 3.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProcessStep")]
	public partial class ProcessStep : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each element is written as its own tag-1 entry with a length prefix. Reading appends to
		/// this pre-made list, so a step without preAtk has an empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"preAtk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> preAtk { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		[global::ProtoBuf.ProtoMember(2, Name=@"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroStepAction> actions { get; } = new global::System.Collections.Generic.List<HeroStepAction>();
		[global::ProtoBuf.ProtoMember(3, Name=@"buffEffects", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> buffEffects { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		/// <summary>
		/// Stores fields with unknown tags met while reading. GetExtensionObject creates the store
		/// only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
