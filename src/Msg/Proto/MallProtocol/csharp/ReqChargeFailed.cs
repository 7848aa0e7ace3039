/*
 * Request message tagged 113209 with a single int payId, serialized by protobuf-net.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChargeFailed")]
	public partial class ReqChargeFailed : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=113209)]
			eMsgID = 113209
		}
		/// <summary>
		/// A payId of 0 is omitted because IsRequired is false. That leaves a zero-length body,
		/// which still decodes to payId 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int payId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
