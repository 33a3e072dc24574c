// Stand-in for the StoreKit enums of the iOS in-app purchase plugin.
public enum SKPaymentTransactionState { Purchasing, Purchased, Failed, Restored, Deferred }

public enum SKError { Unknown, ClientInvalid, PaymentCancelled, PaymentInvalid, PaymentNotAllowed, StoreProductNotAvailable }
