/*
 * Wraps a native payment transaction pointer and reads its id, state, product id and error code
 * through IAPManagerHelper on each access, with nothing cached. Every member first checks the
 * disposed flag and throws ObjectDisposedException once Dispose has run.
 */
using System;

using UnityEngine;

public class IAPPaymentTransaction : IDisposable {
	private bool _disposed;

	private IntPtr _me = IntPtr.Zero;

	public IAPPaymentTransaction(IntPtr ptr) {
		_me = ptr;
	}

	public IntPtr ptr {
		get {
			EnforceNotDisposed();

			return _me;
		}
	}

	public string transactionId {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_GetTransactionId");
		}
	}

	public SKPaymentTransactionState transactionState {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<SKPaymentTransactionState>(this, "_GetTransactionState");
		}
	}

	public string paymentProductId {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_GetPaymentProductId");
		}
	}

	public SKError errorCode {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<SKError>(this, "_GetErrorCode");
		}
	}

	public void Dispose() {
		// Calling Dispose a second time therefore throws instead of doing nothing; the inner flag
		// check only guards direct calls to the protected overload.
		EnforceNotDisposed();

		Dispose(true);

		System.GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing) {
		if (_disposed) {
			return;
		}

		if (disposing) {
		}

		_disposed = true;
	}

	private void EnforceNotDisposed() {
		if (_disposed) {
			throw new ObjectDisposedException(GetType().FullName);
		}
	}
}
