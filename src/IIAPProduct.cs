/// <summary>
/// A StoreKit product as IAPManager.AddPayment takes it.
/// </summary>
public interface IIAPProduct {
}
