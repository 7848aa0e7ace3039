/*
 * Protobuf-net message with MsgID 112125 holding a repeated list of OccupiedUser records.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOccupiedUser")]
	public partial class ResOccupiedUser : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112125)]
			eMsgID = 112125
		}
		/// <summary>
		/// Never null because it is created with the object; deserializing into an existing
		/// instance appends to it rather than replacing, so reuse an instance only after clearing
		/// the list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"occupiedUserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OccupiedUser> occupiedUserList { get; } = new global::System.Collections.Generic.List<OccupiedUser>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
