/*
 * Drives the booster on the field. Each test starts a save on the field screen with a set booster
 * count, taps FlowerFoodButton and moves Host time. A run spends one booster, hides the ways off
 * the field and raises boostFinished between 10.5 and 11.1 seconds. It then opens a dialog that
 * lists the 15 items it grew. The static finished flag is set only by the handler that
 * StartOnTheField attaches, so each test must call that helper first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoostTests
{
	static bool finished;

	/// <summary>The booster button and the ways off the field, hidden while the fever runs.</summary>
	static readonly string[] ways = { "FlowerFoodButton", "FieldBackButton", "HillButton" };

	static void StartOnTheField(int boosters, string items = "")
	{
		// The countable_items table is spliced in by plain text replacement ahead of the "field"
		// key of the save that FieldTests.Save builds. It holds the booster count and one White
		// carrot. If that key text were missing, nothing would be added.
		Game.Start(FieldTests.Save(items).Replace("\"field\"", "\"countable_items\": {\"booster\": " + boosters + ", \"carrot_White\": 1}, \"field\""));
		FieldTests.Tap("FieldButton");
		finished = false;
		// The handler is attached to the manager of the scene just built, and finished is reset
		// before it.
		InstantBoostManager.finder.cached.boostFinished += (s, e) => finished = true;
	}

	[Fact]
	public void ABoosterRunsTheFeverAndGrantsTheFifteenItemsItGrewWhenItEnds()
	{
		StartOnTheField(2);
		FieldTests.Tap("FlowerFoodButton");
		Assert.Equal(1, Game.items.Booster().count);
		Assert.True(FeverManager.finder.cached.isRunning);
		Assert.True(Field.finder.cached.itemGenerator.IsBoosting);
		Assert.True(GameObject.Find("SheepGod").transform.Find("Root").gameObject.activeSelf);
		Assert.All(ways, n => Assert.Null(GameObject.Find(n)));
		// 10.5 seconds is too short and 0.6 more (11.1 in all) is enough, so the boost ends inside
		// that window.
		Host.Seconds(10.5f);
		Assert.False(finished);
		Host.Seconds(0.6f);
		Assert.True(finished);
		Assert.False(FeverManager.finder.cached.isRunning);
		Assert.False(Field.finder.cached.itemGenerator.IsBoosting);
		Assert.All(ways, n => Assert.NotNull(GameObject.Find(n)));
		Assert.IsType<BoostGeneratedItemsDialog>(Game.dialog);
		// The item rows are the labels that start with "x". Substring(1) takes "x3" to 3, and the
		// counts must sum to 15.
		var rows = Game.dialog.GetComponentsInChildren<UILabel>().Where(l => l.text.StartsWith("x")).ToArray();
		Assert.Equal(15, rows.Sum(l => int.Parse(l.text.Substring(1))));
		var orange = Game.items.GetItemCount("carrot_Orange");
		// The one White carrot the save started with is taken off.
		var white = Game.items.GetItemCount("carrot_White") - 1;
		Assert.Equal(15, orange + white);
		// The saved carrots go up by 2 per Orange and 4 per White: 10 Orange and 5 White give 40.
		Assert.Equal(2 * orange + 4 * white, Game.Saved("countable_items", "carrots"));
		Assert.Equal(1, Game.Saved("countable_items", "booster"));
	}

	[Fact]
	public void OnlyKindsThePlayerHadNoneOfAreNew()
	{
		StartOnTheField(1);
		FieldTests.Tap("FlowerFoodButton");
		Host.Seconds(11.1f);
		// The save held one White carrot and no Orange, so a row's New mark is on exactly when its
		// name is Orange Carrot.
		foreach (var row in Game.dialog.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("Boost Item")))
			Assert.Equal(row.Find("Name").GetComponent<UILabel>().text == "Orange Carrot", row.Find("New").gameObject.activeSelf);
	}

	[Fact]
	public void WithoutABoosterNothingHappens()
	{
		StartOnTheField(0);
		FieldTests.Tap("FlowerFoodButton");
		Assert.False(FeverManager.finder.cached.isRunning);
		// With zero boosters the tap starts no fever and grows no field items.
		Assert.Empty(Field.finder.cached.items);
	}

	[Fact]
	public void HarvestingWaitsForTheBoost()
	{
		// The save also holds an Orange item on Holder 5, built by FieldTests.Item.
		StartOnTheField(1, FieldTests.Item("5", "Orange", 100));
		Host.Seconds(1);
		FieldTests.Tap("CloseButton");
		FieldTests.Tap("FlowerFoodButton");
		// During the boost, a tap on Holder 5 harvests nothing. After the boost and its dialog,
		// the same tap adds 2 carrots.
		FieldTests.Tap("Holder 5");
		Assert.Equal(0, Game.items.GetItemCount("carrot_Orange"));
		Host.Seconds(11.1f);
		FieldTests.Tap("CloseButton");
		var before = Game.items.GetItemCount("carrots");
		FieldTests.Tap("Holder 5");
		Assert.Equal(before + 2, Game.items.GetItemCount("carrots"));
	}
}
