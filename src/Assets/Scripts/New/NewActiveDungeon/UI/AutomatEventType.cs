/// <summary>
/// 副本战斗的全局事件号 (GlobalED). HERO_COMBO_ADD: 英雄连击数增加, 连击数字 (ComboNumber) 刷新
/// </summary>
public enum AutomatEventType
{
	HERO_COMBO_ADD = 5300001,
}
