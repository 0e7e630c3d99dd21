public enum NewPieceMethod
{
    /// <summary>
    /// Fill the empty cells with new random pieces
    /// </summary>
    Appear,

    /// <summary>
    /// Pieces fall by gravity from the supply side
    /// </summary>
    FallByGravity
}
