/*
 * One map event entry: an int cId, a Point coord and a long endTime. MapRandomEventNotice sends
 * lists of these.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapRandomEvent")]
	public partial class MapRandomEvent : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cId { get; set; }
		/// <summary>
		/// coord is a nested message. If left null it is omitted, and it reads back null when
		/// absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point coord { get; set; }
		/// <summary>
		/// endTime is a long varint, and an endTime of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long endTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
