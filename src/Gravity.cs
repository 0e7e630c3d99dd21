public enum Gravity
{
    /// <summary>
    /// The direction pieces fall; with FallByGravity, new pieces come in from the opposite side.
    /// </summary>
    UP, DOWN, LEFT, RIGHT
}
