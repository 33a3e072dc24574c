/// <summary>
/// Returns a dictionary's value for a key, first inserting a fallback when the key is absent, so
/// later lookups see the same stored value. The factory runs only on a miss; without one, null or
/// default(TValue) is inserted. A key already holding null counts as present and is left alone.
/// </summary>
public static class DictionarySetDefault {
	public static object SetDefault(
			this System.Collections.IDictionary dict
		,	object key
		,	System.Func<object> defaultValue
	) {
		if (dict.Contains(key)) {
			return dict[key];
		} else {
			var value = defaultValue();
	
			dict.Add(key, value);
	
			return value;
		}
	}

	public static object SetDefault(
			this System.Collections.IDictionary dict
		,	object key
	) {
		if (dict.Contains(key)) {
			return dict[key];
		} else {
			dict.Add(key, null);
	
			return null;
		}
	}

	public static TValue SetDefault<TKey, TValue>(
			this System.Collections.Generic.IDictionary<TKey, TValue> dict
		,	TKey key
		,	System.Func<TValue> defaultValue
	) {
		TValue value;

		if (!dict.TryGetValue(key, out value)) {
			value = defaultValue();

			dict.Add(key, value);
		}

		return value;
	}

	public static TValue SetDefault<TKey, TValue>(
			this System.Collections.Generic.IDictionary<TKey, TValue> dict
		,	TKey key
	) {
		TValue value;

		if (!dict.TryGetValue(key, out value)) {
			dict.Add(key, default(TValue));
		}

		return value;
	}
}
