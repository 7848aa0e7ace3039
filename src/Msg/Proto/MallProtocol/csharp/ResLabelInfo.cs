/*
 * Reply tagged 113104 reporting four int counters and a giftChecked flag, all optional
 * protobuf-net fields.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLabelInfo")]
	public partial class ResLabelInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=113104)]
			eMsgID = 113104
		}
		/// <summary>
		/// Each counter is an independent varint. A 0 is not sent, so a missing counter and a zero
		/// count read the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newAllNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int newAllNum { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int newItemNum { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newPayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int newPayNum { get; set; }
		/// <summary>
		/// The member name and the wire Name both keep the spelling newVIPGIftNum. The binary
		/// encoding rests on field number 4, not on this name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newVIPGIftNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int newVIPGIftNum { get; set; }
		/// <summary>
		/// false is the default and is omitted from the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"giftChecked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool giftChecked { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
