/// <summary>
/// The area around a SpawnNode that zombies are placed in: a circle of radius area or a square of
/// side area.
/// </summary>
public enum Spawn_Shape {
    CIRCLE,
    SQUARE
}
