/*
 * Starts the game from saves whose last litter clean lies a chosen number of hours back. It then
 * checks the litter count, the reward for cleaning and the clock that cleaning restarts.
 */
using System;
using UnityEngine;
using Xunit;

public class LitterBoxTests
{
	static string Save(double hours)
	{
		// The clean time is stored as DateTime.ToBinary of the current UTC time minus the given
		// hours, so Save(13) reads as cleaned 13 hours ago.
		return Game.Finished(", \"fun\": {\"last_clean_time\": " + DateTime.UtcNow.AddHours(-hours).ToBinary() + "}");
	}

	[Fact]
	public void CleaningTheLitterBoxRemovesOneLitterAndPaysTwiceTheOrnament()
	{
		Game.Start(Save(13));
		Assert.True(GameObject.Find("Fun2") && !GameObject.Find("Fun3"));
		FieldTests.Tap("Ornament");
		Assert.Equal(1, Game.Saved("fun", "count"));
		Assert.Equal(2, Game.Saved("countable_items", "money"));
		Assert.True(DateTime.UtcNow - DateTime.FromBinary(Game.Saved("fun", "last_clean_time")) < TimeSpan.FromMinutes(1));
		Assert.Contains("+2PP", Game.labels);
		Assert.NotNull(GameObject.Find("Particles(Clone)"));
		Assert.True(GameObject.Find("Fun1") && !GameObject.Find("Fun2"));
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(4, 1)]
	[InlineData(40, 3)]
	public void OneLitterPerSixHoursAtMostThree(double hours, int litter)
	{
		Game.Start(Save(hours));
		// Forty hours is past three litters' worth, so the count is capped at three.
		Assert.Equal(litter, DataFinder.Cached<IFunData>().funCount);
	}

	[Fact]
	public void WithNoLitterTheFirstRunOnlyStartsTheClockAndATapDoesNothing()
	{
		Game.Start(Game.Finished());
		Assert.NotNull(DataFinder.Cached<IFunData>().lastCleanTime);
		FieldTests.Tap("Ornament");
		Assert.Equal(0, Game.items.Money().count);
		Assert.Null(GameObject.Find("Particles(Clone)"));
	}
}
