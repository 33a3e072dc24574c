using System;
using System.Linq;
using System.Reflection;

/// <summary>
/// Calls the native StoreKit side: the static method "&lt;caller's class&gt;&lt;method&gt;" (e.g.
/// IAPManager_New) of the class StoreKitNative, with the caller first and wrappers passed as their
/// pointers. Pointers come back as wrappers and ints as enums. Without a native side (not iOS)
/// nothing is called and the default is returned.
/// </summary>
public static class IAPManagerHelper {
	static readonly Type native = AppDomain.CurrentDomain.GetAssemblies()
		.Select(a => a.GetType("StoreKitNative")).FirstOrDefault(t => t != null);

	public static void CrossPlatformCall(object self, string method, params object[] args) {
		var result = Call(self, method, args);
		// The native side answers a transaction update with the transaction, which IAPManager raises.
		if (method == "_OnTransactionUpdated" && result is IntPtr) {
			self.GetType().GetMethod("OnTransactionUpdated", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(self, new object[] { new TransactionUpdatedEventArgs(new IAPPaymentTransaction((IntPtr) result)) });
		}
	}

	public static T CrossPlatformCall<T>(object self, string method, params object[] args) {
		var result = Call(self, method, args);
		if (result == null) {
			return default(T);
		}
		if (typeof(T).IsEnum) {
			return (T) Enum.ToObject(typeof(T), result);
		}
		if (result is IntPtr && typeof(T) != typeof(IntPtr)) {
			return (T) Activator.CreateInstance(typeof(T), result);
		}
		return (T) result;
	}

	static object Call(object self, string method, object[] args) {
		var function = native == null ? null : native.GetMethod(self.GetType().Name + method);
		if (function == null) {
			return null;
		}
		return function.Invoke(null, new[] { ToNative(self) }.Concat(args.Select(ToNative)).ToArray());
	}

	static object ToNative(object arg) {
		if (arg is IAPProduct) return ((IAPProduct) arg).ptr;
		if (arg is IAPPaymentTransaction) return ((IAPPaymentTransaction) arg).ptr;
		return arg;
	}
}
