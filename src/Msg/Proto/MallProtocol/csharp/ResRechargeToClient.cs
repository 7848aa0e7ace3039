/*
 * Reply tagged 113108 describing one recharge order: a bool result, goods details, order and
 * callback strings, and three int amounts. Each is an optional protobuf-net field.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRechargeToClient")]
	public partial class ResRechargeToClient : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=113108)]
			eMsgID = 113108
		}
		/// <summary>
		/// A false result is not written, so an empty payload decodes as result false with every
		/// other field at its default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool result { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodsId { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string goodsName { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodsDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string goodsDesc { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quantifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string quantifier { get; set; }
		/// <summary>
		/// cpOrderId, callbackUrl and extrasParams are opaque strings passed through unchanged. A
		/// null value is omitted and reads back null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cpOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cpOrderId { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"callbackUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string callbackUrl { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"extrasParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string extrasParams { get; set; }
		/// <summary>
		/// price, count and totalPrice are sent separately. Nothing here checks that totalPrice
		/// equals price times count; for example, price 6 and count 2 are not forced to a total of
		/// 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price { get; set; }
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"totalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalPrice { get; set; }
		/// <summary>
		/// Stores fields from the payload that this class does not declare, so re-serializing keeps
		/// them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
