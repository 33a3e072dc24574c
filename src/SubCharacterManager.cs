/*
 * Switches the active sub character. It records the choice in the sub character data and saves,
 * and on the Home screen it shows the new character idling right away.
 */
using UnityEngine;

public class SubCharacterManager : MonoBehaviour {
	public static readonly ComponentFinderWithTag<SubCharacterManager> finder =
		new ComponentFinderWithTag<SubCharacterManager>("SubCharacterManager");

	private bool _isCurrentCharacterNew;

	public bool isCurrentCharacterNew {
		get { return _isCurrentCharacterNew; }
	}

	/// <summary>
	/// The Dictionary indexer throws if the stored id has no loaded metadata.
	/// </summary>
	public CharacterMetadata current {
		get {
			return SubCharacterSettingsManager.cachedSettings
				.subCharacters[characterData.current];
		}
	}

	private ISubCharacterData characterData {
		get { return DataFinder.Cached<ISubCharacterData>(); }
	}

	public void ChangeCharacter(string characterId) {
		// Computed before UnlockCharacter runs; otherwise every character would already count as
		// unlocked and never as new.
		_isCurrentCharacterNew = !characterData.IsCharacterUnlocked(characterId);

		characterData.UnlockCharacter(characterId);
		characterData.current = characterId;

		SaveManager.finder.cached.Save ();
			
		ScreenManager screenManager = ScreenManager.finder.cached;
		bool isHome = screenManager.stateManager.currentStateName == "Home";
		if (isHome) {
			SubCharacter subCharacter = SubCharacter.finder.cached;
			subCharacter.animator.character = finder.cached.current;
			subCharacter.animator.PlayAnimation("Idle", 1.0f);
		}
	}
}
