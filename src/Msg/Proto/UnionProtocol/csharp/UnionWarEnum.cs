/*
 * Protobuf enum of union war event kinds: three declare-war stages, then war start and war end,
 * numbered 1 to 5. A value of 0 names none of them.
 */
namespace Message
{
	[global::ProtoBuf.ProtoContract(Name=@"UnionWarEnum")]
	public enum UnionWarEnum
	{
		[global::ProtoBuf.ProtoEnum(Name=@"DeclareWarStart", Value=1)]
		DeclareWarStart = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DeclareWarFail", Value=2)]
		DeclareWarFail = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"DeclareWarEnd", Value=3)]
		DeclareWarEnd = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"UnionWarStart", Value=4)]
		UnionWarStart = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"UnionWarEnd", Value=5)]
		UnionWarEnd = 5,
	}
}
