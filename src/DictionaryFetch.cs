/// <summary>
/// Reads a dictionary entry or falls back without changing the dictionary, either to the factory's
/// result or to null or default(TValue). The factory runs only when the key is absent, and a key
/// stored with a null value still counts as present.
/// </summary>
public static class DictionaryFetch {
	public static object Fetch(
			this System.Collections.IDictionary dict
		,	object key
		,	System.Func<object> defaultValue
	) {
		return dict.Contains(key) ? dict[key] : defaultValue();
	}

	public static object Fetch(this System.Collections.IDictionary dict, object key) {
		return dict.Contains(key) ? dict[key] : null;
	}

	public static TValue Fetch<TKey, TValue>(
			this System.Collections.Generic.IDictionary<TKey, TValue> dict
		,	TKey key
		,	System.Func<TValue> defaultValue
	) {
		TValue value;

		return dict.TryGetValue(key, out value) ? value : defaultValue();
	}

	public static TValue Fetch<TKey, TValue>(
			this System.Collections.Generic.IDictionary<TKey, TValue> dict
		,	TKey key
	) {
		TValue value;

		return dict.TryGetValue(key, out value) ? value : default(TValue);
	}
}
