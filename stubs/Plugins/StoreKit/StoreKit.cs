// Stand-in for the iOS in-app purchase plugin's StoreKit side (its enums and native functions): every requested id is a product and no payment is paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum SKPaymentTransactionState { Purchasing, Purchased, Failed, Restored, Deferred }

public enum SKError { Unknown, ClientInvalid, PaymentCancelled, PaymentInvalid, PaymentNotAllowed, StoreProductNotAvailable }

/// <summary>The native functions, named class_method. A product or transaction is a pointer (1-based) to its product id.</summary>
public static class StoreKitNative
{
	static readonly List<string> natives = new List<string>();

	static IntPtr New(string productId)
	{
		natives.Add(productId);
		return new IntPtr(natives.Count);
	}

	static string Of(IntPtr ptr) { return natives[(int)ptr - 1]; }

	public static void IAPManager_New(object self) { }

	public static void IAPManager_Release(object self) { }

	/// <summary>The transaction fails at once (not paid) and is sent to the manager as UnitySendMessage would.</summary>
	public static void IAPManager_AddPayment(object self, IntPtr product)
	{
		Debug.Log("StoreKit: payment " + Of(product) + " -> Failed");
		((Component)self).SendMessage("OnIAPManagerTransactionUpdated", New(Of(product)).ToString());
	}

	public static void IAPManager_FinishTransaction(object self, IntPtr transaction) { Debug.Log("StoreKit: finish transaction " + transaction); }

	public static IntPtr IAPManager_OnTransactionUpdated(object self, string transaction) { return new IntPtr(long.Parse(transaction)); }

	public static void IAPProductsRequest_New(object self, string[] productIds) { Debug.Log("StoreKit: request " + string.Join(", ", productIds)); }

	public static bool IAPProductsRequest_IsDone(object self) { return true; }

	public static IntPtr IAPProductsRequest_GetProduct(object self, string productId) { return New(productId); }

	public static void IAPProductsRequest_Release(object self) { }

	public static string IAPProduct_ProductIdentifier(IntPtr self) { return Of(self); }

	public static string IAPProduct_LocalizedTitle(IntPtr self) { return Of(self) + " (stand-in)"; }

	public static string IAPProduct_LocalizedDescription(IntPtr self) { return "Stand-in product"; }

	public static string IAPProduct_FormattedPrice(IntPtr self) { return "(stand-in price)"; }

	/// <summary>A failed transaction has no id, as in StoreKit.</summary>
	public static string IAPPaymentTransaction_GetTransactionId(IntPtr self) { return null; }

	public static SKPaymentTransactionState IAPPaymentTransaction_GetTransactionState(IntPtr self) { return SKPaymentTransactionState.Failed; }

	public static string IAPPaymentTransaction_GetPaymentProductId(IntPtr self) { return Of(self); }

	public static SKError IAPPaymentTransaction_GetErrorCode(IntPtr self) { return SKError.PaymentCancelled; }
}
