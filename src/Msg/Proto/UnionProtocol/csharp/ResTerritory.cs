/*
 * Protobuf-net message with MsgID 112124 holding a repeated list of TerritoryInfo records on tag
 * 1.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTerritory")]
	public partial class ResTerritory : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112124)]
			eMsgID = 112124
		}
		/// <summary>
		/// Get-only and initialized, so code can iterate it without a null check; each element
		/// becomes one field-1 embedded message, in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"territoryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TerritoryInfo> territoryList { get; } = new global::System.Collections.Generic.List<TerritoryInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
