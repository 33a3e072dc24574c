using System;
using UnityEngine;

/// <summary>
/// The CharacterDetail screen: a character's picture, localized name and description, and below
/// them the evolution requirements view from AssetPathsSettings.evolutionRequirementsView.
/// </summary>
public class CharacterDetailView : MonoBehaviour
{
	public UISprite characterSprite;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public Transform requirementsRoot;

	private Action _cleanSprite;

	public void Show(CharacterMetadata character)
	{
		Atlases.AssignIdleCharacterSprite(characterSprite, character.id, false, ref _cleanSprite);
		nameLabel.text = Localization.Get(character.fullDisplayNameLocalizationKey);
		descriptionLabel.text = Localization.Get(character.descriptionLocalizationKey);

		var path = AppSettingsManager.cachedSettings.assetPathsSettings.evolutionRequirementsView;
		var view = (GameObject)Instantiate(Resources.Load(path, typeof(GameObject)));
		view.transform.parent = requirementsRoot;
		view.transform.localScale = Vector3.one;
		((IEvolutionRequirementsView)view.GetComponent(typeof(IEvolutionRequirementsView))).Show(character);
	}
}
