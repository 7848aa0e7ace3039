/*
 * One side of a war report: a user name, a union name and the list of that side's WarHero entries.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarUser")]
	public partial class WarUser : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userName { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName { get; set; }
		/// <summary>
		/// Get-only and pre-created, so reading appends one WarHero per tag-3 entry and a side with
		/// no heroes has an empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WarHero> heros { get; } = new global::System.Collections.Generic.List<WarHero>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
