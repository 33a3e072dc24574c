/*
 * Static helpers that log, then forward events and screen views to the shared GoogleAnalytics
 * singleton. The bundle version is set on it before each call.
 */
using UnityEngine;

public static class GA
{
    /// <summary>
    /// When omitted, the label is empty and the value is 0.
    /// </summary>
    public static void TrackEvent(string category, string action, string label = "", int value = 0)
    {
        Debug.Log (string.Format("GA.TrackEvent: {0}, {1}, {2}, {3}", category, action, label, value));
        var ga = UnityUtility.SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance;
        ga.appversion = BundleVersion.bundleVersion;
        ga.Analytics.TrackEvent (category, label, action, value);
    }

    public static void TrackAppview(string contentDescription)
    {
        Debug.Log (string.Format("GA.TrackEvent: {0}", contentDescription));
        var ga = UnityUtility.SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance;
        ga.appversion = BundleVersion.bundleVersion;
        ga.Analytics.TrackAppview(contentDescription);
    }
}
