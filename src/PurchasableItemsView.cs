/*
 * Lists the in-app purchase products once the store reports ready. Awake finds the store by tag
 * and records whether the double-exp and rare-carrot items are already owned. Start asks the store
 * to refresh, and Update builds the list the first time ready is seen. Owned items show as
 * purchased; the rest open a confirmation dialog and buy the product when the player agrees.
 */
using System.Collections.Generic;

using UnityEngine;

public class PurchasableItemsView : MonoBehaviour {
	static IAPSettings iapSettings
	{
		get { return AppSettingsManager.cachedSettings.iapSettings; }
	}

#pragma warning disable 649
	[SerializeField]
	public PurchasableItemsViewItem itemPrefab;
	[SerializeField]
	public UIGrid grid;
	[SerializeField]
	public UILabel loadingLabel;
#pragma warning restore 649
	IStore _store;
	/// <summary>
	/// Set once the list is built, so Update builds it only once per view.
	/// </summary>
	bool _purchasable;
	/// <summary>
	/// Read once in Awake and not refreshed while the view stays open.
	/// </summary>
	bool _hasDoubleExpItem;
	bool _hasRareCarrotItem;
	List<PurchasableItemsViewItem> _items = new List<PurchasableItemsViewItem>();
	
	void Awake()
	{
		_store = (IStore)GameObject.FindWithTag("Store").GetComponent(typeof(IStore));
		_hasDoubleExpItem = DataFinder.Cached<ICountableItemsData>().DoubleExp().isPossessed;
		_hasRareCarrotItem = DataFinder.Cached<ICountableItemsData>().RareCarrot().isPossessed;
	}
	
	void Start()
	{
		_store.RefreshProducts();
	}
	
	void Update()
	{
		if (_store.ready && !_purchasable) {
			loadingLabel.gameObject.SetActive(false);
			UpdateItems();
			_purchasable = true;
		}
	}
	
	void UpdateItems()
	{
		ClearItems();
		// Settings order sets row order; ids the store returns null for are skipped.
		foreach (var id in iapSettings.productIds) {
			var product = _store.GetProduct(id);
			if (product != null) {
				var item = Instantiate(itemPrefab) as PurchasableItemsViewItem;
				_items.Add(item);
				item.transform.parent = grid.transform;
				item.transform.localScale = Vector3.one;
				item.iconSprite.spriteName = iapSettings.GetSpriteName(id);
				item.nameText.text = product.title;
				item.subText.text = product.description;
				item.priceText.text = product.price;
				item.purchaseButton.SetActive(true);
				// && binds tighter than ||, so each item type is checked against its own ownership
				// flag.
				if (RabbitIAPSettings.IsDoubleExp(id) && _hasDoubleExpItem ||
				    RabbitIAPSettings.IsRareCarrot(id) && _hasRareCarrotItem) {
					item.purchaseButton.GetComponentInChildren<UISprite>().spriteName = "button_purchased";
					item.priceText.text = Localization.Get("SHOP_ITEM_HAS_ALREADY_PURCHASED");
				} else {
					// product is declared inside the loop, so each handler keeps its own product.
					item.purchasing += (sender, e) => StartPurchasing(product.id);
				}
			}
		}
		grid.Reposition();
	}
	
	void ClearItems()
	{
		foreach (var item in _items) {
			Destroy(item.gameObject);
		}
		_items.Clear();
	}
	
	void StartPurchasing(string productId)
	{
		// Looks the product up again when the button is clicked.
		var product = _store.GetProduct(productId);
		var confirmDialog = DialogManager.finder.cached.ShowDialog<ConfirmationDialog>();
		confirmDialog.text = string.Format(Localization.Get("SHOP_PURCHASE_CONFIRMATION"), product.title);
		confirmDialog.dialog.closed += (sender, e) => {
			// Buy runs only on OK; any other close does nothing.
			if (confirmDialog.isOK) {
				product.Buy();
			}
		};
	}
}
