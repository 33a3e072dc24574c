/*
 * Starts the game from login-bonus saves and checks the streak and total day counts, the money and
 * booster rewards, and the dialogs shown on boot and on resume.
 */
using System;
using UnityEngine;
using Xunit;

public class LoginBonusTests
{
	static string Save(DateTime? last, int streak = 0, int total = 0)
	{
		// A missing last login is written as -1, otherwise as DateTime.ToBinary; the tutorial is
		// saved as finished.
		return "{\"tutorial\": {\"progress\": 100}, \"login_bonus\": {\"last_updated_at\": " + (last.HasValue ? last.Value.ToBinary() : -1)
			+ ", \"continous_login_days\": " + streak + ", \"total_login_days\": " + total + "}}";
	}

	/// <summary>The last 05:00 UTC, when the login day rolled over.</summary>
	static DateTime rollOver { get { return DateTime.UtcNow.AddHours(-5).Date.AddHours(5); } }

	[Fact]
	public void BackAfterThreeDaysOnTheTenthDayGetsTheAbsenceThenTheCumulativeBonus()
	{
		Game.Start(Save(DateTime.UtcNow.AddDays(-3), 4, 9));
		Assert.Contains("Welcome back after 3 days! You get 1 booster.", Game.labels);
		Host.Tap(GameObject.Find("CloseButton"));
		Assert.Contains("10 login days in total! You get 3 boosters.", Game.labels);
		Host.Tap(GameObject.Find("CloseButton"));
		Assert.Null(Game.dialog);
		Assert.Equal(4, Game.Saved("countable_items", "booster"));
		// The three-day absence resets the streak to zero; 1 absence booster plus 3 cumulative
		// boosters makes 4.
		Assert.Equal(0, Game.Saved("login_bonus", "continous_login_days"));
	}

	[Theory]
	[InlineData("", true)]
	[InlineData("PurchasableItems", false)]
	[InlineData("ComeBackToHome", false)]
	public void ResumingOnANewDayGrantsTheStreakBonusExceptOnPurchasableItemsOrDuringAnInterstitial(string where, bool granted)
	{
		Game.Start(Game.Finished());
		DataFinder.Cached<ILoginBonusData>().lastUpdatedAt = DateTime.UtcNow.AddDays(-1);
		// Being on the PurchasableItems screen, or in the interstitial's ComeBackToHome state,
		// holds the bonus back on resume.
		if (where == "PurchasableItems") ScreenManager.finder.cached.GoTo(where);
		if (where == "ComeBackToHome") GameObject.FindWithTag("AdMobInterstitials").GetComponent<StateManager>().ChangeState(where);
		Host.Pause();
		Host.Resume();
		Host.Frames(2);
		Assert.Equal(granted, Game.dialog is LoginBonusDialog);
		Assert.Equal(granted ? 10 : 0, Game.items.GetItem("money").count);
	}

	/// <param name="minutes">How long before the last roll-over the last login was; null: never.</param>
	[Theory]
	[InlineData(null, 0, 0, 1, 1, 10, 0)]
	[InlineData(0, 3, 3, 3, 3, 0, 0)]
	[InlineData(1, 5, 5, 6, 6, 50, 0)]
	[InlineData(1441, 5, 9, 0, 10, 0, 4)]
	public void FirstLoginSameDayNextDayAndAbsence(int? minutes, int streak, int total, int streakAfter, int totalAfter, int money, int boosters)
	{
		// Counted from the last 05:00 UTC: 0 minutes before it is still the same login day and
		// changes nothing, 1 minute before is the previous day and extends 5 to 6, and 1441
		// minutes is more than a day before, so the streak drops to 0 while the total still rises
		// from 9 to 10.
		var last = minutes.HasValue ? rollOver.AddMinutes(-minutes.Value) : (DateTime?)null;
		Game.Start(Save(last, streak, total));
		var data = DataFinder.Cached<ILoginBonusData>();
		Assert.Equal(streakAfter, data.continuousLoginDays);
		Assert.Equal(totalAfter, data.totalLoginDays);
		Assert.Equal(money, Game.items.GetItem("money").count);
		Assert.Equal(boosters, Game.items.GetItem("booster").count);
		// In every case the stored login time is moved on, even when no bonus is due.
		Assert.NotEqual(last, data.lastUpdatedAt);
	}
}
