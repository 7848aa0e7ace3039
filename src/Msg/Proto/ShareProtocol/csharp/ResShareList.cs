/*
 * Protobuf-net message whose one field is a repeated list of ShareInfo entries, tagged with MsgID
 * 114101; unknown fields read from the wire are kept in extensionObject.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShareList")]
	public partial class ResShareList : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=114101)]
			eMsgID = 114101
		}
		/// <summary>
		/// Get-only and created with the object, so it is never null; deserializing appends into
		/// it, and an empty list writes nothing to the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ShareInfo> list { get; } = new global::System.Collections.Generic.List<ShareInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
