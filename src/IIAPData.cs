/*
 * Exposes an untyped list of the products that cannot be purchased.
 */
using System.Collections;

public interface IIAPData {
	IList unpurchasableProducts { get; }
}
