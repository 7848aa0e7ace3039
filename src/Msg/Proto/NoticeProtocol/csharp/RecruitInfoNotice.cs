/*
 * Notice tagged 300434 with a DataHandleType and a repeated list of RecruitInfo entries named
 * recruitInfo.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecruitInfoNotice")]
	public partial class RecruitInfoNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300434)]
			eMsgID = 300434
		}
		/// <summary>
		/// A DataHandleType whose integer value is 0 is omitted on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"recruitInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RecruitInfo> recruitInfo { get; } = new global::System.Collections.Generic.List<RecruitInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
