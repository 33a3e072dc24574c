/*
 * Extension methods that give named access to the Basket, Tower and Ornament categories. The
 * ICageItemsData extensions return the player's item state for a category. The AppSettings
 * extensions return that category's table mapping item names to metadata.
 */
using System.Collections.Generic;

public static class NyankoCageItems {

	public static CageItemType Basket(this ICageItemsData data) {
		return data.GetItemType("Basket");
	}

	public static CageItemType Tower(this ICageItemsData data) {
		return data.GetItemType("Tower");
	}

	public static CageItemType Ornament(this ICageItemsData data) {
		return data.GetItemType("Ornament");
	}

	public static Dictionary<string, CageItemMetadata> Baskets(this AppSettings settings) {
		return settings.cageItems["Basket"];
	}

	public static Dictionary<string, CageItemMetadata> Towers(this AppSettings settings) {
		return settings.cageItems["Tower"];
	}

	public static Dictionary<string, CageItemMetadata> Ornaments(this AppSettings settings) {
		return settings.cageItems["Ornament"];
	}

}
