/*
 * A reply that wraps one OtherPlayerInfoDetail, under message id constant 102117.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOtherPlayerInfo")]
	public partial class ResOtherPlayerInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102117)]
			eMsgID = 102117
		}
		/// <summary>
		/// Nested message in field 1 (tag 0x0A). Its inner OtherPlayerInfoBrief and FashionInfo
		/// list are written inside this one length-prefixed record, and a null detail writes
		/// nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public OtherPlayerInfoDetail detail { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
