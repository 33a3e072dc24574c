using UnityEngine;
using Xunit;

public class FeedingTests
{
	/// <summary>Starts Home on a finished save with these carrots (and more), taps the basket and waits for the meal.</summary>
	public static void Feed(int carrots, string more = "")
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"carrots\": " + carrots + more));
		Host.Tap(GameObject.Find("Basket"));
		Host.Seconds(4f);
	}

	[Fact]
	public void TappingTheBasketFeedsTheRabbitWhichWalksOff()
	{
		Feed(5, "}");
		Assert.Equal("Walk", Character.finder.cached.ai.stateManager.currentStateName);
		Assert.Equal(4, Game.Saved("countable_items", "carrots"));
		Assert.Equal(10, Game.Saved("character", "exp"));
		Assert.Equal(4, CageCarrotSpawner.finder.cached.Seeds.Count);
		Assert.Equal(0.1f, GameObject.Find("ExpBar").GetComponent<UIProgressBar>().value, 3);
		Assert.Null(Game.dialog);
	}

	[Theory]
	[InlineData(0, "R0", 0, 1, 0, 1, 0)]
	[InlineData(5, "R0", 1, 1, 4, 1, 20)]
	[InlineData(30, "R0", 0, 1, 20, 2, 0)]
	[InlineData(30, "R2", 0, 1, 25, 2, 0)]
	[InlineData(500, "R0", 0, 1, 490, 2, 0)]
	[InlineData(30, "R0", 0, 50, 20, 50, 0)]
	public void MealFollowsTheStockAndStopsAtTheNextLevel(int carrots, string basket, int doubleExp, int level, int left, int newLevel, int exp)
	{
		Feed(carrots, ", \"doubleExp\": " + doubleExp + "}, \"cage_items\": {\"Basket\": {\"current\": \"" + basket + "\"}}, \"character\": {\"level\": " + level + "}");
		Assert.Equal(left, Game.items.Carrots().count);
		Assert.Equal(newLevel, Character.finder.cached.levelManager.level);
		Assert.Equal(exp, Character.finder.cached.levelManager.exp);
		Assert.Equal(Mathf.Min(left, 40), CageCarrotSpawner.finder.cached.Seeds.Count);
		Assert.Contains(newLevel == 50 ? "MAX" : newLevel.ToString(), Game.labels);
	}

	[Fact]
	public void LockedBasketIgnoresTaps()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"carrots\": 5}"));
		Basket.finder.cached.touchLocker.Lock(this);
		Host.Tap(GameObject.Find("Basket"));
		Assert.NotEqual("GoBasket", Character.finder.cached.ai.stateManager.currentStateName);
	}
}
