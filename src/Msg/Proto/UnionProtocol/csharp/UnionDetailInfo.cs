/*
 * Protobuf-net contract for the full description of one union: its identity and leader, level and
 * exp, a VLimit member value, shengwang, a star id, the notice text, and eight add values. Those
 * add values form a plain set and a City set over steel, crystal, h2 and water. All fields are
 * optional, and on the wire they are identified by their numbers 1 to 17, not by the property
 * names.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionDetailInfo")]
	public partial class UnionDetailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement is a plain varint, so any long round-trips exactly, but a negative value
		/// costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId { get; set; }
		/// <summary>
		/// Strings are written as length-prefixed UTF-8. An unset string reads back as null, not as
		/// an empty string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leaderName { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp { get; set; }
		/// <summary>
		/// member is a nested VLimit message and is null when absent. Its layout comes from the
		/// VLimit contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public VLimit member { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"shengwang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int shengwang { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string notice { get; set; }
		/// <summary>
		/// Fields 10 to 13 and 14 to 17 are two parallel sets over the same four resources.
		/// Renumbering either set breaks compatibility with peers that already use these numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"steelAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steelAdd { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"crystalAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystalAdd { get; set; }
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"h2Add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int h2Add { get; set; }
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"waterAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int waterAdd { get; set; }
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"steelCityAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steelCityAdd { get; set; }
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"crystalCityAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystalCityAdd { get; set; }
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"h2CityAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int h2CityAdd { get; set; }
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"waterCityAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int waterCityAdd { get; set; }
		/// <summary>
		/// Holds fields this contract does not know, so they are written back unchanged when the
		/// object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
