/*
 * Shows one entry in the cage background list. It fills its requirement slots from the
 * background's metadata, recolors the frame, tag, lock and check marks for one of four states, and
 * raises clicked when clicked.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class CageBackgroundsViewItem : MonoBehaviour
{
	public string id;

	public UISprite thumbnailSprite;
	public UISprite frameSprite;
	public UISprite tagSprite;

	public UILabel nameLabel;
	public UILabel tagLabel;

	public UISprite lockedSprite;
	public UISprite checkedSprite;

	public CageBackgroundUnlockRequirement[] unlockRequirements;
	
	public event EventHandler clicked;

	public void UpdateState(State state)
	{
		var metadata = AppSettingsManager.cachedSettings.cageItems["Background"][id];

		int i = 0;
		// Slot i shows the i-th requirement, so the slot array must have at least as many entries
		// as the metadata lists.
		foreach (UnlockRequirement unlockRequirement in ((RoomMetadata)metadata).unlockRequirements)
		{
			unlockRequirements[i].ShowUnlockRequirement(unlockRequirement.carrotId, unlockRequirement.carrotAmount);
			i++;
		}

		if (state == State.Selected)
		{
			ChangeColor("Red");
			tagLabel.text = string.Empty;
			lockedSprite.enabled = false;
			checkedSprite.enabled = true;
			thumbnailSprite.color = Color.white;
		}
		else if (state == State.Owned)
		{
			ChangeColor("Blue");
			tagLabel.text = Localization.Get("SHOP_ITEM_PLACABLE");
			lockedSprite.enabled = false;
			checkedSprite.enabled = false;
			thumbnailSprite.color = Color.white;
		}
		else if (state == State.Buyable)
		{
			ChangeColor("Orange");
			// The price gets group separators and a PP suffix; for example, 1500 becomes "1,500
			// PP" in an English culture.
			tagLabel.text = string.Format("{0:N0} PP", metadata.price);
			lockedSprite.enabled = false;
			checkedSprite.enabled = false;
			thumbnailSprite.color = Color.white;
		}
		else if (state == State.Locked)
		{
			ChangeColor("Orange");
			tagLabel.text = Localization.Get("CAGE_ITEM_LOCKED_PURCHASE");
			lockedSprite.enabled = true;
			checkedSprite.enabled = false;
			thumbnailSprite.color = Color.grey;
		}
	}

	public enum State
	{
		Selected,
		Owned,
		Buyable,
		Locked
	}

	protected void OnClicked(EventArgs e)
	{
		if (clicked != null) clicked(this, e);
	}

	/// <summary>
	/// Raises clicked with empty arguments when this object receives an OnClick message.
	/// </summary>
	private void OnClick()
	{
		OnClicked(EventArgs.Empty);
	}
	
	void ChangeColor(string color)
	{
		// Sprite names are built from the color, so "Orange" gives Frame_Orange and Tag_Orange.
		frameSprite.spriteName = "Frame_" + color;
		tagSprite.spriteName = "Tag_" + color;
	}
}
