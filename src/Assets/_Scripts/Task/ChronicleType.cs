/// <summary>
/// 编年史标题的种类: 星系 (星球大战) 或单个星球
/// </summary>
public enum ChronicleType
{
    GalaxyType,
    StarType,
}
