/*
 * A single entry with an int taskId, a bool isFinished and a list of int rateList values. It has
 * no message id constant.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskInfo")]
	public partial class TaskInfo : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskId { get; set; }
		/// <summary>
		/// The bool is written as a varint 0 or 1 under tag 0x10, and false is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFinished", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isFinished { get; set; }
		/// <summary>
		/// The list is not packed, so each value gets tag 0x18: [1, 2] becomes 18 01 18 02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"rateList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rateList { get; } = new global::System.Collections.Generic.List<int>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
