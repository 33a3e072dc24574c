/*
 * Stores the litter state in the save storage's game dictionary under a "fun" sub-table. The
 * sub-table and each key are created with defaults the first time they are read.
 */
using UnityEngine;
using System;
using System.Collections;

public class FunData : MonoBehaviour, IFunData {

	private IDictionary game {
		get {
			return SaveManager.finder.cached.storage.game;
		}
	}

	private IDictionary fun {
		get {
			return (IDictionary) game.SetDefault("fun", () => new Hashtable());
		}
	}

	public DateTime? lastCleanTime {
		get {
			// A value of -1 means no cleaning time has been recorded. Any other value is a
			// DateTime binary encoding. The default is boxed as int while the setter stores a
			// long, and Convert reads either.
			var v = System.Convert.ToInt64(fun.SetDefault("last_clean_time", () => -1));
			if (v == -1) {
				return null;
			} else {
				return DateTime.FromBinary(v);
			}
		}
		set {
			fun["last_clean_time"] = value.HasValue ? value.Value.ToBinary() : -1L;
		}
	}

	public int funCount {
		get {
			return System.Convert.ToInt32(fun.SetDefault("count", () => 0));
		}
		set {
			fun["count"] = value;
		}
	}

}
