/// <summary>军队动画状态</summary>
public enum ArmyStatus
{
    /// <summary>
    /// Declaration order gives values 0 to 3, normal being 0.
    /// </summary>
    normal,
    move,
    attack,
    dead,
}
