// Stand-in for the native review-request dialog: Show opens it (an object in the scene) until a test answers with Respond.
using System;
using UnityEngine;

public class ReviewRequestContext
{
	public string title;
	public string message;
	public string rate;
	public string remind;
	public string decline;
}

public class ReviewRequestWindow : MonoBehaviour
{
	public enum UserResponse { Rate, Never, Later }

	static ReviewRequestWindow current;

	Action<UserResponse> callback;

	public static bool isOpen { get { return current != null; } }

	public static void Show(ReviewRequestContext context, Action<UserResponse> callback)
	{
		Debug.Log(string.Format("ReviewRequest: {0} / {1} [{2}] [{3}] [{4}]", context.title, context.message, context.rate, context.remind, context.decline));
		current = new GameObject("ReviewRequestWindow").AddComponent<ReviewRequestWindow>();
		current.callback = callback;
	}

	/// <summary>Test hook: the user taps a button of the open window.</summary>
	public static void Respond(UserResponse response)
	{
		var window = current;
		if (window == null) throw new InvalidOperationException("No review request window is open.");
		current = null;
		Destroy(window.gameObject);
		Debug.Log("ReviewRequest: " + response);
		window.callback(response);
	}
}
