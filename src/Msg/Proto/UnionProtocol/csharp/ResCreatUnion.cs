/*
 * Protobuf-net message with MsgID 112102 wrapping a single nested MyUnion message on tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCreatUnion")]
	public partial class ResCreatUnion : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112102)]
			eMsgID = 112102
		}
		/// <summary>
		/// Null when field 1 is absent from the input, so readers must check it before use; when
		/// set it is written as an embedded message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MyUnion myUnion { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
