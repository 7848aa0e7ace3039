/*
 * A request that names another player by a long id, under message id constant 102217.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCheckOtherPlayer")]
	public partial class ReqCheckOtherPlayer : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102217)]
			eMsgID = 102217
		}
		/// <summary>
		/// Varint field 1, so an id of 300 is written as 08 AC 02. An id of 0 is omitted and reads
		/// back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"otherPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long otherPlayerId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
