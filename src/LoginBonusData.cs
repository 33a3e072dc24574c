/*
 * Saves login bonus state under "login_bonus": the time of the last update, plus the total and
 * continuous login day counts. Each value falls back to a default when it is absent.
 */
using UnityEngine;
using System;
using System.Collections;

public class LoginBonusData : MonoBehaviour, ILoginBonusData {
	/// <summary>
	/// Stored as the long from DateTime.ToBinary, with -1 meaning no time, so a null value is
	/// written and read back through that marker. Convert.ToInt64 handles both the int default and
	/// the long that the setter writes.
	/// </summary>
	public DateTime? lastUpdatedAt {
		get {
			long lastUpdatedAt = Convert.ToInt64(
				loginBonus.SetDefault("last_updated_at",
					() => -1));
			return lastUpdatedAt != -1
				? (DateTime?) DateTime.FromBinary(lastUpdatedAt)
				: null;
		}

		set {
			if (value != null) {
				loginBonus["last_updated_at"] =
					value.Value.ToBinary();
			} else {
				loginBonus["last_updated_at"] =
					-1;
			}
		}
	}

	public int totalLoginDays {
		get {
			return Convert.ToInt32(
				loginBonus.SetDefault("total_login_days",
					() => 0));
		}

		set {
			loginBonus["total_login_days"] = value;
		}
	}

	public int continuousLoginDays {
		get {
			return Convert.ToInt32(
				loginBonus.SetDefault(
					"continous_login_days",
					() => 0));
		}

		set {
			loginBonus["continous_login_days"] = value;
		}
	}

    private static AppSettings settings {
        get { return AppSettingsManager.cachedSettings; }
    }
    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary loginBonus {
        get {
            return (IDictionary) game.SetDefault("login_bonus",
                () => new Hashtable());
        }
    }
}
