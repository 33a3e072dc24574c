/*
 * On Start, sets the basket, basket front, tower and ornament sprites to the names of the player's
 * current items in each category.
 */
using UnityEngine;

public class NyankoCageItemsManager : MonoBehaviour {

	public UISprite basket;
	public UISprite basketFront;
	public UISprite tower;
	public UISprite ornament;

	private ICageItemsData cageItemsData {
		get { return DataFinder.Cached<ICageItemsData>(); }
	}

	void Start() {
		basket.spriteName = cageItemsData.GetItemType("Basket").current;
		basketFront.spriteName = cageItemsData.GetItemType("Basket").current;
		tower.spriteName = cageItemsData.GetItemType("Tower").current;
		// Tower and ornament are resized to their sprite's native pixel size, while both basket
		// sprites keep their configured size.
		tower.MakePixelPerfect();
		ornament.spriteName = cageItemsData.GetItemType("Ornament").current;
		ornament.MakePixelPerfect();
	}

}
