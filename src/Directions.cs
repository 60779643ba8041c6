/// <summary>
/// The ways on from a directional node, shown by its arrows.
/// </summary>
public enum Directions {
    FORWARD,
    FORWARD_LEFT,
    FORWARD_RIGHT,
    LEFT,
    RIGHT,
    LEFT_RIGHT
}
