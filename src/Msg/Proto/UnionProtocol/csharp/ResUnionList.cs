/*
 * Protobuf-net message with MsgID 112101 holding a repeated list of UnionItemInfo records on tag
 * 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionList")]
	public partial class ResUnionList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112101)]
			eMsgID = 112101
		}
		/// <summary>
		/// Created with the object, so never null; merging a second payload into the same instance
		/// appends entries rather than replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"unionItemInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UnionItemInfo> unionItemInfoList { get; } = new global::System.Collections.Generic.List<UnionItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
