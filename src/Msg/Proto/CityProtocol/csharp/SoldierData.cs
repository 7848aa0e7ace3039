/*
 * Protobuf-net contract of two ints, soldierType and soldierCid, nested in SoldierEvent.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldierData")]
	public partial class SoldierData : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierType { get; set; }
		/// <summary>
		/// Varint encoded with zeros omitted on write, so a SoldierData with both fields zero
		/// serializes to zero bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soldierCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int soldierCid { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
