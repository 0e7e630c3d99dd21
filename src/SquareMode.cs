/// <summary>
/// Two square-board modes, with CrossType first and so the default.
/// </summary>
public enum SquareMode
{
    CrossType, Box9x9Type
}
