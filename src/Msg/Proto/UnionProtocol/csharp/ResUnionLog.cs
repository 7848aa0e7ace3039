/*
 * Protobuf-net message with MsgID 112107 holding a repeated list of UnionLog records on tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionLog")]
	public partial class ResUnionLog : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112107)]
			eMsgID = 112107
		}
		/// <summary>
		/// Get-only and created with the object; entries are appended in the order they appear on
		/// the wire, and an empty list produces no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UnionLog> log { get; } = new global::System.Collections.Generic.List<UnionLog>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
