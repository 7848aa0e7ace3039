/// <summary>星图上位置的归属: 友方 (本联盟) / 敌方 / 中立</summary>
public enum EnumBelongType
{
	neutral,
	friend,
	enemy,
}
