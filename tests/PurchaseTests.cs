/*
 * Exercises the in-app purchase flow on the Android, editor and iOS stores, and the StoreKit
 * wrapper types. Products are listed on the PurchasableItems screen. Confirming a purchase grants
 * nothing by itself; only a completed purchase, simulated with CompletePurchaseForTest, adds
 * boosters. The unpurchasableProducts list of the IAP data keeps one purchase from being applied
 * twice.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static void OpenPurchasableItems()
	{
		ShopTests.Tap("ShopButton");
		ShopTests.Tap("ShopPurchasableItemsButton");
	}

	/// <summary>
	/// Row views under the first UIRoot, in display order.
	/// </summary>
	static PurchasableItemsViewItem[] items { get { return UIRoot.list[0].GetComponentsInChildren<PurchasableItemsViewItem>(); } }

	[Fact]
	public void AndroidStoreListsTheProductsAndOnlyACompletedPurchaseIsGrantedOnce()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"doubleExp\": 1}"));
		OpenPurchasableItems();
		Assert.DoesNotContain("Loading...", Game.labels);
		Assert.Equal(new[] { "item_supagro_one", "item_supagro_three", "item_double_exp", "item_rare_carrot" }, items.Select(i => i.iconSprite.spriteName));
		Assert.Equal("booster_3 (stand-in)", items[1].nameText.text);
		// The doubleExp count of 1 in the save marks the double-exp product as already bought, so
		// its price shows the purchased text.
		Assert.Equal(Localization.Get("SHOP_ITEM_HAS_ALREADY_PURCHASED"), items[2].priceText.text);
		Host.Tap(items[1].purchaseButton);
		Assert.Contains(string.Format(Localization.Get("SHOP_PURCHASE_CONFIRMATION"), "booster_3 (stand-in)"), Game.labels);
		ShopTests.Tap("OKButton");
		// Confirming only starts the purchase; no boosters are granted until the store reports it
		// complete.
		Assert.Equal(0, Game.items.Booster().count);
		Assert.Empty(DataFinder.Cached<IIAPData>().unpurchasableProducts);

		Singletone<AndroidInAppPurchaseManager>.instance.CompletePurchaseForTest("booster_3");
		Assert.Equal(3, Game.Saved("countable_items", "booster"));
		// Once granted, the product no longer stays in unpurchasableProducts.
		Assert.Empty(DataFinder.Cached<IIAPData>().unpurchasableProducts);
	}

	[Theory]
	[InlineData("", 1)]
	[InlineData(", \"unpurchasableProducts\": [\"booster_1\"]", 0)]
	public void APurchaseAlreadyAppliedIsNotAppliedAgainButIsConsumed(string save, int boosters)
	{
		Game.Start(Game.Finished(save));
		Singletone<AndroidInAppPurchaseManager>.instance.CompletePurchaseForTest("booster_1");
		// With booster_1 already in unpurchasableProducts the booster is not granted again. In
		// both cases the list is emptied and the product is consumed from the inventory.
		Assert.Equal(boosters, Game.items.Booster().count);
		Assert.Empty(DataFinder.Cached<IIAPData>().unpurchasableProducts);
		Assert.False(Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("booster_1"));
	}

	[Theory]
	[InlineData("Editor", true)]
	[InlineData("IOS", false)]
	public void EditorStoreListsTheStubsAfterItsDelayAndIOSStoreNever(string store, bool ready)
	{
		Game.Start(Game.Finished());
		// Switching the Store object's state machine picks which store backend is active.
		GameObject.Find("Store").GetComponent<StateManager>().ChangeState(store);
		OpenPurchasableItems();
		Assert.Contains("Loading...", Game.labels);
		Host.Seconds(1);
		Assert.Equal(!ready, Game.labels.Contains("Loading..."));
		// Take(1) yields nothing when no rows were built, so the iOS case compares with an empty
		// sequence.
		Assert.Equal(ready ? new[] { "Booster", "$0.99" } : new string[0], items.Take(1).SelectMany(i => new[] { i.nameText.text, i.priceText.text }));
		if (ready) {
			Host.Tap(items[0].purchaseButton);
			ShopTests.Tap("OKButton");
			Assert.Equal(0, Game.items.Booster().count);
		}
	}

	[Fact]
	public void StoreKitRequestCachesProductsAndAPaymentEndsFailed()
	{
		Game.Start(Game.Finished());
		var manager = new GameObject("IAPManager").AddComponent<IAPManager>();
		IAPPaymentTransaction transaction = null;
		manager.transactionUpdated += (sender, e) => transaction = e.transaction;
		var request = new IAPProductsRequest("booster_1", "double_exp");
		Assert.True(request.isDone);
		var product = (IAPProduct)request.GetProduct("double_exp");
		Assert.Same(product, request.GetProduct("double_exp"));
		Assert.Equal("double_exp", product.productIdentifier);
		manager.AddPayment(product);
		// The payment fails as cancelled, and the transaction still carries the product id.
		Assert.Equal(SKPaymentTransactionState.Failed, transaction.transactionState);
		Assert.Equal(SKError.PaymentCancelled, transaction.errorCode);
		Assert.Equal("double_exp", transaction.paymentProductId);
		manager.FinishTransaction(transaction);
		transaction.Dispose();
		// Disposing twice throws, and disposing the request also invalidates the products it
		// returned.
		Assert.Throws<ObjectDisposedException>(() => transaction.Dispose());
		request.Dispose();
		Assert.Throws<ObjectDisposedException>(() => request.Dispose());
		Assert.Throws<ObjectDisposedException>(() => product.productIdentifier);
	}
}
