/*
 * Protobuf enum of union member ranks, numbered from 1. An unset job field reads as 0, which names
 * no member.
 */
namespace Message
{
	[global::ProtoBuf.ProtoContract(Name=@"UnionJobType")]
	public enum UnionJobType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"leader", Value=1)]
		leader = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"secondLeader", Value=2)]
		secondLeader = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"officer", Value=3)]
		officer = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"loser", Value=4)]
		loser = 4,
	}
}
