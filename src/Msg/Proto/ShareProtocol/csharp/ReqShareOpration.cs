/*
 * A request with an int index and an opration value of the nested ShareOpration enum, under
 * message id constant 114202.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqShareOpration")]
	public partial class ReqShareOpration : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=114202)]
			eMsgID = 114202
		}
		[global::ProtoBuf.ProtoContract(Name=@"ShareOpration")]
		public enum ShareOpration
		{
		}
		/// <summary>
		/// Varint field 1 with tag 0x08. An index of 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"opration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ReqShareOpration.ShareOpration opration { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
