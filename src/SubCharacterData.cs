using UnityEngine;
using System.Collections;

/// <summary>
/// Sub character choice and unlocks are stored under game["sub_character"].
/// </summary>
public class SubCharacterData : MonoBehaviour, ISubCharacterData {
    public string current {
        get { return (string) subCharacter.SetDefault("current",
            () => settings.defaultSubCharacter); }
        set { subCharacter["current"] = value; }
    }
    private IList unlockedCharacters {
        // The list starts with the default sub character, so it always counts as unlocked.
        get { return (IList) subCharacter.SetDefault("unlocked_characters",
            () => new ArrayList { settings.defaultSubCharacter }); }
    }
    private static SubCharacterSettings settings {
        get { return SubCharacterSettingsManager.cachedSettings; }
    }
    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary subCharacter {
        get {
            return (IDictionary) game.SetDefault("sub_character",
                () => new Hashtable());
        }
    }

	public bool IsCharacterUnlocked(string characterId) {
		return unlockedCharacters.Contains(characterId);
	}

	public void UnlockCharacter(string characterId) {
		if (!IsCharacterUnlocked(characterId)) {
			unlockedCharacters.Add(characterId);
		}
	}
}
