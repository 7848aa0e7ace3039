/// <summary>星图上位置的类型: 主基地(我方/友方)、领地、土地, 以及按执政等级分的 NPC 城 (初级/中级/高级/终极天空城、星际要塞)</summary>
public enum EnumPosType
{
	mineZjd,
	friendZjd,
	mineLingdi,
	mineTudi,
	cjtk,
	zjtk,
	gjtk,
	ditk,
	xjyqz,
}
