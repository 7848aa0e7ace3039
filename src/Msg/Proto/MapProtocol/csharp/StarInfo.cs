/*
 * Pairs an int starId with a VLimit value under the field name bronPointInfo.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarInfo")]
	public partial class StarInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		/// <summary>
		/// Nested message. It is omitted when null and reads back null if the sender left it out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bronPointInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public VLimit bronPointInfo { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
