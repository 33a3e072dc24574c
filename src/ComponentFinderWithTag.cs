/*
 * Finds a component of type T on the game object carrying a given tag, logs which lookup failed
 * unless told not to, and can memoize the result until ClearCache.
 */
using UnityEngine;

public class ComponentFinderWithTag<T> where T : Component {
	private string _tag;

	private T _cached;

	public ComponentFinderWithTag(string tag) {
		_tag = tag;
	}

	public T cached {
		get {
			return Cached(false);
		}
	}

	public T Find(bool suppressError = false) {
		var gameObject = GameObject.FindWithTag(_tag);

		if (!gameObject) {
			if (!suppressError) {
				Debug.LogError(string.Format("Game object with tag `{0}' not found!", _tag));
			}

			return null;
		}

		var component = gameObject.GetComponent<T>();

		if (!component) {
			if (!suppressError) {
				Debug.LogError(
						string.Format(
								"Game object with tag `{0}' found but no component of type `{1}' in the game object!"
							,	_tag
							,	typeof(T)
						)
					,	gameObject
				);
			}

			return null;
		}

		return component;
	}

	public T Cached(bool suppressError = false) {
		// Unity's overloaded truth test also treats a destroyed component as missing, so a
		// destroyed cache entry triggers a fresh search.
		if (!_cached) {
			_cached = Find(suppressError);
		}

		return _cached;
	}

	public void ClearCache() {
		_cached = null;
	}
}
