/*
 * One row of the purchasable items list, holding its UI references and raising purchasing when its
 * button is clicked. The list view fills the labels and subscribes only for items not yet owned.
 */
using System;

using UnityEngine;

public class PurchasableItemsViewItem : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public UISprite iconSprite;
	[SerializeField]
	public UILabel nameText;
	[SerializeField]
	public UILabel subText;
	[SerializeField]
	public GameObject purchaseButton;
	[SerializeField]
	public UILabel priceText;
#pragma warning restore 649
	
	public event EventHandler purchasing;
	
	public void OnPurchaseButtonClick()
	{
		OnPurchasing(EventArgs.Empty);
	}
	
	protected virtual void OnPurchasing(EventArgs e)
	{
		// With no subscriber the click does nothing, which is how owned rows stay inert.
		if (purchasing != null) {
			purchasing(this, e);
		}
	}
}
