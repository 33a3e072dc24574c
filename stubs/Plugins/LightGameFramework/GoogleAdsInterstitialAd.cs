// Stand-in for LightGameFramework's Google Ads interstitial: enabling it asks for an ad, which cannot load here, so it finishes on the next frame.
using System;
using UnityEngine;

namespace LightGameFramework.GoogleAds
{
	public class GoogleAdsInterstitialAd : MonoBehaviour
	{
		bool _pending;

		public event EventHandler OnInterstitialFinished;

		void OnEnable()
		{
			Debug.Log("GoogleAds: load and show interstitial");
			_pending = true;
		}

		void Update()
		{
			if (!_pending) return;
			_pending = false;
			Debug.Log("GoogleAds: interstitial failed to load");
			if (OnInterstitialFinished != null) OnInterstitialFinished(this, EventArgs.Empty);
		}
	}
}
