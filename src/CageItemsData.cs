/*
 * Keeps per-type cage item choices in the save storage's game dictionary under "cage_items", with
 * one Hashtable per type that holds a "current" id and an "owned_items" list. CageItemsData reads
 * and writes those entries and fills gaps with the type's default id from the app settings.
 * CageItemType wraps a single type, so callers use properties instead of passing the type string
 * each time. Every access goes back to SaveManager's cached storage, and no item state is kept in
 * fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CageItemsData : MonoBehaviour, ICageItemsData {
    private static AppSettings settings {
        get { return AppSettingsManager.cachedSettings; }
    }

    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }

    private static IDictionary cageItems {
        get {
            return (IDictionary) game.SetDefault("cage_items",
                () => new Hashtable());
        }
    }

	/// <summary>
	/// Falls back on the configured default id for the type when no "current" entry exists.
	/// </summary>
	public string GetCurrentItem(string type) {
		return (string) GetItemType(type).SetDefault(
			"current",
			() => settings.cageItemsSettings.DefaultId(type)
		);
	}

	public void SetCurrentItem(string type, string id) {
		GetItemType(type)["current"] = id;
	}

	/// <summary>
	/// A missing list starts with just the type's default id, so the default item counts as owned.
	/// </summary>
	public IList GetOwnedItems(string type) {
		return (IList) GetItemType(type).SetDefault(
			"owned_items",
			() => new ArrayList {
				settings.cageItemsSettings.DefaultId(type)
			}
		);
	}

	private IDictionary GetItemType(string type) {
		return (IDictionary) cageItems.SetDefault(
			type,
			() => new Hashtable()
		);
	}
}

public static class CageItemsDataExtensions {
	public static CageItemType GetItemType(this ICageItemsData data, string type)
	{
		return new CageItemType(data, type);
	}

	/// <summary>
	/// Shortcut for the type whose name is the settings' backgroundType.
	/// </summary>
	public static CageItemType GetBackground(this ICageItemsData data)
	{
		return GetItemType(
			data,
			AppSettingsManager
				.cachedSettings
				.cageItemsSettings
				.backgroundType);
	}
}

public class CageItemType {
	private ICageItemsData _data { get; set; }
	private string _type { get; set; }

	public CageItemType(ICageItemsData data, string type) {
		_data = data;
		_type = type;
	}

	public string current {
		get {
			return _data.GetCurrentItem(_type);
		}

		set {
			_data.SetCurrentItem(_type, value);
		}
	}

	public IList ownedItems {
		get {
			return _data.GetOwnedItems(_type);
		}
	}

	public bool IsItemOwned(string id) {
		return ownedItems.Contains(id);
	}

	/// <summary>
	/// Appends without a presence check, so calling it twice with the same id lists that id twice.
	/// </summary>
	public void MakeItemAsOwned(string id) {
		ownedItems.Add(id);
	}
}
