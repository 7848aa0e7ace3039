/*
 * Protobuf-net message with MsgID 112122 holding a repeated list of plain strings on tag 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionSimpleMember")]
	public partial class ResUnionSimpleMember : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112122)]
			eMsgID = 112122
		}
		/// <summary>
		/// Each string is its own length-prefixed UTF-8 field-1 entry, so duplicates are kept and
		/// order is preserved; an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"nameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> nameList { get; } = new global::System.Collections.Generic.List<string>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
