/*
 * Protobuf-net contract of an int taxNum and a long taxTime, listed in TaxViewInfo.taxInfoList.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaxInfo")]
	public partial class TaxInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taxNum { get; set; }
		/// <summary>
		/// A 64-bit varint; zero is omitted on write and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taxTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long taxTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
