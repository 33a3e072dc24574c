/*
 * Boot, and then a tap on FieldButton, must each leave hits in the tracker's list: an appview for
 * Home, an event naming Home and Field, and an appview for Field.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
	[Fact]
	public void ScreenChangesAndTrackedClicksReachGoogleAnalytics()
	{
		Game.Start(Game.Finished());
		Assert.Contains(GoogleAnalyticsTracker.hits, h => h.StartsWith("Appview: Home"));
		Host.Tap(GameObject.Find("FieldButton"));
		Assert.Equal("Field", Game.screen);
		Assert.Contains(GoogleAnalyticsTracker.hits, h => h.StartsWith("Event: Home, Field, , 0"));
		Assert.Contains(GoogleAnalyticsTracker.hits, h => h.StartsWith("Appview: Field"));
	}
}
