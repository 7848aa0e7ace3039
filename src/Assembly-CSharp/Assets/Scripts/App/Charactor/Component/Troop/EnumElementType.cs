/// <summary>
/// 资源元素类型, 值与协议的资源类型 (EnumResourceType) 相同, 配置里 "类型+数量" 的类型即此值
/// </summary>
public enum EnumElementType
{
	coin = 1,
	token = 2,
	steel = 3,
	H = 4,
	water = 5,
	crystal = 6,
}
