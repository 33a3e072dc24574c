/*
 * Checks the treasure box on Home: opening it with a tap, the reward table keyed by a roll and the
 * character level, and the optional video gate before the reward. It also checks the wait before
 * the box shows again, and that the ads network refuses to start without settings.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class TreasureBoxTests
{
	[Theory]
	[InlineData(false, null, true)]
	[InlineData(true, ShowResult.Finished, true)]
	[InlineData(true, ShowResult.Skipped, false)]
	[InlineData(true, null, false)]
	public void OpeningTheBoxGivesItsRewardAtOnceOrAfterAWatchedVideo(bool video, ShowResult? result, bool rewarded)
	{
		TreasureBox box;
		// Restarts with seeds 0, 1, 2 and so on until the box asks for a video exactly when the
		// case wants one. The seed is set after the 2.1-second wait, just before the taps.
		for (int seed = 0; ; seed++) {
			Game.Start(Game.Finished());
			box = TreasureBox.finder.cached;
			Host.Seconds(2.1f);
			Assert.Single(box.GetComponentsInChildren<CleaningParticlesGenerator>());
			Random.InitState(seed);
			Host.Tap(box.gameObject);
			Host.Tap(box.gameObject);
			Host.Seconds(1.5f);
			if (Game.dialog is TreasureBoxDialog == video) break;
		}
		Assert.Equal(1, DialogManager.finder.cached.transform.childCount);
		Assert.NotEqual(-1, Game.Saved("treasure_box", "last_opened_at"));
		Assert.False(box.treasureBoxSprite.enabled);
		if (video) {
			// With a null result no reward follows, as with Skipped.
			Advertisement.nextResult = result;
			Host.Tap(GameObject.Find("OKButton"));
			Host.Seconds(0.5f);
		}
		Assert.False(box.DidShowUnityAds);
		Assert.Equal(rewarded, Game.dialog is TreasureItemDialog);
		Assert.Equal(rewarded, Game.items.Money().count + Game.items.Booster().count > 0);
		if (!rewarded) return;
		Assert.Equal(Game.items.Money().count, Game.Saved("countable_items", "money"));
		Assert.StartsWith("item_", ((TreasureItemDialog)Game.dialog).itemSprite.spriteName);
	}

	[Fact]
	public void AnOpenedBoxIsShownAgainOnlyOnceItsWaitHasPassed()
	{
		Game.Start(Game.Finished());
		var box = TreasureBox.finder.cached;
		System.Action open = () => { Random.InitState(1); Host.Tap(box.gameObject); Host.Seconds(1.5f); Host.Tap(GameObject.Find("CloseButton")); };
		open();
		// Moving the open time back by one full interval makes the wait already over.
		DataFinder.Cached<ITreasureBoxData>().lastOpenedAt -= AppSettingsManager.cachedSettings.treasureBoxInterval;
		Host.Frame();
		Assert.True(box.treasureBoxSprite.enabled);
		Assert.Single(box.GetComponentsInChildren<CleaningParticlesGenerator>());
		open();
		Assert.Equal(12, Game.Saved("countable_items", "money"));
		ShopTests.Tap("ShopButton");
		ShopTests.Tap("ShopBackButton");
		Assert.False(TreasureBox.finder.cached.treasureBoxSprite.enabled);
		// Hidden, the box takes no touch.
		ShopTests.Tap("TreasureBox");
		Host.Seconds(1.5f);
		Assert.Null(Game.dialog);
	}

	[Theory]
	[InlineData(0, 7, false, 0, 9, "item_pp_few")]
	[InlineData(49, 8, false, 0, 9, "item_pp_few")]
	[InlineData(50, 7, false, 1, 0, "item_supagro_one")]
	[InlineData(60, 7, true, 1, 0, "item_supagro_one")]
	[InlineData(80, 7, true, 0, 34, "item_pp_much")]
	[InlineData(95, 7, true, 3, 0, "item_supagro_three")]
	[InlineData(99, 1, true, 3, 0, "item_supagro_three")]
	public void RewardFollowsTheRollAndTheLevel(int roll, int level, bool video, int boosters, int pp, string sprite)
	{
		// From the cases: rolls 0 and 49 give 9 PP without a video, 50 gives one booster without a
		// video, 60 gives the same behind a video, 80 gives 34 PP, and 95 or 99 give three
		// boosters, both behind a video.
		var reward = new TreasureBoxReward(roll, level);
		Assert.Equal(video, reward.IsVideoRequired);
		Assert.Equal(boosters, reward.AmountOfItem);
		Assert.Equal(pp, reward.Pp);
		Assert.Equal(sprite, reward.spriteName);
	}

	[Theory]
	[InlineData(false, "Empty Settings")]
	[InlineData(true, "Invalid Settings")]
	public void AdsNetworkRefusesMissingSettings(bool withSettings, string error)
	{
		Host.Reset(System.IO.Path.GetTempPath());
		var go = new GameObject("Ads");
		go.SetActive(false);
		// Adding the component to an inactive object lets androidSettings be set before the object
		// activates.
		go.AddComponent<UnityAdsNetwork>().androidSettings = withSettings ? new UnityAdsNetwork.Settings() : null;
		go.SetActive(true);
		Assert.Contains(Host.log, line => line.Contains(error));
		// Either failure must keep initialisation from being logged.
		Assert.DoesNotContain(Host.log, line => line.StartsWith("UnityAds: Initialize"));
	}
}
