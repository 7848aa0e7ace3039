/*
 * A protobuf-net contract for one hero's entry in a replay step. It holds two repeated
 * WarSkillEffect lists, atks under tag 1 and skills under tag 2.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroStepAction")]
	public partial class HeroStepAction : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This list is get-only and starts empty. Deserializing appends to it, so an absent field
		/// leaves it empty, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"atks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> atks { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		[global::ProtoBuf.ProtoMember(2, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarSkillEffect> skills { get; } = new global::System.Collections.Generic.List<WarSkillEffect>();
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Holds fields with tags this class does not declare, so they survive a read and
		/// re-serialize.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
