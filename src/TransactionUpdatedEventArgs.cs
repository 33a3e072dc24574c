/*
 * Event data for IAPManager.transactionUpdated, holding the payment transaction concerned.
 */
using UnityEngine;

public class TransactionUpdatedEventArgs : System.EventArgs {
	private IAPPaymentTransaction _transaction;

	public TransactionUpdatedEventArgs(IAPPaymentTransaction transaction) {
		_transaction = transaction;
	}

	public IAPPaymentTransaction transaction {
		get {
			return _transaction;
		}
	}
}
