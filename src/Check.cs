/// <summary>
/// Lists eight directions: four straight and four diagonal.
/// </summary>
public enum Check
{
    UP, DOWN, LEFT, RIGHT, TopRight, TopLeft, BottomLeft, BottomRight
}
