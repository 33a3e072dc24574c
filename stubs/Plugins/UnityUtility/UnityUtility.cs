// Stand-in for the UnityUtility library: a shared component instance, a typed Instantiate and Transform.Reset.
using UnityEngine;

namespace UnityUtility
{
	/// <summary>The shared T, made on an object of its own when there is none (or it was destroyed).</summary>
	public static class SingletonMonoBehaviour<T> where T : MonoBehaviour
	{
		static T _instance;

		public static T SharedInstance
		{
			get {
				if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return _instance;
			}
		}
	}

	public static class InstantiateUtilities
	{
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Object.Instantiate(original);
		}
	}

	public static class TransformExtensions
	{
		/// <summary>Back to local origin, no rotation, unit scale.</summary>
		public static void Reset(this Transform t)
		{
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
	}
}
