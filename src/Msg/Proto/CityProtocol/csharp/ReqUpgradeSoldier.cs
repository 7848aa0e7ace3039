/*
 * Protobuf-net contract with an int soldierType and a SoldierEventHandleType, tagged with a
 * message number in a nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpgradeSoldier")]
	public partial class ReqUpgradeSoldier : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=400104)]
			eMsgID = 400104
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierType { get; set; }
		/// <summary>
		/// Same enum type as SoldierEvent.type. The value is sent as a varint, and its zero member
		/// is omitted on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SoldierEventHandleType type { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
