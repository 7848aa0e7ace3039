/*
 * Notice that carries a list of SoldierEvent entries, tagged with message id constant 300436.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldierEventNotice")]
	public partial class SoldierEventNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300436)]
			eMsgID = 300436
		}
		/// <summary>
		/// Repeated field 1 writes each SoldierEvent as its own length-prefixed record with tag
		/// byte 0x0A. An empty list adds no bytes, and a read appends to the existing list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SoldierEvent> eventList { get; } = new global::System.Collections.Generic.List<SoldierEvent>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
