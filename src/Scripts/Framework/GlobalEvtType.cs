/*
 * Maps the building-refresh event id to an int constant.
 */
namespace SharpBufferLib
{
	/// <summary>
	/// 建筑树界面用的全局事件号
	/// </summary>
	public static class GlobalEvtType
	{
		public const int common_refreshBuilding = (int)EventId.onCityBuildEventUpdate;
	}
}
