/// <summary>
/// A store that reports readiness, finds products by id and refreshes them.
/// </summary>
public interface IStore {
	bool ready { get; }

	IStoreProduct GetProduct(string id);

	void RefreshProducts();
}
