using System.Linq;
using UnityEngine;

/// <summary>
/// Finds components by an interface they implement.
/// </summary>
public static class ComponentInterfaceExtensions {
	public static T GetInterface<T>(this Component component) where T : class {
		return component.GetComponent(typeof(T)) as T;
	}

	/// <summary>
	/// Includes inactive children, such as the states of a StateManager that are not current.
	/// </summary>
	public static T[] GetInterfacesInChildren<T>(this Component component) where T : class {
		return component.GetComponentsInChildren<Component>(true).OfType<T>().ToArray();
	}
}
