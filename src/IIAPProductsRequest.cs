/// <summary>
/// A StoreKit products request.
/// </summary>
public interface IIAPProductsRequest {
}
