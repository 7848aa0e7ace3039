/*
 * A request that carries one int missionType, under message id constant 102214.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqQuitMission")]
	public partial class ReqQuitMission : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102214)]
			eMsgID = 102214
		}
		/// <summary>
		/// Varint field 1, so a missionType of 2 is written as 08 02. A value of 0 writes nothing,
		/// so the reader cannot tell 0 from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"missionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int missionType { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
