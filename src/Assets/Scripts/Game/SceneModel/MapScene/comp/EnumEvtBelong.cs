/// <summary>
/// 事件归属: 用于按归属统计地块上的行军/驻守事件 (MapTileEvtComp, EventModel, RegionMapview)
/// </summary>
public enum EnumEvtBelong
{
    invalid = 0,
    own = 1,
    union = 2,
    other = 3,
}
