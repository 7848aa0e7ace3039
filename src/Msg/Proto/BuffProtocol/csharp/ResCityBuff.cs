/*
 * Protobuf-net contract carrying a handling-type enum and a repeated list of CityBuff entries,
 * tagged with its own message number through a nested enum. On write the type goes out when
 * nonzero, then each list entry as its own field 2.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCityBuff")]
	public partial class ResCityBuff : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=800101)]
			eMsgID = 800101
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DataHandleType type { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name=@"cityBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CityBuff> cityBuff { get; } = new global::System.Collections.Generic.List<CityBuff>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
