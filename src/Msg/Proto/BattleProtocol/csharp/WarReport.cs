/*
 * One war report as a protobuf-net message. It carries ids, the time, the result and the map
 * position, then the attacking and defending WarUser, then description strings and a repeated
 * GameItem list. The class is partial; another part of it adds the replay steps under tag 20.
 * Every scalar field is optional and reads as 0 or null when absent.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarReport")]
	public partial class WarReport : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The key byte for tag 1 as a varint is (1 &lt;&lt; 3) | 0 = 8. A report with warReportId
		/// 0 sends no id at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"warReportId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long warReportId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long time { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beRead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beRead { get; set; }
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int x { get; set; }
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int y { get; set; }
		/// <summary>
		/// A string field, length-prefixed on the wire. A null tiledName is skipped, not written as
		/// empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tiledName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tiledName { get; set; }
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tiledType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tiledType { get; set; }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"atkUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long atkUId { get; set; }
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"dfdUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long dfdUId { get; set; }
		/// <summary>
		/// Each WarUser nests its own heros list, so a report holds two sub-messages that each hold
		/// WarHero entries. A side that was not sent reads as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"atkUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WarUser atkUser { get; set; }
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"dfdUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WarUser dfdUser { get; set; }
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int desc { get; set; }
		/// <summary>
		/// From tag 16 up, each key needs two bytes: tag 16 with wire type 2 gives (16 &lt;&lt; 3)
		/// | 2 = 130, written as 0x82 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"sDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sDesc { get; set; }
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"sPara", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sPara { get; set; }
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"restCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int restCount { get; set; }
		/// <summary>
		/// A repeated field under tag 19, appended to on read. It is empty when the report carries
		/// no items.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameItem> items { get; } = new global::System.Collections.Generic.List<GameItem>();
		/// <summary>
		/// Stores fields with undeclared tags read from the wire. GetExtensionObject creates the
		/// store only when createIfMissing asks for it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
