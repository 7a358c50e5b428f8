/// <summary>
/// The four grid directions a piece can move or face. NONE comes first so that a field never set
/// (a piece's tryDirection or movementDirection right after spawning) reads as idle.
/// </summary>
public enum Directions
{
    NONE,
    UP,
    RIGHT,
    DOWN,
    LEFT
}
