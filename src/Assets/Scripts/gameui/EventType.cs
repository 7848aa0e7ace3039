/// <summary>
/// 界面事件编号 (GlobalED 的 int 事件): 武将列表刷新同 EventId.onUpdateHeroList
/// </summary>
public static partial class EventType
{
	public const int RefreshPackageHeroList = (int)EventId.onUpdateHeroList;
}
