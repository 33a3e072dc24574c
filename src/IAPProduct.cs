/*
 * Wraps a native product pointer and reads its identifier, title, description and formatted price
 * through IAPManagerHelper each time they are accessed. Once Dispose has run, any member throws
 * ObjectDisposedException.
 */
using System;

using UnityEngine;

public class IAPProduct : IDisposable, IIAPProduct {
	private IntPtr _me;

	private bool _disposed;

	public IAPProduct(IntPtr ptr) {
		_me = ptr;
	}

	/// <summary>
	/// For a wrapper never disposed explicitly, the finalizer runs Dispose(false), which only sets
	/// the flag.
	/// </summary>
	~IAPProduct() {
		Dispose(false);
	}

	public IntPtr ptr {
		get {
			EnforceNotDisposed();

			return _me;
		}
	}

	public string productIdentifier {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_ProductIdentifier");
		}
	}

	public string localizedTitle {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_LocalizedTitle");
		}
	}

	public string localizedDescription {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_LocalizedDescription");
		}
	}

	public string formattedPrice {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<string>(this, "_FormattedPrice");
		}
	}

	public void Dispose() {
		// A second Dispose call throws rather than returning quietly.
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
