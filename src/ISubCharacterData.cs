/// <summary>
/// Holds the current sub character id and unlocks sub characters by id.
/// </summary>
public interface ISubCharacterData {
	string current { get; set; }

	bool IsCharacterUnlocked(string characterId);

	void UnlockCharacter(string characterId);
}
