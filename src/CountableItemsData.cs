/*
 * Keeps an integer count for each countable item type under "countable_items" in the save
 * storage's game dictionary.
 */
using UnityEngine;
using System;
using System.Collections;

public class CountableItemsData : MonoBehaviour, ICountableItemsData {
    private static AppSettings settings {
        get { return AppSettingsManager.cachedSettings; }
    }
    
    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }

    private static IDictionary countableItems {
        get {
            return (IDictionary) game.SetDefault("countable_items",
                () => new Hashtable());
        }
    }

    /// <summary>
    /// Types that were never set read as 0. Convert.ToInt32 accepts whatever boxed numeric type the
    /// table holds, not only int.
    /// </summary>
    public int GetItemCount(string type) {
        return Convert.ToInt32(
            countableItems.SetDefault(type, () => 0));
    }

    public void SetItemCount(string type, int count) {
        countableItems[type] = count;
    }
}
