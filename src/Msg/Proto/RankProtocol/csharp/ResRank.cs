/*
 * Ranking reply under message id constant 106002, with two optional entries (a selfInfo player row
 * and a myUnionInfo union row) followed by two repeated lists of player and union rows. Each list
 * is filled by appending during a read, so reusing one instance for a second read keeps the rows
 * from the first.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRank")]
	public partial class ResRank : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=106002)]
			eMsgID = 106002
		}
		/// <summary>
		/// Field 1 (tag 0x0A) stays null when it is absent on the wire, as does myUnionInfo in
		/// field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"selfInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PlayerInfoInRank selfInfo { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myUnionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UnionInfoInRank myUnionInfo { get; set; }
		/// <summary>
		/// Field 3 writes tag byte 0x1A before each player, and field 4 below uses 0x22. The two
		/// lists are independent, so their lengths need not match.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerInfoInRank> playerList { get; } = new global::System.Collections.Generic.List<PlayerInfoInRank>();
		[global::ProtoBuf.ProtoMember(4, Name=@"unionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UnionInfoInRank> unionList { get; } = new global::System.Collections.Generic.List<UnionInfoInRank>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
