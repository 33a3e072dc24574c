/// <summary>
/// The rabbit app's own countable items.
/// </summary>
public static class RabbitCountableItems {
	public static CountableItem Carrots(this ICountableItemsData data) {
		var settings = (RabbitAppSettings.RabbitCountableItemsSettings) AppSettingsManager.cachedSettings.countableItemsSettings;
		return data.GetItem(settings.carrotsType);
	}
}
