/*
 * Covers feeding at Home. Feed boots a finished save, taps the basket and waits 4 seconds. The
 * tests check the carrots left, the saved exp and level, the seeds in the cage, the exp bar, the
 * level-up dialog, a walk started from a walk's callback and a locked basket.
 */
using UnityEngine;
using Xunit;

public class FeedingTests
{
	/// <summary>Starts Home on a finished save with these carrots (and more), taps the basket and waits for the meal.</summary>
	public static void Feed(int carrots, string more = "")
	{
		// The countable_items table is left open here, so more must close it with "}", with its
		// own keys before or after.
		Game.Start(Game.Finished(", \"countable_items\": {\"carrots\": " + carrots + more));
		Host.Tap(GameObject.Find("Basket"));
		Host.Seconds(4f);
	}

	[Fact]
	public void TappingTheBasketFeedsTheRabbitWhichWalksOff()
	{
		Feed(5, "}");
		Assert.Equal("Walk", Character.finder.cached.ai.stateManager.currentStateName);
		// One meal from 5 carrots leaves 4 carrots, 10 exp and an exp bar at 0.1, and it opens no
		// dialog.
		Assert.Equal(4, Game.Saved("countable_items", "carrots"));
		Assert.Equal(10, Game.Saved("character", "exp"));
		Assert.Equal(4, CageCarrotSpawner.finder.cached.Seeds.Count);
		Assert.Equal(0.1f, GameObject.Find("ExpBar").GetComponent<UIProgressBar>().value, 3);
		Assert.Null(Game.dialog);
	}

	[Fact]
	public void AWalkStartedWhenTheLastOneStopsReportsItsOwnStop()
	{
		Game.Start(Game.Finished());
		var rabbit = Character.finder.cached;
		var start = rabbit.transform.position;
		var stopped = false;
		// The first walk's callback starts a walk back to start, and the inner callback must fire
		// within 3 frames.
		rabbit.walk.WalkTo(start + Vector3.up * 0.001f, () => rabbit.walk.WalkTo(start, () => stopped = true));
		Host.Frames(3);
		Assert.True(stopped);
	}

	/// <summary>
	/// The columns are carrots, basket, doubleExp, level, carrots left, new level and exp. With 5
	/// carrots and doubleExp the exp is 20, not 10. From 30 carrots the meal stops at level 2 with
	/// 0 exp, leaving 20 with R0 or 25 with R2. At level 50 the meal leaves 20, exp reaches 100 and
	/// the label shows MAX.
	/// </summary>
	[Theory]
	[InlineData(0, "R0", 0, 1, 0, 1, 0)]
	[InlineData(5, "R0", 1, 1, 4, 1, 20)]
	[InlineData(30, "R0", 0, 1, 20, 2, 0)]
	[InlineData(30, "R2", 0, 1, 25, 2, 0)]
	[InlineData(500, "R0", 0, 1, 490, 2, 0)]
	[InlineData(30, "R0", 0, 50, 20, 50, 100)]
	public void MealFollowsTheStockAndStopsAtTheNextLevel(int carrots, string basket, int doubleExp, int level, int left, int newLevel, int exp)
	{
		Feed(carrots, ", \"doubleExp\": " + doubleExp + "}, \"cage_items\": {\"Basket\": {\"current\": \"" + basket + "\"}}, \"character\": {\"level\": " + level + "}");
		Assert.Equal(left, Game.items.Carrots().count);
		Assert.Equal(newLevel, Character.finder.cached.levelManager.level);
		Assert.Equal(exp, Character.finder.cached.levelManager.exp);
		Assert.Equal(newLevel > level, Game.dialog is LevelUpDialog);
		// The cage shows at most 40 seeds: 490 carrots left give 40.
		Assert.Equal(Mathf.Min(left, 40), CageCarrotSpawner.finder.cached.Seeds.Count);
		Assert.Contains(newLevel == 50 ? "MAX" : newLevel.ToString(), Game.labels);
	}

	[Fact]
	public void LockedBasketIgnoresTaps()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"carrots\": 5}"));
		// The test object itself holds the lock, so the tap must not send the rabbit to GoBasket.
		Basket.finder.cached.touchLocker.Lock(this);
		Host.Tap(GameObject.Find("Basket"));
		Assert.NotEqual("GoBasket", Character.finder.cached.ai.stateManager.currentStateName);
	}
}
