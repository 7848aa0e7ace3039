/*
 * Protobuf-net contract for a response that holds a single union id. The message id that goes with
 * it is kept in the nested MsgID enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionWithName")]
	public partial class ResUnionWithName : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112121)]
			eMsgID = 112121
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Protobuf-net keeps unrecognised fields here and creates the store only when asked, so
		/// those fields survive being read and then written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
