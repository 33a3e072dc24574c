/*
 * Lists the cage backgrounds as a vertical column of items and handles selecting and buying them.
 * Each rebuild destroys the old items, creates one per background in number order, and gives each
 * a state, checked in the order Selected, Locked, Owned, Buyable. Clicks go to OnItemClicked,
 * which shows a message, switches the background, or asks to confirm a purchase. A switch saves
 * the game and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CageBackgroundsView : MonoBehaviour
{
	public CageBackgroundsViewItem itemPrefab;
	public Transform itemsRoot;

	/// <summary>
	/// Static so that unlock-requirement slots can look up a carrot's field. It is filled in Awake,
	/// so it stays null until a view has woken.
	/// </summary>
	public static FieldMetadata[] fieldMetadatas;

	private List<CageBackgroundsViewItem> _items = new List<CageBackgroundsViewItem>();
	
	private ICageItemsData cageItemsData
	{
		get { return DataFinder.Cached<ICageItemsData>(); }
	}
	
	private static ICountableItemsData countableItemsData
    {
        get { return DataFinder.Cached<ICountableItemsData>(); }
    }

	/// <summary>
	/// Does nothing when the id is already current. Otherwise it stores the id, saves, and rebuilds
	/// the items so the selection mark moves.
	/// </summary>
	void ChangeBackground(string id)
	{
		var background = cageItemsData.GetBackground();
		
		if (background.current != id)
		{
			background.current = id;
			
			SaveManager.finder.cached.Save();
			UpdateItems();
		}
	}

	private void Awake()
	{
		fieldMetadatas = FieldMetadata.GetAllFieldMetadataFiles();
	}

	void Start()
	{
		UpdateItems();
	}

	void UpdateItems()
	{
		ClearItems();

		
		var appSettings = AppSettingsManager.cachedSettings;
		var background = cageItemsData.GetBackground();

		// Sorting by number fixes the display order. Item i sits 440 units below the first one, so
		// the third item is at y = -880.
		var metadatas = appSettings.cageItems["Background"].Values.OrderBy(m => m.number).ToArray();
		int i = 0;
		foreach (RoomMetadata metadata in metadatas)
		{
			var item = (CageBackgroundsViewItem)Instantiate(itemPrefab);
			_items.Add(item);

			item.transform.parent = itemsRoot;
			item.transform.localPosition = new Vector3(0F, -440F * i, 0F);
			item.transform.localScale = Vector3.one;

			item.id = metadata.id;
			item.thumbnailSprite.spriteName = metadata.id;
			item.nameLabel.text = Localization.Get(string.Format("CAGE_{0}", metadata.id.ToUpper()));

			// The current background shows as Selected even if its carrot requirements are not
			// met.
			if (background.current == metadata.id)
			{
				item.UpdateState(CageBackgroundsViewItem.State.Selected);
			}
			else if (IsLock(metadata))
			{
				item.UpdateState(CageBackgroundsViewItem.State.Locked);
			}
			else if (background.IsItemOwned(metadata.id))
			{
				item.UpdateState(CageBackgroundsViewItem.State.Owned);
			}
			else
			{
				item.UpdateState(CageBackgroundsViewItem.State.Buyable);
			}

			item.clicked += OnItemClicked;

			i++;
		}
	}

	/// <summary>
	/// Locked when any required carrot's product count is below its amount. An empty requirement
	/// list is never locked.
	/// </summary>
	private bool IsLock(RoomMetadata metadata)
	{
		foreach (UnlockRequirement requirement in metadata.unlockRequirements)
		{
			FieldItemMetadata fieldItemMetadata = AppSettingsManager.cachedSettings.fieldItems[requirement.carrotId];

			var fieldItem = countableItemsData.GetItem(fieldItemMetadata.secondaryProductItemType);
			if (fieldItem.count < requirement.carrotAmount)
			{
				return true;
			}
		}
		return false;
	}

	

	void ClearItems()
	{
		foreach (var item in _items)
		{
			GameObject.Destroy(item.gameObject);
		}
		_items.Clear();
	}

	void OnItemClicked(object sender, EventArgs e)
	{
		var dialogManager = DialogManager.finder.cached;

		var item = (CageBackgroundsViewItem)sender;
		var background = cageItemsData.GetBackground();
		RoomMetadata metadata = (RoomMetadata)AppSettingsManager.cachedSettings.cageItems["Background"][item.id];

		if (background.current == item.id)
		{
			// pass through
			return;
		}
		else if (IsLock(metadata))
		{
			MessageDialog md = dialogManager.ShowDialog<MessageDialog>();
			md.text = Localization.Get("CAGE_ITEM_LOCKED_CARROT");
		}
		else if (background.IsItemOwned(item.id))
		{
			ChangeBackground(item.id);
		}
		else if (DataFinder.Cached<ICountableItemsData>().Money().count >= metadata.price)
		{
			// Reached when the money covers the price; for example, 500 against a price of 500 is
			// enough.
			var itemLabel = Localization.Get("CAGE_" + item.id.ToUpper());
			ConfirmationDialog confirmDialog = dialogManager.ShowDialog<ConfirmationDialog>();
			confirmDialog.text = string.Format(
				Localization.Get("CAGE_ITEM_PURCHASE_CONFIRMATION_FORMAT"), itemLabel
			);
			// The price is taken and ownership granted only after OK.
			confirmDialog.dialog.closed += delegate(object _sender, EventArgs _e)
			{
				if (confirmDialog.isOK)
				{
					// ChangeBackground runs last, so its save also writes the spent money and the
					// new ownership.
					countableItemsData.Money().Consume(metadata.price);
					background.MakeItemAsOwned(item.id);
					ChangeBackground(item.id);
				}
			};
			
		}
		else
		{
			MessageDialog md = dialogManager.ShowDialog<MessageDialog>();
			md.text = Localization.Get("CAGE_ITEM_NOT_ENOUGH_MONEY");
		}
	}
}
