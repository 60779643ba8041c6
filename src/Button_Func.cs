/// <summary>
/// What an SButton does on release.
/// </summary>
public enum Button_Func {
    TWEEN_CONTAINER,
    LOAD_LEVEL,
    PAUSE
}
