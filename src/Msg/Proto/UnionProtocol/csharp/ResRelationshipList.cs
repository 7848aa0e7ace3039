/*
 * Protobuf-net message with MsgID 112120 holding a repeated list of RelationshipInfo records on
 * tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRelationshipList")]
	public partial class ResRelationshipList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112120)]
			eMsgID = 112120
		}
		/// <summary>
		/// Always present and empty by default; entries keep their wire order, and a message with
		/// no entries serializes to an empty body.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"infoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelationshipInfo> infoList { get; } = new global::System.Collections.Generic.List<RelationshipInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
