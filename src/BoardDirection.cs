/// <summary>
/// The first four are used on square boards and the last four on hexagon boards.
/// </summary>
public enum BoardDirection
{
    // Square Board
    Top, Bottom, Left, Right,

    // Hexagon Board
    BottomRight, BottomLeft, TopLeft, TopRight
}
