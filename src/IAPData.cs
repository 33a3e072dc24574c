/*
 * Exposes a saved list of product ids under "unpurchasableProducts" in the save storage's game
 * dictionary; the list starts empty.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class IAPData : MonoBehaviour, IIAPData {
	public IList unpurchasableProducts {
		get {
			return (IList) game.SetDefault(
				"unpurchasableProducts",
				() => new ArrayList() // List of productIds
			);
		}
	}

    private IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
}
