public enum SquareMode
{
    /// <summary>
    /// Two alternative square-board modes, chosen by name.
    /// </summary>
    CrossType, Box9x9Type
}
