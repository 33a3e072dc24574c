// Stand-in for the Google Analytics plugin: tracked hits are logged and kept in GoogleAnalyticsTracker.hits; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public string appversion;

	GoogleAnalyticsTracker _analytics;

	public GoogleAnalyticsTracker Analytics { get { return _analytics ?? (_analytics = new GoogleAnalyticsTracker(this)); } }
}

public class GoogleAnalyticsTracker
{
	/// <summary>Every hit tracked, e.g. "Event: Shop, Buy, Carrot, 1 (1.0)" or "Appview: Home (1.0)".</summary>
	public static readonly List<string> hits = new List<string>();

	readonly GoogleAnalytics owner;

	public GoogleAnalyticsTracker(GoogleAnalytics owner)
	{
		this.owner = owner;
	}

	/// <summary>The plugin takes the label before the action.</summary>
	public void TrackEvent(string category, string label, string action, int value)
	{
		Track(string.Format("Event: {0}, {1}, {2}, {3}", category, action, label, value));
	}

	public void TrackAppview(string contentDescription)
	{
		Track("Appview: " + contentDescription);
	}

	void Track(string hit)
	{
		hit += " (" + owner.appversion + ")";
		hits.Add(hit);
		Debug.Log("GoogleAnalytics: " + hit);
	}
}
