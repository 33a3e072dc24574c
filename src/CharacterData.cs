/*
 * Stores the chosen character and the list of unlocked characters in the "character" table of the
 * save storage's game dictionary. Both default to the settings' defaultCharacter, so that
 * character is current and unlocked from the start.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CharacterData : MonoBehaviour, ICharacterData  {
    public string current {
        get { return (string) character.SetDefault("current",
            () => settings.defaultCharacter); }
        set { character["current"] = value; }
    }
    private IList unlockedCharacters {
        get { return (IList) character.SetDefault(
			"unlocked_characters",
			() => new ArrayList {
				settings.defaultCharacter
			}); }
    }
    private static AppSettings settings {
        get { return AppSettingsManager.cachedSettings; }
    }
    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary character {
        get {
            return (IDictionary) game.SetDefault("character",
                () => new Hashtable());
        }
    }

	public bool IsCharacterUnlocked(string characterId) {
		return unlockedCharacters.Contains(characterId);
	}

	/// <summary>
	/// Skips ids already in the list, so each id appears only once.
	/// </summary>
	public void UnlockCharacter(string characterId) {
		if (!IsCharacterUnlocked(characterId)) {
			unlockedCharacters.Add(characterId);
		}
	}
}
