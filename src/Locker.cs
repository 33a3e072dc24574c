using System.Collections.Generic;

/// <summary>
/// Locked while any owner holds a lock; each owner unlocks with the key it locked with.
/// </summary>
public class Locker {
	private HashSet<object> _keys = new HashSet<object>();

	public bool isLocked {
		get { return _keys.Count > 0; }
	}

	public void Lock(object key) {
		_keys.Add(key);
	}

	public void Unlock(object key) {
		_keys.Remove(key);
	}
}
