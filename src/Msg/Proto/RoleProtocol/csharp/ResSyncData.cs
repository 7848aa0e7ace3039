/*
 * A reply with a long curTime, four int values in fields 2 to 5 and a list of CityRecruitData,
 * under message id constant 102112. The scalars are varints, and each is left off the wire when it
 * is 0, so a reader sees 0 for both a real zero and a missing field. The list is written as one
 * record per entry and is filled by appending on read.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSyncData")]
	public partial class ResSyncData : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102112)]
			eMsgID = 102112
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long curTime { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int steel { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crystal { get; set; }
		/// <summary>
		/// Field 4 is an int varint with tag byte 0x20.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"H", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int H { get; set; }
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int water { get; set; }
		/// <summary>
		/// Field 6 writes tag byte 0x32 before each CityRecruitData.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"recruitList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CityRecruitData> recruitList { get; } = new global::System.Collections.Generic.List<CityRecruitData>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
