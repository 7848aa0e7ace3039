/// <summary>
/// ResOutputComp 行右侧的图标: 无 / 已被占领 / 友盟 / 敌盟
/// </summary>
public enum EnumRightImageName
{
    invalid,
    occupied,
    friend,
    enemy,
}
