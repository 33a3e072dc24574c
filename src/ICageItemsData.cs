/*
 * Gets and sets the current item id per type, and lists owned items.
 */
using System.Collections;

public interface ICageItemsData {
	string GetCurrentItem(string type);

	void SetCurrentItem(string type, string id);

	IList GetOwnedItems(string type);
}
