/// <summary>
/// 兵种界面的全局事件号 (GlobalED). SoldierMainCtr_UpdateSoldier: 某兵种数据更新, 数据为兵种类型 (即 DataMgr 派发的 EventId.onSoldierUpdate)
/// </summary>
public enum EventTypeEnum
{
	SoldierMainCtr_UpdateSoldier = (int)EventId.onSoldierUpdate,
}
