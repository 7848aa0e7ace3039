/// <summary>
/// Battle enums for hit display, injury, interpolation, movement pattern and type, process phase
/// and sampled movement; five of the seven put None at zero.
/// </summary>
public enum HPType
{
    normal = 0,
    crit = 1,
}

public enum InjureTypeEnum
{
    None = 0,
    Normal = 1,
}

public enum InterpolationType
{
    None = 0,
    Line = 1,
    Curve = 2,
}

public enum MovePatternEnum
{
    None = 0,
    Random = 1,
    MoveContinueEnd = 2,
    MoveContinueBack = 3,
}

public enum MoveTypeEnum
{
    None = 0,
    MoveTo = 1,
    MoveToUnderGround = 2,
}

public enum ProcessState
{
    None = 0,
    Enter = 1,
    Battle = 2,
    End = 3,
    Event = 4,
}

public enum SampleMoveType
{
    /// <summary>
    /// Clamp is zero, so an unset SampleMoveType field reads as Clamp.
    /// </summary>
    Clamp = 0,
    Linear = 1,
}
