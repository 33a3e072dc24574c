/*
 * Covers the shop's screens and the buying or equipping of cage items and backgrounds. Saves are
 * built from the JSON fragments carrots and owned. Item finds a tile by id on the current screen.
 * Each test taps through Home, Shop and a sub-screen, then checks the message dialog, the money
 * left and the equipped item in the cage-items data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// 500 PP and three white carrots: the money exactly pays for the Garden, and the carrots lift
	/// its carrot lock.
	/// </summary>
	const string carrots = ", \"countable_items\": {\"money\": 500, \"carrot_White\": 3}";
	/// <summary>
	/// Basket R1 and the Garden background are already owned, with R1 and Room equipped.
	/// </summary>
	const string owned = ", \"cage_items\": {\"Basket\": {\"current\": \"R1\", \"owned_items\": [\"R0\", \"R1\"]}, \"Background\": {\"current\": \"Room\", \"owned_items\": [\"Room\", \"Garden\"]}}";

	/// <summary>
	/// Internal so that other test classes can tap by object name too.
	/// </summary>
	internal static void Tap(string name) { Host.Tap(GameObject.Find(name)); }

	/// <summary>The cage item or background of that id on the current screen.</summary>
	static GameObject Item(string id)
	{
		var screen = ScreenManager.finder.cached.currentState.screen;
		// Searches cage item tiles first, then background tiles; First throws if no tile has that
		// id.
		return screen.GetComponentsInChildren<CageItemsViewItem>().Where(i => i.id == id).Select(i => i.gameObject)
			.Concat(screen.GetComponentsInChildren<CageBackgroundsViewItem>().Where(i => i.id == id).Select(i => i.gameObject)).First();
	}

	static ICageItemsData cageItems { get { return DataFinder.Cached<ICageItemsData>(); } }

	[Theory]
	[InlineData("CageItemsButton", "CageItems", "CageItemsBackButton")]
	[InlineData("ShopRoomButton", "CageBackgrounds", "BackButton")]
	[InlineData("ShopPurchasableItemsButton", "PurchasableItems", "BackButton")]
	public void ShopButtonsOpenTheirScreensWhichGoBackToTheShop(string button, string screen, string back)
	{
		Game.Start(Game.Finished());
		Tap("ShopButton");
		Tap(button);
		Assert.Equal(screen, Game.screen);
		Tap(back);
		Assert.Equal("Shop", Game.screen);
		Tap("ShopBackButton");
		Assert.Equal("Home", Game.screen);
	}

	[Fact]
	public void BuyingTheBasketR1TakesItsPriceAndHomeShowsIt()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"money\": 150}"));
		Tap("ShopButton");
		Tap("CageItemsButton");
		var r1 = Item("R1").GetComponent<CageItemsViewItem>();
		Assert.Equal(new[] { 1, 0 }, new[] { r1.x, r1.y });
		Assert.Equal("100 PP", r1.tagLabel.text);
		Assert.Equal(Localization.Get("CAGE_ITEM_LOCKED_PURCHASE"), Item("R2").GetComponent<CageItemsViewItem>().tagLabel.text);
		Host.Tap(r1.gameObject);
		Assert.Contains(string.Format(Localization.Get("CAGE_ITEM_PURCHASE_CONFIRMATION_FORMAT"), Localization.Get("CAGE_R1")), Game.labels);
		// The open dialog covers the items: a second tap asks nothing more.
		Host.Tap(r1.gameObject);
		Assert.Single(DialogManager.finder.cached.GetComponentsInChildren<Dialog>());
		Tap("OKButton");
		// 150 - 100 leaves 50 after the purchase.
		Assert.Equal(50, Game.Saved("countable_items", "money"));
		Assert.Equal("R1", cageItems.Basket().current);
		Assert.Contains("R1", cageItems.Basket().ownedItems.Cast<string>());
		Tap("CageItemsBackButton");
		Tap("ShopBackButton");
		Assert.Equal("R1", GameObject.Find("Basket").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void BuyingTheGardenTakesItsPriceAndHomeShowsIt()
	{
		Game.Start(Game.Finished(carrots));
		Tap("ShopButton");
		Tap("ShopRoomButton");
		Assert.Equal("500 PP", Item("Garden").GetComponent<CageBackgroundsViewItem>().tagLabel.text);
		Host.Tap(Item("Garden"));
		Tap("OKButton");
		// The Garden takes all 500 PP, and once it is placed the Room tile reads as placeable
		// again.
		Assert.Equal(0, Game.Saved("countable_items", "money"));
		Assert.Equal("Garden", cageItems.GetBackground().current);
		Assert.Equal(Localization.Get("SHOP_ITEM_PLACABLE"), Item("Room").GetComponent<CageBackgroundsViewItem>().tagLabel.text);
		Tap("BackButton");
		Tap("ShopBackButton");
		Assert.Same(Resources.Load<Texture2D>("Cage Background Textures/Garden"), CageBackground.finder.cached.uiTexture.mainTexture);
	}

	[Theory]
	[InlineData("CageItemsButton", owned, "R0", null, "Basket", "R0")]
	[InlineData("CageItemsButton", ", \"countable_items\": {\"money\": 50}", "R1", "CAGE_ITEM_NOT_ENOUGH_MONEY", "Basket", "R0")]
	[InlineData("CageItemsButton", "", "R2", "CAGE_ITEM_LOCKED", "Basket", "R0")]
	[InlineData("CageItemsButton", "", "R0", null, "Basket", "R0")]
	[InlineData("ShopRoomButton", owned + carrots, "Garden", null, "Background", "Garden")]
	[InlineData("ShopRoomButton", "", "Garden", "CAGE_ITEM_LOCKED_CARROT", "Background", "Room")]
	[InlineData("ShopRoomButton", ", \"countable_items\": {\"money\": 499, \"carrot_White\": 3}", "Garden", "CAGE_ITEM_NOT_ENOUGH_MONEY", "Background", "Room")]
	[InlineData("ShopRoomButton", "", "Room", null, "Background", "Room")]
	public void TappingAnItemEquipsItOrTellsWhyNot(string button, string save, string id, string message, string type, string current)
	{
		Game.Start(Game.Finished(save));
		Tap("ShopButton");
		Tap(button);
		Host.Tap(Item(id));
		// Each message key is formatted with 5 as its argument, and null means no dialog is
		// expected. A refused tap leaves the equipped item as it was, as 50 PP for R1 keeps R0.
		// Tapping an owned item equips it, as R0 replacing R1.
		Assert.Equal(message == null ? null : string.Format(Localization.Get(message), 5), Game.dialog ? ((MessageDialog)Game.dialog).text : null);
		Assert.Equal(current, cageItems.GetItemType(type).current);
	}
}
