/*
 * Protobuf-net contract with a message number in a nested enum, carrying city and troop ids, a
 * repeated list of RecruitSoldierInfo entries, an int type and a 64-bit eventId.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRecruitSoldier")]
	public partial class ReqRecruitSoldier : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=400102)]
			eMsgID = 400102
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int troopId { get; set; }
		[global::ProtoBuf.ProtoMember(3, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RecruitSoldierInfo> info { get; } = new global::System.Collections.Generic.List<RecruitSoldierInfo>();
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type { get; set; }
		/// <summary>
		/// Held as a long; zero is not written, and it is what a missing eventId reads as.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long eventId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
