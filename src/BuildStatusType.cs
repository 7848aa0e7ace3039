/// <summary>
/// 地图建筑界面状态 (MapBuildInfoView); create..giveUp 与 Message.MapBuildEvtType 的值一致 (由事件类型直接转换)
/// </summary>
public enum BuildStatusType
{
    invalid = 0,
    normal = 1,
    create = 2,
    upgrade = 3,
    dismantle = 4,
    giveUp = 5,
}
