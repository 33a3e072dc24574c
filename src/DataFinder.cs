/*
 * Finds data components on GameObjects tagged "Data" and keeps a per-type cache in front of that
 * search.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public static class DataFinder {
    private static Dictionary<Type, object> _cached =
    	new Dictionary<Type, object>();

	/// <summary>
	/// Returns the component assignable to T from the first tagged object that has one. If no
	/// object has one, it logs an error and returns null.
	/// </summary>
	public static T Find<T>() where T : class {
		T data = GameObject.FindGameObjectsWithTag("Data")
			.Select(go => new {
				go = go,
				data = go.GetComponent(typeof(T)) as T
			}).Where(a => a.data != null)
			.Select(a => a.data)
			.FirstOrDefault();
		if (data == null) {
			Debug.LogError(String.Format(
				"Data `{0}' not found!", typeof(T)));
		}
		return data;
	}

    /// <summary>
    /// Uses Find as the factory for the type's cache entry.
    /// </summary>
    public static T Cached<T>() where T : class {
        return (T)_cached.SetDefault(typeof(T), Find<T>);
    }
}
