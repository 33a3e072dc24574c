using System;
using System.Linq;
using System.Reflection;

/// <summary>
/// Calls the native StoreKit function "&lt;caller's class&gt;&lt;method&gt;" (e.g. IAPManager_New) with
/// the caller first and wrappers passed as their pointers; a pointer comes back as a wrapper.
/// </summary>
public static class IAPManagerHelper {
	public static void CrossPlatformCall(object self, string method, params object[] args) {
		var result = Call(self, method, args);
		// The native side answers a transaction update with the transaction, which IAPManager raises.
		if (method == "_OnTransactionUpdated") {
			self.GetType().GetMethod("OnTransactionUpdated", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(self, new object[] { new TransactionUpdatedEventArgs(new IAPPaymentTransaction((IntPtr) result)) });
		}
	}

	public static T CrossPlatformCall<T>(object self, string method, params object[] args) {
		var result = Call(self, method, args);
		return result is IntPtr ? (T) Activator.CreateInstance(typeof(T), result) : (T) result;
	}

	static object Call(object self, string method, object[] args) {
		return typeof(StoreKitNative).GetMethod(self.GetType().Name + method)
			.Invoke(null, new[] { self }.Concat(args).Select(ToNative).ToArray());
	}

	static object ToNative(object arg) {
		if (arg is IAPProduct) return ((IAPProduct) arg).ptr;
		if (arg is IAPPaymentTransaction) return ((IAPPaymentTransaction) arg).ptr;
		return arg;
	}
}
