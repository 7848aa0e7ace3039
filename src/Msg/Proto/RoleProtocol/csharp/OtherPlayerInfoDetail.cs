/*
 * Combines one OtherPlayerInfoBrief with a list of FashionInfo entries. It is the element type of
 * ResSameMapPlayerInfo's list and the payload of ResOtherPlayerInfo.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherPlayerInfoDetail")]
	public partial class OtherPlayerInfoDetail : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoBrief", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public OtherPlayerInfoBrief infoBrief { get; set; }
		/// <summary>
		/// Field 2 writes one record per FashionInfo with tag byte 0x12, and reads append to this
		/// list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"fashions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FashionInfo> fashions { get; } = new global::System.Collections.Generic.List<FashionInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
