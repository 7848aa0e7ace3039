/*
 * Protobuf-net message with MsgID 112110 holding a repeated list of UnionMemberInfo records on tag
 * 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionMemberList")]
	public partial class ResUnionMemberList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112110)]
			eMsgID = 112110
		}
		/// <summary>
		/// Never null since it is created with the object; each member is written as its own
		/// field-1 embedded message, so the order is kept across the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"MemberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UnionMemberInfo> MemberList { get; } = new global::System.Collections.Generic.List<UnionMemberInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
