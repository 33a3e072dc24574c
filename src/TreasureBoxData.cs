using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The treasure box's last opening time is stored under game["treasure_box"] as DateTime.ToBinary,
/// -1 meaning never.
/// </summary>
public class TreasureBoxData : MonoBehaviour, ITreasureBoxData {
	public DateTime? lastOpenedAt {
		get {
			var v = Convert.ToInt64(treasureBox.SetDefault("last_opened_at", () => -1));
			return v != -1 ? (DateTime?) DateTime.FromBinary(v) : null;
		}
		set {
			treasureBox["last_opened_at"] = value.HasValue ? value.Value.ToBinary() : -1L;
		}
	}

    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary treasureBox {
        get {
            return (IDictionary) game.SetDefault("treasure_box",
                () => new Hashtable());
        }
    }
}
