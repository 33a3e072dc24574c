using System;
using UnityEngine;

/// <summary>
/// One cage item in CageItemsView's grid: x is its place in its type's number order, y its type's
/// row. The frame sprite is on this object with its collider, so disabling the collider stops taps.
/// </summary>
public class CageItemsViewItem : MonoBehaviour
{
	public string type;
	public string id;
	public int x;
	public int y;

	public UISprite thumbnailSprite;
	public UISprite frameSprite;
	public UILabel nameLabel;
	public UILabel tagLabel;
	public UISprite lockedSprite;
	public UISprite checkedSprite;

	public event EventHandler clicked;

	public void UpdateState(State state, int price)
	{
		lockedSprite.enabled = state == State.Locked;
		checkedSprite.enabled = state == State.Selected;
		thumbnailSprite.color = state == State.Locked ? Color.grey : Color.white;

		if (state == State.Selected)
		{
			frameSprite.spriteName = "Frame_Red";
			tagLabel.text = string.Empty;
		}
		else if (state == State.Owned)
		{
			frameSprite.spriteName = "Frame_Blue";
			tagLabel.text = Localization.Get("SHOP_ITEM_PLACABLE");
		}
		else if (state == State.Buyable)
		{
			frameSprite.spriteName = "Frame_Orange";
			tagLabel.text = string.Format("{0:N0} PP", price);
		}
		else
		{
			frameSprite.spriteName = "Frame_Orange";
			tagLabel.text = Localization.Get("CAGE_ITEM_LOCKED_PURCHASE");
		}
	}

	public enum State
	{
		Selected,
		Owned,
		Buyable,
		Locked
	}

	private void OnClick()
	{
		if (clicked != null) clicked(this, EventArgs.Empty);
	}
}
