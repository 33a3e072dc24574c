/*
 * Start builds the whole grid, and every equip rebuilds it from scratch: each old item is
 * destroyed, then each type's items from the settings are instantiated in number order and given a
 * state from the saved data. OnItemClicked checks the same four cases in the same order as the
 * build, so a tile's look matches what a tap does. A purchase opens a ConfirmationDialog whose
 * closed handler, on OK only, spends the money, marks the item owned and equips it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Lists the basket, tower and ornament items, one row per type ordered by number, and handles
/// equipping, buying and locked messages. An item whose unlock level is above the player's level
/// is locked until it is owned.
/// </summary>
public class CageItemsView : MonoBehaviour
{
	/// <summary>
	/// The index is the row y, so this order sets the rows top to bottom.
	/// </summary>
	private static readonly string[] types = { "Basket", "Tower", "Ornament" };

	public CageItemsViewItem itemPrefab;
	public Transform itemsRoot;

	private List<CageItemsViewItem> _items = new List<CageItemsViewItem>();

	public IEnumerable<CageItemsViewItem> items
	{
		get { return _items; }
	}

	private static ICageItemsData cageItemsData
	{
		get { return DataFinder.Cached<ICageItemsData>(); }
	}

	private static int level
	{
		get { return DataFinder.Cached<ILevelData>().level; }
	}

	void Start()
	{
		UpdateItems();
	}

	void UpdateItems()
	{
		foreach (var item in _items)
		{
			Destroy(item.gameObject);
		}
		_items.Clear();

		// Items are 220 units apart in a row and rows 300 apart, so (1,0) is the second basket.
		for (int y = 0; y < types.Length; y++)
		{
			var itemType = cageItemsData.GetItemType(types[y]);
			var metadatas = AppSettingsManager.cachedSettings.cageItems[types[y]].Values.OrderBy(m => m.number).ToArray();
			for (int x = 0; x < metadatas.Length; x++)
			{
				var metadata = metadatas[x];
				var item = (CageItemsViewItem)Instantiate(itemPrefab);
				_items.Add(item);

				item.transform.parent = itemsRoot;
				item.transform.localPosition = new Vector3(220F * x, -300F * y, 0F);
				item.transform.localScale = Vector3.one;

				item.type = types[y];
				item.id = metadata.id;
				item.x = x;
				item.y = y;
				item.thumbnailSprite.atlas = GetAtlas(types[y]);
				item.thumbnailSprite.spriteName = metadata.id;
				item.nameLabel.text = Localization.Get("CAGE_" + metadata.id.ToUpper());

				// Equipped beats owned and owned beats the level lock, so an owned item above the
				// player's level still shows as Owned.
				if (itemType.current == metadata.id)
					item.UpdateState(CageItemsViewItem.State.Selected, metadata.price);
				else if (itemType.IsItemOwned(metadata.id))
					item.UpdateState(CageItemsViewItem.State.Owned, metadata.price);
				else if (metadata.unlockLevel > level)
					item.UpdateState(CageItemsViewItem.State.Locked, metadata.price);
				else
					item.UpdateState(CageItemsViewItem.State.Buyable, metadata.price);

				// Each rebuild makes new items, so the handler is attached once per item.
				item.clicked += OnItemClicked;
			}
		}
	}

	static UIAtlas GetAtlas(string type)
	{
		if (type == "Basket")
			return RabbitCageItemAtlases.GetBasketAtlas();
		if (type == "Tower")
			return RabbitCageItemAtlases.GetTowerAtlas();
		return RabbitCageItemAtlases.GetOrnamentAtlas();
	}

	/// <summary>
	/// Saves at once, then rebuilds the grid so the previously equipped item loses its Selected
	/// state.
	/// </summary>
	void Equip(CageItemType itemType, string id)
	{
		itemType.current = id;
		SaveManager.finder.cached.Save();
		UpdateItems();
	}

	void OnItemClicked(object sender, EventArgs e)
	{
		var dialogManager = DialogManager.finder.cached;
		var item = (CageItemsViewItem)sender;
		var itemType = cageItemsData.GetItemType(item.type);
		var metadata = AppSettingsManager.cachedSettings.cageItems[item.type][item.id];
		var money = DataFinder.Cached<ICountableItemsData>().Money();

		// Tapping the equipped item does nothing.
		if (itemType.current == item.id)
		{
			return;
		}
		else if (itemType.IsItemOwned(item.id))
		{
			Equip(itemType, item.id);
		}
		else if (metadata.unlockLevel > level)
		{
			var md = dialogManager.ShowDialog<MessageDialog>();
			// The format gets the level needed to unlock the item.
			md.text = string.Format(Localization.Get("CAGE_ITEM_LOCKED"), metadata.unlockLevel);
		}
		else if (money.count >= metadata.price)
		{
			var confirmDialog = dialogManager.ShowDialog<ConfirmationDialog>();
			confirmDialog.text = string.Format(
				Localization.Get("CAGE_ITEM_PURCHASE_CONFIRMATION_FORMAT"), Localization.Get("CAGE_" + item.id.ToUpper())
			);
			// The price is taken on OK, then the item is owned and equipped.
			confirmDialog.dialog.closed += (_sender, _e) =>
			{
				if (confirmDialog.isOK)
				{
					money.Consume(metadata.price);
					itemType.MakeItemAsOwned(item.id);
					Equip(itemType, item.id);
				}
			};
		}
		else
		{
			var md = dialogManager.ShowDialog<MessageDialog>();
			md.text = Localization.Get("CAGE_ITEM_NOT_ENOUGH_MONEY");
		}
	}
}
