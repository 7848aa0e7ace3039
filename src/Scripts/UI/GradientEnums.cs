/// <summary>
/// Gradient directions, and whether a gradient is computed globally or locally.
/// </summary>
public enum GradientDir
{
    Vertical = 0,
    Horizontal = 1,
    DiagonalLeftToRight = 2,
    DiagonalRightToLeft = 3,
}

public enum GradientMode
{
    Global = 0,
    Local = 1,
}
