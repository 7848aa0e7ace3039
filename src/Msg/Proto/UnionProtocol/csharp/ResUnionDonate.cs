/*
 * Protobuf-net message with MsgID 112106 carrying two ints, level and expTotal.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUnionDonate")]
	public partial class ResUnionDonate : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112106)]
			eMsgID = 112106
		}
		/// <summary>
		/// Both are optional varints skipped at 0, so a message with level 3 and expTotal 0 carries
		/// only field 1 (bytes 0x08 0x03), and the reader sees expTotal as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int expTotal { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
