/*
 * Notice tagged 300427 carrying the isAutoFj flag and an int autoLev.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AutoFjStatusNotice")]
	public partial class AutoFjStatusNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300427)]
			eMsgID = 300427
		}
		/// <summary>
		/// isAutoFj false and autoLev 0 are both defaults and are not written. A notice with both
		/// at their defaults therefore has an empty body.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isAutoFj", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isAutoFj { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autoLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int autoLev { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
