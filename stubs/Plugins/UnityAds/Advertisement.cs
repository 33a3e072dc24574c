// Stand-in for the Unity Ads SDK: ready once initialized; no video can play, so Show reports Failed unless a test set nextResult.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Skipped, Finished, Failed }

	public class ShowOptions
	{
		public bool pause { get; set; }
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>Test hook: the result the next Show reports (used once).</summary>
		public static ShowResult? nextResult;

		public static bool isSupported { get { return true; } }

		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log(string.Format("UnityAds: Initialize {0} testMode={1}", appId, testMode));
			initialized = true;
		}

		public static bool isReady(string zoneId)
		{
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			var result = nextResult ?? ShowResult.Failed;
			nextResult = null;
			Debug.Log(string.Format("UnityAds: Show {0} -> {1}", zoneId, result));
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
