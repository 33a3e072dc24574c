/*
 * Saves the level and experience values in the "character" table of the save storage's game
 * dictionary, the same table CharacterData uses for its own entries.
 */
using UnityEngine;
using System;
using System.Collections;

public class LevelData : MonoBehaviour, ILevelData {
    /// <summary>
    /// A fresh save reads as level 1 with 0 exp.
    /// </summary>
    public int level {
        get { return Convert.ToInt32(
            character.SetDefault("level", () => 1)); }
        set { character["level"] = value; }
    }
    public int exp {
        get { return Convert.ToInt32(
            character.SetDefault("exp", () => 0)); }
        set { character["exp"] = value; }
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
}
