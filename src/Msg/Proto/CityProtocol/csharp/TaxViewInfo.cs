/*
 * Protobuf-net contract of two int counters, a long LastTaxTime and a repeated list of TaxInfo
 * entries, with no message number.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaxViewInfo")]
	public partial class TaxViewInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curTaxCityNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curTaxCityNum { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curTaxNPCNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curTaxNPCNum { get; set; }
		/// <summary>
		/// The contract name keeps the capital L, which matters only to schema tools; the wire uses
		/// tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LastTaxTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long LastTaxTime { get; set; }
		[global::ProtoBuf.ProtoMember(4, Name=@"taxInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TaxInfo> taxInfoList { get; } = new global::System.Collections.Generic.List<TaxInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
