using UnityEngine;

public static class Vector3Extensions {
	/// <summary>
	/// The same vector with x replaced.
	/// </summary>
	public static Vector3 ReplaceX(this Vector3 v, float x) {
		v.x = x;
		return v;
	}
}
