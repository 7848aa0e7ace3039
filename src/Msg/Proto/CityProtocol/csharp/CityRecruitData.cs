/*
 * Protobuf-net contract of two ints, cityId and recruit, with no message number.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityRecruitData")]
	public partial class CityRecruitData : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId { get; set; }
		/// <summary>
		/// Both ints are varint encoded; zero values are omitted on write, and absent fields read
		/// back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recruit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recruit { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
