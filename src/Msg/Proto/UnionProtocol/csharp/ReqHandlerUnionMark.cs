/*
 * Protobuf-net message with MsgID 112223 carrying an int starId, a nested Point, two strings and
 * an isCancel flag on tags 1 to 5.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHandlerUnionMark")]
	public partial class ReqHandlerUnionMark : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=112223)]
			eMsgID = 112223
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starId { get; set; }
		/// <summary>
		/// Point is written as an embedded message only when non-null; otherwise it is absent and
		/// reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Point point { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"markName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string markName { get; set; }
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"markDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string markDes { get; set; }
		/// <summary>
		/// true is emitted as field 5; false is the default and is skipped, so only a set flag
		/// appears in the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isCancel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isCancel { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
