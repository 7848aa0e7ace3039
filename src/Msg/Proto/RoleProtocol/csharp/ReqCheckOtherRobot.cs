/*
 * A request with four robot fields (a long robotId, an int level, a name string and an int
 * profession), under message id constant 102219.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCheckOtherRobot")]
	public partial class ReqCheckOtherRobot : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102219)]
			eMsgID = 102219
		}
		/// <summary>
		/// Fields 1, 2 and 4 are varints (tags 0x08, 0x10 and 0x20), and field 3 is a
		/// length-prefixed string (tag 0x1A). Any int or long left at 0 is not written, and neither
		/// is a null name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"robotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long robotId { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int profession { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
