/// <summary>
/// Four directions in which gravity can point.
/// </summary>
public enum Gravity
{
    UP, DOWN, LEFT, RIGHT
}
