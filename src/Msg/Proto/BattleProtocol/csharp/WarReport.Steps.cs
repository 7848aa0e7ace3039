namespace Message
{
	// The replay's rounds of a war report (FightCtr plays them with FightView.showAllAttackStage(ProcessStep)).
	public partial class WarReport
	{
		[global::ProtoBuf.ProtoMember(20, Name=@"steps")]
		public global::System.Collections.Generic.List<ProcessStep> steps { get; } = new global::System.Collections.Generic.List<ProcessStep>();
	}
}
