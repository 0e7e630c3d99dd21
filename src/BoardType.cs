/// <summary>
/// Selects between square and hexagon board layouts.
/// </summary>
public enum BoardType
{
    Square, Hexagon
}
