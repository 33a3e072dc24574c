// Stand-in for the Tapjoy plugin: no offer wall opens; the point balance is tapPoints (0 unless a test sets it).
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
	}

	public static void GetTapPoints()
	{
		Debug.Log("Tapjoy: GetTapPoints -> " + tapPoints);
		if (getTapPointsSucceeded == null) return;
		foreach (Action<int> handler in getTapPointsSucceeded.GetInvocationList()) {
			// Handlers of objects destroyed with their scene are dropped, as a scene reload drops their plugin callbacks.
			var owner = handler.Target as UnityEngine.Object;
			if (!ReferenceEquals(owner, null) && owner == null) getTapPointsSucceeded -= handler;
			else handler(tapPoints);
		}
	}

	public static void SpendTapPoints(int points)
	{
		Debug.Log("Tapjoy: SpendTapPoints " + points);
		tapPoints -= points;
	}
}
