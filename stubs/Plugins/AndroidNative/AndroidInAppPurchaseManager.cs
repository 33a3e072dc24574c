// Stand-in for the Android Native plugin's Google Play billing: setup succeeds, products are stand-ins, nothing is owned and a purchase is not completed.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);

public class CEvent
{
	public CEvent(object data)
	{
		this.data = data;
	}

	public object data { get; private set; }
}

/// <summary>The plugin's scene singleton: found or made on first use, gone with its scene.</summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T instance
	{
		get {
			if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}

public class AndroidNativeSettings
{
	static AndroidNativeSettings _instance;

	public List<string> InAppProducts = new List<string>();

	public static AndroidNativeSettings Instance { get { return _instance ?? (_instance = new AndroidNativeSettings()); } }
}

public class GoogleProductTemplate
{
	public string SKU;
	public string title;
	public string description;
	public string price;
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase)
	{
		this.isSuccess = isSuccess;
		this.purchase = purchase;
	}

	public bool isSuccess { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
}

public class AndroidInventory
{
	internal readonly Dictionary<string, GoogleProductTemplate> products = new Dictionary<string, GoogleProductTemplate>();
	internal readonly Dictionary<string, GooglePurchaseTemplate> purchases = new Dictionary<string, GooglePurchaseTemplate>();

	public GoogleProductTemplate GetProductDetails(string sku)
	{
		GoogleProductTemplate product;
		return products.TryGetValue(sku, out product) ? product : null;
	}

	public bool IsProductPurchased(string sku)
	{
		return purchases.ContainsKey(sku);
	}
}

public class AndroidInAppPurchaseManager : Singletone<AndroidInAppPurchaseManager>
{
	readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();
	readonly AndroidInventory _inventory = new AndroidInventory();

	public AndroidInventory inventory { get { return _inventory; } }

	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
		Listeners(eventName).Add(handler);
	}

	public void addEventListener(string eventName, DataEventHandlerFunction handler)
	{
		Listeners(eventName).Add(handler);
	}

	public void removeEventListener(string eventName, EventHandlerFunction handler)
	{
		Listeners(eventName).Remove(handler);
	}

	public void removeEventListener(string eventName, DataEventHandlerFunction handler)
	{
		Listeners(eventName).Remove(handler);
	}

	public void loadStore()
	{
		Debug.Log("AndroidBilling: loadStore -> setup finished");
		Dispatch("on_billing_setup_finished", new BillingResult(true, null));
	}

	public void retrieveProducDetails()
	{
		foreach (var sku in AndroidNativeSettings.Instance.InAppProducts) {
			_inventory.products[sku] = new GoogleProductTemplate { SKU = sku, title = sku + " (stand-in)", description = "Stand-in product", price = "(stand-in price)" };
		}
		Debug.Log("AndroidBilling: retrieveProducDetails -> " + string.Join(", ", _inventory.products.Keys));
		Dispatch("on_retrieve_produc_finished", new BillingResult(true, null));
	}

	public void purchase(string sku)
	{
		Debug.Log("AndroidBilling: purchase " + sku + " -> not completed");
		Dispatch("on_product_purchased", new BillingResult(false, new GooglePurchaseTemplate { SKU = sku }));
	}

	public void consume(string sku)
	{
		GooglePurchaseTemplate purchase;
		bool owned = _inventory.purchases.TryGetValue(sku, out purchase);
		_inventory.purchases.Remove(sku);
		Debug.Log("AndroidBilling: consume " + sku + (owned ? " -> consumed" : " -> not owned"));
		Dispatch("on_product_consumed", new BillingResult(owned, purchase ?? new GooglePurchaseTemplate { SKU = sku }));
	}

	/// <summary>Test hook: completes a purchase of sku as Google Play would after the user paid.</summary>
	public void CompletePurchaseForTest(string sku)
	{
		var purchase = new GooglePurchaseTemplate { SKU = sku };
		_inventory.purchases[sku] = purchase;
		Debug.Log("AndroidBilling: purchase " + sku + " -> completed (test)");
		Dispatch("on_product_purchased", new BillingResult(true, purchase));
	}

	List<Delegate> Listeners(string eventName)
	{
		List<Delegate> list;
		if (!listeners.TryGetValue(eventName, out list)) listeners[eventName] = list = new List<Delegate>();
		return list;
	}

	/// <summary>
	/// Each handler runs at once, inside the call that dispatches. A listener added after
	/// loadStore, retrieveProducDetails, purchase or consume has returned misses that result. The
	/// plugin itself reports these results later, once Google Play answers.
	/// </summary>
	void Dispatch(string eventName, object data)
	{
		foreach (var handler in Listeners(eventName).ToArray()) {
			if (handler is EventHandlerFunction) ((EventHandlerFunction)handler)();
			else ((DataEventHandlerFunction)handler)(new CEvent(data));
		}
	}
}
