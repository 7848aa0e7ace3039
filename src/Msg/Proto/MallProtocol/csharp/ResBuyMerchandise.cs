/*
 * Reply tagged 113103 holding a repeated list of MallItemInfo merchandise entries, the same
 * element type that ResBuyGift uses.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuyMerchandise")]
	public partial class ResBuyMerchandise : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=113103)]
			eMsgID = 113103
		}
		[global::ProtoBuf.ProtoMember(1, Name=@"merchandises", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MallItemInfo> merchandises { get; } = new global::System.Collections.Generic.List<MallItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
