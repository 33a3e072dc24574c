/// <summary>
/// Selects which message LevelUpDialog shows, the level-up or the evolution one.
/// </summary>
public enum LevelUpMessageType {
	LevelUp,
	Evolution
}
