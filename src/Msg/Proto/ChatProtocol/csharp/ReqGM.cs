/*
 * Protobuf-net contract of two strings, commandType and parameters, with a message number in a
 * nested enum.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGM")]
	public partial class ReqGM : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=101122)]
			eMsgID = 101122
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commandType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string commandType { get; set; }
		/// <summary>
		/// parameters is one opaque string that this contract never splits or parses; a null value
		/// is simply not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string parameters { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
