using System;
using UnityEngine;

/// <summary>
/// A character in the collection: unlocked, its idle sprite and short name, and a tap opens its
/// detail; locked, its silhouette under a cover that takes the tap.
/// </summary>
public class CharacterCollectionViewItem : MonoBehaviour
{
	public UISprite characterSprite;
	public UILabel nameLabel;
	public GameObject lockedCover;

	private CharacterMetadata _character;
	private Action _cleanSprite;

	public void Show(CharacterMetadata character, bool unlocked)
	{
		_character = character;
		Atlases.AssignIdleCharacterSprite(characterSprite, character.id, !unlocked, ref _cleanSprite);
		nameLabel.text = unlocked ? Localization.Get(character.shortDisplayNameLocalizationKey) : string.Empty;
		lockedCover.SetActive(!unlocked);
	}

	void OnClick()
	{
		ScreenManager.finder.cached.GoTo("CharacterDetail").screen.GetComponent<CharacterDetailView>().Show(_character);
	}

	void OnDestroy()
	{
		_cleanSprite();
	}
}
