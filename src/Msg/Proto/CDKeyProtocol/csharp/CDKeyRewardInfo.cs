/*
 * Protobuf-net contract holding a repeated list of nested Reward messages under field 1 and its
 * own message number in a nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CDKeyRewardInfo")]
	public partial class CDKeyRewardInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111102)]
			eMsgID = 111102
		}
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward")]
		public partial class Reward : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// As declared, Reward maps no field numbers, so whatever fields arrive for an entry
			/// are kept here and written back out if the entry is serialized again.
			/// </summary>
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		[global::ProtoBuf.ProtoMember(1, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CDKeyRewardInfo.Reward> reward { get; } = new global::System.Collections.Generic.List<CDKeyRewardInfo.Reward>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
