/// <summary>
/// Build indices of the scenes; LOADING is the loading screen, which reads SceneToLoad.
/// </summary>
public enum Level {
    MENU = 0,
    FRONT_YARD,
    HOUSE,
    FORREST,
    FARM,
    GAS_STATION,
    LOADING = 6
}
