/// <summary>
/// 全局常量: 层名, 配置数值的倍率, 各种筛选的全部取值
/// </summary>
public static class Const
{
	public const string UIMode = "UIMode";
	public const string UI3D = "UI3D";
	public const string UIMap = "UIMap";

	/// <summary>
	/// 配置表里的属性/速度按万分比存放
	/// </summary>
	public const float NumRadio = 10000f;

	/// <summary>
	/// 英雄星级 1~5
	/// </summary>
	public static int[] heroQualitys = { 1, 2, 3, 4, 5 };

	/// <summary>
	/// 兵种: 1 训练兵, 2 僵尸兵, 3 灾变兵
	/// </summary>
	public static int[] soldieTypes = { 1, 2, 3 };

	/// <summary>
	/// 技能品质: 白 绿 蓝 紫 橙
	/// </summary>
	public static int[] skillQualitys = { 1, 2, 3, 4, 5 };

	/// <summary>
	/// 技能触发类型 (t_skill.triggerType)
	/// </summary>
	public static int[] skillTypes = { 1, 2, 3, 4 };
}
