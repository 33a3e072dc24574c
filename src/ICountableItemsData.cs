/// <summary>
/// Reads and writes an item count stored under a type string.
/// </summary>
public interface ICountableItemsData {
	int GetItemCount(string type);

	void SetItemCount(string type, int count);
}
