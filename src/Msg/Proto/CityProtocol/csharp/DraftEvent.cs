/*
 * Protobuf-net contract describing one event record: a 64-bit uId, a DraftEventType, city, troop
 * and squad ids, a num count and a 64-bit endTime. It has no message number of its own.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DraftEvent")]
	public partial class DraftEvent : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Held as a long, unlike the int ids below, so it carries 64-bit values; zero is not
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DraftEventType type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int troopId { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"squadId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int squadId { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num { get; set; }
		/// <summary>
		/// A long whose unit and epoch this contract does not fix; a zero endTime is left out of
		/// the stream.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long endTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
