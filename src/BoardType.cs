public enum BoardType
{
    /// <summary>
    /// Selects the board layout, which decides which BoardDirection values apply.
    /// </summary>
    Square, Hexagon
}
