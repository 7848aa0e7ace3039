/*
 * Protobuf enum of relations between unions. peace is 0, so an unset relation field reads as
 * peace.
 */
namespace Message
{
	[global::ProtoBuf.ProtoContract(Name=@"UnionRelationType")]
	public enum UnionRelationType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"peace", Value=0)]
		peace = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"good", Value=1)]
		good = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"bad", Value=2)]
		bad = 2,
	}
}
