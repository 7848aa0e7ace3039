/*
 * Protobuf-net contract pairing a SoldierEventHandleType with one SoldierData and a 64-bit start
 * and end time, with no message number.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldierEvent")]
	public partial class SoldierEvent : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SoldierEventHandleType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soldierData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SoldierData soldierData { get; set; }
		/// <summary>
		/// Both times are longs whose ordering and unit the contract leaves to callers; a zero
		/// value is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long startTime { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long endTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
