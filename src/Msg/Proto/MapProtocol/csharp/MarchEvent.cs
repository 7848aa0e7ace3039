/*
 * Describes one march on the map as a protobuf-net message. It records who owns it (userId,
 * userName, unionId), which troop and star, start and end Points and times, an event type and a
 * field type.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchEvent")]
	public partial class MarchEvent : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// uId, userId and unionId are longs written as varints. Any of them at 0 is dropped from
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MarchEvtType type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userName { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long unionId { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int troopId { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		/// <summary>
		/// startPoint and endPoint are nested Point messages and stay null when not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"startPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point startPoint { get; set; }
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"endPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point endPoint { get; set; }
		/// <summary>
		/// startTime and endTime are sent independently; nothing here requires endTime to be later
		/// than startTime.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long startTime { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long endTime { get; set; }
		/// <summary>
		/// The property keeps the spelling filedType while its type is EnumFieldType. Renaming it
		/// does not change the binary form, which rests on field number 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"filedType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EnumFieldType filedType { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
