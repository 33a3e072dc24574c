/*
 * Boot and six shop round trips log the interstitial twice, at boot and at the fifth return. The
 * adCount pref reaches 7, one for boot and one per return, and the interstitial state machine ends
 * in None.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InterstitialTests
{
	[Fact]
	public void BootingToHomeAndEveryFifthReturnShowTheInterstitial()
	{
		Game.Start(Game.Finished());
		for (int i = 0; i < 6; i++) {
			Host.Tap(GameObject.Find("ShopButton"));
			Host.Tap(GameObject.Find("ShopBackButton"));
		}
		Assert.Equal(2, Host.log.Count(line => line == "GoogleAds: load and show interstitial"));
		Assert.Equal("None", GameObject.FindWithTag("AdMobInterstitials").GetComponent<StateManager>().currentStateName);
		Assert.Equal(7, PlayerPrefs.GetInt("adCount", 0));
	}
}
