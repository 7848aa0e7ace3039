/*
 * One shop entry as a protobuf-net message: an id, two int prices, a priceIncrement string,
 * purchase counts and a limitType. ResBuyGift and ResBuyMerchandise send lists of these.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MallItemInfo")]
	public partial class MallItemInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id { get; set; }
		/// <summary>
		/// defaultPrice and discountPrice are independent fields. A 0 in either is not written and
		/// cannot be told apart from an absent value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defaultPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defaultPrice { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"discountPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int discountPrice { get; set; }
		/// <summary>
		/// Carried as a raw string; this class does not parse its format.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"priceIncrement", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string priceIncrement { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyNum { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int limitType { get; set; }
		/// <summary>
		/// Negative ints encoded as TwosComplement varints take ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"surplus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int surplus { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
