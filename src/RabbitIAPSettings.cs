/*
 * Defines the rabbit app's four products in one table and applies a purchase by adding countable
 * items. The ids, the editor store stubs and the sprite names are all read from that table, so a
 * new row is listed at once, while granting it needs its own case in ApplyProduct. Ids not in the
 * table fall back to the base class for sprites and for application.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The rabbit app's products: boosters, DoubleExp and the rare carrot.
/// </summary>
public class RabbitIAPSettings : IAPSettings
{
	const string doubleExpId = "double_exp";
	const string rareCarrotId = "rare_carrot";

	// id, sprite, title, description and price (the price for the editor store only)
	static readonly string[][] products = {
		new[] { "booster_1", "item_supagro_one", "Booster", "Grows the field at once.", "$0.99" },
		new[] { "booster_3", "item_supagro_three", "3 Boosters", "Grows the field at once, three times.", "$1.99" },
		new[] { doubleExpId, "item_double_exp", "Double Exp", "Every meal gives twice the exp.", "$2.99" },
		new[] { rareCarrotId, "item_rare_carrot", "Rare Carrot", "Rare carrots grow more often.", "$2.99" },
	};

	public static bool IsDoubleExp(string productId)
	{
		return productId == doubleExpId;
	}

	public static bool IsRareCarrot(string productId)
	{
		return productId == rareCarrotId;
	}

	static ICountableItemsData countableItemsData
	{
		get { return DataFinder.Cached<ICountableItemsData>(); }
	}

	public override IEnumerable<string> productIds
	{
		get { return products.Select(p => p[0]); }
	}

	public override IEnumerable<EditorStoreProduct> productStubs
	{
		// Column 1, the sprite name, is not passed to the stub.
		get { return products.Select(p => new EditorStoreProduct(p[0], p[2], p[3], p[4])); }
	}

	public override string GetSpriteName(string productId)
	{
		var product = products.FirstOrDefault(p => p[0] == productId);
		// Ids not in the table use the base sprite name.
		return product != null ? product[1] : base.GetSpriteName(productId);
	}

	public override void ApplyProduct(string productId)
	{
		switch (productId) {
		case "booster_1":
			countableItemsData.Booster().Acquire(1);
			break;
		case "booster_3":
			// Three boosters are granted in one Acquire call.
			countableItemsData.Booster().Acquire(3);
			break;
		case doubleExpId:
			countableItemsData.DoubleExp().Acquire(1);
			break;
		case rareCarrotId:
			countableItemsData.RareCarrot().Acquire(1);
			break;
		default:
			// Unknown ids are left to the base class.
			base.ApplyProduct(productId);
			break;
		}
	}
}
