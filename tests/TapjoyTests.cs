using UnityEngine;
using Xunit;

public class TapjoyTests
{
	[Fact]
	public void PointsFoundOnResumeAreCreditedAsPP()
	{
		Game.Start(Game.Finished());
		TapjoyPlugin.tapPoints = 500;
		Host.Pause();
		Host.Resume();
		Assert.Contains("You have received 500 PP!", Game.labels);
		Assert.Equal(500, Game.Saved("countable_items", "money"));
		Assert.Equal(0, TapjoyPlugin.tapPoints);
	}

	[Fact]
	public void TheOpenOfferWallHoldsBackTheInterstitialAndThanksOnClose()
	{
		Game.Start(Game.Finished());
		PlayerPrefs.SetInt("adCount", 5);
		Host.Tap(GameObject.Find("TapjoyButton"));
		Assert.True(TapjoyManager.finder.cached.isViewOpen);
		Host.Tap(GameObject.Find("ShopButton"));
		Host.Tap(GameObject.Find("ShopBackButton"));
		Assert.Equal(5, PlayerPrefs.GetInt("adCount", 0));
		Host.Tap(GameObject.Find("TapjoyOfferWall"));
		Assert.False(TapjoyManager.finder.cached.isViewOpen);
		Assert.Contains(Localization.Get("TAPJOY_VIEW_CLOSE_MESSAGE"), Game.labels);
	}
}
