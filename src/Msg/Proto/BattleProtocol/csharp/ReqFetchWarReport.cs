/*
 * A protobuf-net request with message id 115202 carrying a type, a time and a count under tags 1
 * to 3.
 */
namespace Message
{
	// Guessed by helper "reports": the list/read/more requests of the battle-report view; no .proto for them is in the repo.
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFetchWarReport")]
	public partial class ReqFetchWarReport : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=115202)]
			eMsgID = 115202
		}
		/// <summary>
		/// All three fields use TwosComplement varints. Small positive values are short: type 3 is
		/// one byte after the key byte 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		/// <summary>
		/// As a long varint, a negative time takes ten bytes, while 300 takes two (0xAC 0x02).
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long time { get; set; }
		/// <summary>
		/// An unset count is sent as absent and reads back as 0, so the receiver cannot tell 0 from
		/// missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
