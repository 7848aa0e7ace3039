/*
 * Reply tagged 113102 whose only field is a repeated list of MallItemInfo gift entries.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuyGift")]
	public partial class ResBuyGift : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=113102)]
			eMsgID = 113102
		}
		/// <summary>
		/// Each element is written as its own length-delimited field 1. An empty list writes
		/// nothing, and decoding adds to the list created below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MallItemInfo> gifts { get; } = new global::System.Collections.Generic.List<MallItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
