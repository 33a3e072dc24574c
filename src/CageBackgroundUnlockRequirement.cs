/*
 * Fills one unlock-requirement slot for a cage background with the carrot sprite, the amount
 * needed and an icon for whether the carrot's field is unlocked.
 */
using System;
using UnityEngine;

public class CageBackgroundUnlockRequirement : MonoBehaviour
{
	public UISprite carrotSprite;
	public UILabel carrotLabel;
	public StateManager fieldIconState;

	Action _cleanSprite;

	public void ShowUnlockRequirement(string carrotId, int carrotAmount)
	{
		var productItemType = AppSettingsManager.cachedSettings.fieldItems[carrotId].secondaryProductItemType;
		var item = DataFinder.Cached<ICountableItemsData>().GetItem(productItemType);
		// The sprite is drawn as a shadow while the product count is 0.
		var isShadow = item.count < 1;
		Atlases.AssignDefaultFieldItemSprite(carrotSprite, carrotId, isShadow, ref _cleanSprite);
		carrotSprite.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1F);

		carrotLabel.text = string.Format("x {0}", carrotAmount);

		var field = fieldOfCarrot(carrotId);
		// The state name is the field id, with "Locked" appended while the field is locked.
		var stateName = field.IsUnlocked() ? field.id : field.id + "Locked";
		fieldIconState.ChangeState(stateName);
	}

	/// <summary>
	/// Returns the first field whose items include the id, or null.
	/// </summary>
	private FieldMetadata fieldOfCarrot(string carrotId)
	{
		foreach (FieldMetadata metadata in CageBackgroundsView.fieldMetadatas)
		{
			foreach (FieldItemMetadata item in metadata.fieldItems)
			{
				if (item.id == carrotId)
				{
					return metadata;
				}
			}
		}

		return null;
	}
	
}
