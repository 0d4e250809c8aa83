/// <summary>
/// An empty record; LevelsInfo adds one per level element.
/// </summary>
public class LevelInfo {
}
