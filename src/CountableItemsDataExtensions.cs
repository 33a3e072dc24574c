/// <summary>
/// Typed accessors for ICountableItemsData; the type keys come from the app's countable item
/// settings.
/// </summary>
public static class CountableItemsDataExtensions {
	/// <summary>
	/// Read on every call, so the type keys follow the currently cached settings.
	/// </summary>
	private static CountableItemsSettings settings {
		get { return AppSettingsManager.cachedSettings.countableItemsSettings; }
	}

	/// <summary>
	/// A new CountableItem on each call; it stores no count itself, so two items made for one type
	/// read and write the same stored count.
	/// </summary>
	public static CountableItem GetItem(this ICountableItemsData data, string type) {
		return new CountableItem(data, type);
	}

	public static CountableItem Money(this ICountableItemsData data) {
		return data.GetItem(settings.moneyType);
	}

	public static CountableItem Booster(this ICountableItemsData data) {
		return data.GetItem(settings.boosterType);
	}

	public static CountableItem DoubleExp(this ICountableItemsData data) {
		return data.GetItem(settings.doubleExpType);
	}

	public static CountableItem RareCarrot(this ICountableItemsData data) {
		return data.GetItem(settings.RareCarrotType);
	}
}
