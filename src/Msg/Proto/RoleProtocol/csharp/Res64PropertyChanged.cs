/*
 * Holds two repeated number lists, int propertyType and long propertyValue, under message id
 * constant 102104.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Res64PropertyChanged")]
	public partial class Res64PropertyChanged : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102104)]
			eMsgID = 102104
		}
		/// <summary>
		/// The list is not packed, so each element gets its own tag: [3, 7] is written as 08 03 08
		/// 07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"propertyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> propertyType { get; } = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Field 2 writes tag 0x10 before each element. Nothing in this class keeps its length
		/// equal to the length of propertyType.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> propertyValue { get; } = new global::System.Collections.Generic.List<long>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
