/*
 * Checks the offer wall: points found on resume become PP and are reset, and an open wall takes
 * the next touch.
 */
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
		// Zeroed after crediting, so the next resume finds none.
		Assert.Equal(0, TapjoyPlugin.tapPoints);
	}

	[Fact]
	public void TheOpenOfferWallCoversTheScreenAndThanksOnClose()
	{
		Game.Start(Game.Finished());
		Host.Tap(GameObject.Find("TapjoyButton"));
		Assert.True(TapjoyManager.finder.cached.isViewOpen);
		// The wall takes the touch (and closes), the shop button under it does not.
		Host.Tap(GameObject.Find("ShopButton"));
		Assert.Equal("Home", Game.screen);
		Assert.False(TapjoyManager.finder.cached.isViewOpen);
		Assert.Contains(Localization.Get("TAPJOY_VIEW_CLOSE_MESSAGE"), Game.labels);
	}
}
