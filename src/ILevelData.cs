/// <summary>
/// Holds the player's level and experience as readable, writable integers.
/// </summary>
public interface ILevelData {
	int level { get; set; }
	int exp { get; set; }
}
