/*
 * A reply that holds a list of OtherPlayerInfoDetail entries, under message id constant 102119.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSameMapPlayerInfo")]
	public partial class ResSameMapPlayerInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102119)]
			eMsgID = 102119
		}
		/// <summary>
		/// Each entry is one length-prefixed record with tag 0x0A that holds its own brief and
		/// fashion list. An empty list writes no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"infoDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OtherPlayerInfoDetail> infoDetail { get; } = new global::System.Collections.Generic.List<OtherPlayerInfoDetail>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
