/*
 * Adds a long endTime under field 1 to the partial tildStatus contract.
 */
namespace Message
{
	// 地块状态 (MapTileInfo.statusList): 免战保护的结束时间 (MapTile.avoidBattleStatus.endTime, 毫秒)
	public partial class tildStatus
	{
		/// <summary>
		/// With a declared default of zero, a zero endTime is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long endTime { get; set; }
	}
}
