/*
 * Switches the current character: unlocks it, stores it as current and saves. If the Home screen
 * is showing, it gives the on-screen character the new metadata and replays Idle so the new atlas
 * is loaded.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<CharacterManager> finder
        = new ComponentFinderWithTag<CharacterManager>("CharacterManager");

    private bool _isCurrentCharacterNew;

    public bool isCurrentCharacterNew
    {
        get { return _isCurrentCharacterNew; }
    }

    public CharacterMetadata current
    {
        get { return AppSettingsManager.cachedSettings.characters[characterData.current]; }
    }

    private ICharacterData characterData
    {
        get { return DataFinder.Cached<ICharacterData>(); }
    }

    public void ChangeCharacter(string characterId)
    {
        // Must be read before UnlockCharacter, otherwise every character would already look
        // unlocked and the flag would always be false.
        _isCurrentCharacterNew = !characterData.IsCharacterUnlocked(characterId);
        characterData.UnlockCharacter(characterId);
        characterData.current = characterId;
        SaveManager.finder.cached.Save();

        var screenManager = ScreenManager.finder.cached;
        if (screenManager.stateManager.currentStateName == "Home")
        {
            var character = Character.finder.cached;
            character.animator.character = finder.cached.current;
            character.animator.PlayAnimation("Idle");
        }
    }
}
