/// <summary>
/// Item quality and item category codes.
/// </summary>
public enum ItemQualityEnum
{
    None = 0,
    Normal = 1,
    /// <summary>
    /// Green is 5, so ordering by value puts it after Orange, which is 4.
    /// </summary>
    Green = 5,
    Blue = 2,
    Purple = 3,
    Orange = 4,
}

public enum ItemTypeEnum
{
    None = 0,
    Equip = 10,
    Material = 20,
    Chest = 30,
    Gem = 40,
    Worth = 50,
    Medicine = 60,
}
