/// <summary>
/// Nine screen anchors in a three-by-three grid, row by row from UpperLeft 0 to LowerRight 8.
/// </summary>
public enum ScreenPosition
{
    UpperLeft,
    UpperMiddle,
    UpperRight,
    Left,
    Middle,
    Right,
    LowerLeft,
    LowerMiddle,
    LowerRight
}
