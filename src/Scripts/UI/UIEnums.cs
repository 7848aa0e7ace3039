/// <summary>
/// Pivot corners, drag and pinch input modes, and method codes.
/// </summary>
public enum PivotType
{
    Center = 0,
    TopLeft = 1,
    TopRight = 2,
    BottomLeft = 3,
    BottomRight = 4,
}

public enum InputMode
{
    PinchOnly = 0,
    DragOnly = 1,
    DragAndPinch = 2,
}

public enum LSMethodEnum
{
    /// <summary>
    /// Codes start at 1, so a default 0 matches no member.
    /// </summary>
    init = 1,
    OnLoadCompleted = 2,
    DoStart = 3,
    reset = 4,
    addListeners = 5,
    removeListeners = 6,
    updateData = 7,
    refresh = 8,
}
