using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Fields are stored under game["field"]: "items" and "logout_times" keyed by field id (times as
/// DateTime.ToBinary), and "current_field_id".
/// </summary>
public class FieldData : MonoBehaviour, IFieldData {
	public IDictionary fieldItems {
		get { return (IDictionary) fields.SetDefault("items", () => new Hashtable()); }
	}

	/// <summary>
	/// Null until a field has been chosen.
	/// </summary>
	public string currentFieldId {
		get { return (string) fields.Fetch("current_field_id"); }
		set { fields["current_field_id"] = value; }
	}

	public DateTime? GetLogoutTime(string fieldId) {
		var v = logoutTimes.Fetch(fieldId);
		return v != null ? (DateTime?) DateTime.FromBinary(Convert.ToInt64(v)) : null;
	}

	public void SetLogoutTime(string fieldId, DateTime time) {
		logoutTimes[fieldId] = time.ToBinary();
	}

    private static IDictionary game {
        get { return SaveManager.finder.cached.storage.game; }
    }
    private static IDictionary fields {
        get {
            return (IDictionary) game.SetDefault("field",
                () => new Hashtable());
        }
    }
    private static IDictionary logoutTimes {
        get { return (IDictionary) fields.SetDefault("logout_times", () => new Hashtable()); }
    }
}
