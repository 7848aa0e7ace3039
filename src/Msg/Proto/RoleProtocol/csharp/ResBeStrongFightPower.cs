/*
 * A reply with four long values in fields 1 to 4, under message id constant 102116.
 */
namespace Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBeStrongFightPower")]
	public partial class ResBeStrongFightPower : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name=@"MsgID")]
		public enum MsgID
		{
			[global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=102116)]
			eMsgID = 102116
		}
		/// <summary>
		/// Each of the four longs is a varint, with tags 0x08, 0x10, 0x18 and 0x20. A value of 0 is
		/// omitted, and 1000 is written after its tag as E8 07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightPower_role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long fightPower_role { get; set; }
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightPower_equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long fightPower_equip { get; set; }
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fightPower_pet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long fightPower_pet { get; set; }
		/// <summary>
		/// On the wire, protobuf-net matches fields by their number rather than by name, so the
		/// capital R in fightPower_Rune does not affect the encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fightPower_Rune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long fightPower_Rune { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
