/*
 * Starts a native products request for the given ids, lets callers poll isDone, and hands out one
 * product wrapper per id, cached in _products. Disposing the request disposes those wrappers and
 * releases the native request, so products obtained here must not be used afterwards.
 */
using System.Collections.Generic;

using UnityEngine;

public class IAPProductsRequest : System.IDisposable, IIAPProductsRequest {
	private bool _disposed;

	private Dictionary<string, IAPProduct> _products = new Dictionary<string, IAPProduct>();

	public IAPProductsRequest(params string[] productIds) {
		// If the helper takes a params object array, this cast keeps the ids as one argument
		// instead of spreading them.
		IAPManagerHelper.CrossPlatformCall(this, "_New", (object)productIds);
	}

	~IAPProductsRequest() {
		Dispose(false);
	}

	public bool isDone {
		get {
			EnforceNotDisposed();

			return IAPManagerHelper.CrossPlatformCall<bool>(this, "_IsDone");
		}
	}

	public IIAPProduct GetProduct(string productId) {
		EnforceNotDisposed();

		IAPProduct product;

		if (!_products.TryGetValue(productId, out product)) {
			product = IAPManagerHelper.CrossPlatformCall<IAPProduct>(this, "_GetProduct", productId);

			_products.Add(productId, product);
		}

		return product;
	}

	public void Dispose() {
		EnforceNotDisposed();

		Dispose(true);

		System.GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing) {
		if (_disposed) {
			return;
		}

		// Product wrappers are disposed before the request itself is released. The finalizer path
		// leaves them to their own finalizers.
		if (disposing) {
			foreach (var product in _products.Values) {
				product.Dispose();
			}
		}

		// Runs on both paths, so a request never disposed explicitly is still released by its
		// finalizer.
		IAPManagerHelper.CrossPlatformCall(this, "_Release");

		_disposed = true;
	}

	private void EnforceNotDisposed() {
		if (_disposed) {
			throw new System.ObjectDisposedException(GetType().FullName);
		}
	}
}
