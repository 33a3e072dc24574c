using System;
using UnityEngine;

/// <summary>
/// The CarrotDetail screen: a carrot's picture, localized name and description.
/// </summary>
public class CarrotDetailView : MonoBehaviour
{
	public UISprite carrotSprite;
	public UILabel nameLabel;
	public UILabel descriptionLabel;

	private Action _cleanSprite;

	public void Show(FieldItemMetadata metadata)
	{
		Atlases.AssignDefaultFieldItemSprite(carrotSprite, metadata.id, false, ref _cleanSprite);
		nameLabel.text = Localization.Get(metadata.displayNameLocalizationKey);
		descriptionLabel.text = Localization.Get(metadata.descriptionLocalizationKey);
	}
}
