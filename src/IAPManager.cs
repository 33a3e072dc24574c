/*
 * Component that forwards in-app purchase operations by method name to
 * IAPManagerHelper.CrossPlatformCall, pairing _New in Awake with _Release in OnDestroy, and
 * exposes transactionUpdated to subscribers.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour {
	public event System.EventHandler<TransactionUpdatedEventArgs> transactionUpdated;

	public void AddPayment(IIAPProduct product) {
		IAPManagerHelper.CrossPlatformCall(this, "_AddPayment", product);
	}

	public void FinishTransaction(IAPPaymentTransaction transaction) {
		IAPManagerHelper.CrossPlatformCall(this, "_FinishTransaction", transaction);
	}

	protected virtual void OnTransactionUpdated(TransactionUpdatedEventArgs e) {
		// The null check skips raising the event when nobody has subscribed.
		if (transactionUpdated != null) {
			transactionUpdated(this, e);
		}
	}

	private void Awake() {
		IAPManagerHelper.CrossPlatformCall(this, "_New");
	}

	private void OnDestroy() {
		IAPManagerHelper.CrossPlatformCall(this, "_Release");
	}

	private void OnIAPManagerTransactionUpdated(string transaction) {
		IAPManagerHelper.CrossPlatformCall(this, "_OnTransactionUpdated", transaction);
	}
}
