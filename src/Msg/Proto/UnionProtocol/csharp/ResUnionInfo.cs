/*
 * Protobuf-net message with MsgID 112105 wrapping one nested UnionDetailInfo record.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionInfo")]
	public partial class ResUnionInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112105)]
			eMsgID = 112105
		}
		/// <summary>
		/// Null unless field 1 arrives on the wire, so callers must check it before touching its
		/// members; a null value is simply omitted when writing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UnionDetailInfo unionInfo { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
