// Stand-in for the Tapjoy plugin: the offer wall is a full-screen view (an object in front of the scene that covers it, closed by tapping it); the point balance is tapPoints (0 unless a test sets it).
using System;
using UnityEngine;

public enum TapjoyViewType { FULL_SCREEN_AD }

public static class TapjoyPlugin
{
	/// <summary>Test hook: the user's point balance that GetTapPoints reports.</summary>
	public static int tapPoints;

	public static event Action<int> getTapPointsSucceeded;
	public static event Action<TapjoyViewType> viewOpened;
	public static event Action<TapjoyViewType> viewClosed;

	public static void ShowOffers()
	{
		Debug.Log("Tapjoy: ShowOffers");
		var wall = new GameObject("TapjoyOfferWall");
		wall.transform.position = new Vector3(0f, 0f, -10f);
		wall.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
		wall.AddComponent<TapjoyOfferWall>();
		Raise(ref viewOpened, TapjoyViewType.FULL_SCREEN_AD);
	}

	public static void GetTapPoints()
	{
		Debug.Log("Tapjoy: GetTapPoints -> " + tapPoints);
		Raise(ref getTapPointsSucceeded, tapPoints);
	}

	public static void SpendTapPoints(int points)
	{
		Debug.Log("Tapjoy: SpendTapPoints " + points);
		tapPoints -= points;
	}

	internal static void CloseOffers()
	{
		Debug.Log("Tapjoy: offer wall closed");
		Raise(ref viewClosed, TapjoyViewType.FULL_SCREEN_AD);
	}

	static void Raise<T>(ref Action<T> handlers, T value)
	{
		if (handlers == null) return;
		foreach (Action<T> handler in handlers.GetInvocationList()) {
			// Handlers of objects destroyed with their scene are dropped, as a scene reload drops their plugin callbacks.
			var owner = handler.Target as UnityEngine.Object;
			if (!ReferenceEquals(owner, null) && owner == null) handlers -= handler;
			else handler(value);
		}
	}
}

/// <summary>The open offer wall; the player closes it by tapping it.</summary>
public class TapjoyOfferWall : MonoBehaviour
{
	void OnClick()
	{
		Destroy(gameObject);
		TapjoyPlugin.CloseOffers();
	}
}
