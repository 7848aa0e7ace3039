/*
 * Notice tagged 300432 with a DataHandleType in handleType and a repeated list of MapRandomEvent
 * entries.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapRandomEventNotice")]
	public partial class MapRandomEventNotice : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=300432)]
			eMsgID = 300432
		}
		/// <summary>
		/// Named handleType here, unlike the type member in MailNotice and ApplyUserNotice, though
		/// all of them sit at field number 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"handleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType handleType { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MapRandomEvent> list { get; } = new global::System.Collections.Generic.List<MapRandomEvent>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
