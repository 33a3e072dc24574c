/*
 * Connects the game's store interface to an Android in-app purchase manager and grants what the
 * player has bought. Start registers product ids and loads the store. Billing setup then triggers
 * product-detail retrieval, and only after that finishes are the purchase and consume listeners
 * attached and the store marked ready. A purchased product is applied, recorded in the saved set
 * of unpurchasable products, and then consumed. A successful consume removes it from that set so
 * it can be bought again, and resuming the app re-checks the inventory once the store is ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class AndroidStore : MonoBehaviour, IStore {
	/// <summary>
	/// Read once, in Start, and appended to the native product list; a null array adds nothing.
	/// </summary>
	public string[] productIds;
	/// <summary>
	/// Set only after product details arrive; until then resume checks are skipped.
	/// </summary>
	bool _ready;
	
	static IAPSettings iapSettings {
		get { return AppSettingsManager.cachedSettings.iapSettings; }
	}
	
	static AndroidInAppPurchaseManager iapManager {
		get { return Singletone<AndroidInAppPurchaseManager>.instance; }
	}

	static IIAPData iapData {
		get { return DataFinder.Cached<IIAPData>(); }
	}
	
	public bool ready {
		get { return _ready; }
	}
	
	public IStoreProduct GetProduct(string id)
	{
		// Wraps whatever details the inventory holds for the id, without checking that the id
		// exists.
		return new Product(iapManager.inventory.GetProductDetails(id));
	}

	public void RefreshProducts()
	{
	}
	
	void Start()
	{
		if (productIds != null) {
			AndroidNativeSettings.Instance.InAppProducts.AddRange(productIds);
		}
		iapManager.addEventListener("on_billing_setup_finished", OnBillingSetupFinished);
		iapManager.loadStore();
	}

	void OnApplicationPause(bool paused) {
		// Resuming before setup completes does nothing, since the inventory has not been retrieved
		// yet.
		if (!paused && _ready) {
			ApplyAllPurchasedProducts();
		}
	}

	void OnBillingSetupFinished()
	{
		// Each step removes its own listener so the setup chain runs only once.
		iapManager.removeEventListener("on_billing_setup_finished", OnBillingSetupFinished);
		iapManager.addEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinished);
		iapManager.retrieveProducDetails();
	}
	
	void OnRetrieveProductsFinished(CEvent e)
	{
		iapManager.removeEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinished);
		// Purchase and consume listeners are attached only now, after product details are known.
		iapManager.addEventListener("on_product_purchased", OnProductPurchased);
		iapManager.addEventListener("on_product_consumed", OnProductConsumed);
		_ready = true;
		ApplyAllPurchasedProducts();
	}

	void OnProductPurchased(CEvent e)
	{
		var result = e.data as BillingResult;
		// A failed purchase grants nothing and consumes nothing.
		if (!result.isSuccess) {
			return;
		}
		var purchase = result.purchase;
		ApplyPurchasedProduct(purchase.SKU);
		// Consuming after applying makes the product purchasable again; OnProductConsumed then
		// clears its guard entry.
		iapManager.consume(purchase.SKU);
	}

	void OnProductConsumed(CEvent e)
	{
		var result = e.data as BillingResult;
		if (!result.isSuccess) {
			return;
		}
		var purchase = result.purchase;
		// Removing the id lets Product.Buy start a purchase for it again.
		iapData.unpurchasableProducts.Remove(purchase.SKU);
		SaveManager.finder.cached.Save();
	}

	void ApplyAllPurchasedProducts()
	{
		// Checks the ids from the IAP settings, not the productIds field.
		foreach (var id in iapSettings.productIds) {
			if (Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased (id)) {
				ApplyPurchasedProduct(id);
				iapManager.consume(id);
			}
		}
	}

	void ApplyPurchasedProduct(string id)
	{
		// The set works as a once-only guard: if a consume is lost, the next inventory check finds
		// the id still recorded and does not apply the product a second time.
		var applied = iapData.unpurchasableProducts.Contains(id);
		if (!applied) {
			iapData.unpurchasableProducts.Add(id);
			iapSettings.ApplyProduct(id);
			SaveManager.finder.cached.Save();
		}
	}
	
	class Product : IStoreProduct {
		GoogleProductTemplate _baseProduct;

		static IIAPData iapData {
			get { return DataFinder.Cached<IIAPData>(); }
		}
		
		public Product(GoogleProductTemplate baseProduct)
		{
			_baseProduct = baseProduct;
		}

		public string id {
			get { return _baseProduct.SKU; }
		}

		public string title {
			get { return _baseProduct.title; }
		}

		public string description {
			get { return _baseProduct.description; }
		}

		public string price {
			get { return _baseProduct.price; }
		}

		public void Buy()
		{
			// Ids still awaiting consumption are not sent to the purchase manager.
			if (!iapData.unpurchasableProducts.Contains(id)) {
				Singletone<AndroidInAppPurchaseManager>.instance.purchase(id);
			}
		}
	}
}
