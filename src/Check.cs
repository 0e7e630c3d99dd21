public enum Check
{
    /// <summary>
    /// Covers both the four square-board neighbours and the four diagonal or hexagon ones.
    /// </summary>
    UP, DOWN, LEFT, RIGHT, TopRight, TopLeft, BottomLeft, BottomRight
}
