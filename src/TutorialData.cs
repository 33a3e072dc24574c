/*
 * Saves tutorial progress as an integer under "tutorial" in the save storage's game dictionary; it
 * reads 0 before anything is stored.
 */
using UnityEngine;
using System;
using System.Collections;

public class TutorialData : MonoBehaviour, ITutorialData {
    private IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private IDictionary tutorial {
        get { return (IDictionary) game.SetDefault("tutorial",
            () => new Hashtable()); }
    }
	public int progress {
		get {
			return Convert.ToInt32(
				tutorial.SetDefault("progress",
					() => 0)
			);
		}

		set {
			tutorial["progress"] = value;
		}
	}
}
