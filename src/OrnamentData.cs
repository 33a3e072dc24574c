using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The ornament's last fix time is stored under game["ornament"] as DateTime.ToBinary, -1 meaning
/// never.
/// </summary>
public class OrnamentData : MonoBehaviour, IOrnamentData {
	public DateTime? lastFixedAt {
		get {
			var v = Convert.ToInt64(ornament.SetDefault("last_fixed_at", () => -1));
			return v != -1 ? (DateTime?) DateTime.FromBinary(v) : null;
		}
		set {
			ornament["last_fixed_at"] = value.HasValue ? value.Value.ToBinary() : -1L;
		}
	}

    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary ornament {
        get {
            return (IDictionary) game.SetDefault("ornament",
                () => new Hashtable());
        }
    }
}
