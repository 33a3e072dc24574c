/*
 * Plays the tutorial through its phases and checks its locks and arrow. Progress is saved as a
 * phase number: 10, 20, 25, 30, 40, 50, 60 and finally 100. Phase checks the saved number, the
 * screen, a localized label and the arrow's target after one frame. Ok closes the top dialog, and
 * WaitFor advances game time a second at a time until a condition holds. The state read here is
 * the cached tutorial data, the arrow and the lock states of the Home buttons.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static void Tap(string name) { Host.Tap(GameObject.Find(name)); }

	static int progress { get { return DataFinder.Cached<ITutorialData>().progress; } }

	static Transform arrow { get { return TutorialArrow.finder.cached.target; } }

	/// <summary>Taps the top dialog's button, as the player closes it.</summary>
	static void Ok()
	{
		// Dialogs have an OKButton or else a CloseButton; Transform.Find gives null for a missing
		// child, so ?? falls back to the other.
		var button = Game.dialog.transform.Find("OKButton") ?? Game.dialog.transform.Find("CloseButton");
		Host.Tap(button.gameObject);
	}

	static void Phase(int order, string screen, string key, string arrowAt)
	{
		// One frame passes first, so the last tap's changes have been applied before they are read
		// back.
		Host.Frame();
		Assert.Equal(order, Game.Saved("tutorial", "progress"));
		Assert.Equal(screen, Game.screen);
		if (key != null) Assert.Contains(Localization.Get(key), Game.labels);
		// The arrow is null when it has no target, and then null is expected.
		Assert.Equal(arrowAt, arrow ? arrow.name : null);
	}

	static void WaitFor(Func<bool> seen, Action meanwhile = null)
	{
		// The limit is 90 seconds of real time, not game time. Each step advances one game second
		// and runs meanwhile, such as closing dialogs. The final assert fails if the condition
		// never came.
		for (var clock = Stopwatch.StartNew(); !seen() && clock.Elapsed.TotalSeconds < 90;) {
			Host.Seconds(1);
			if (meanwhile != null) meanwhile();
		}
		Assert.True(seen());
	}

	[Fact]
	public void ANewSavePlaysTheTutorialFromItsFirstPhaseToTheLast()
	{
		Game.Start();
		Phase(10, "Home", "TUTORIAL_GO_TO_FIELD", "FieldButton");
		Assert.Equal(100, Game.items.Money().count);
		Ok();
		Tap("FieldButton");
		Phase(20, "Field", "TUTORIAL_HARVEST_WOOL", "Field");
		Ok();
		// Carrots ripen a minute after they grow: five minutes skipped on the debug panel, the player harvests.
		Host.ClickGui("5 分");
		Host.Frames(2);
		Tap("Holder 1");
		Assert.IsType<CarrotDialog>(Game.dialog);
		Ok();
		// A found carrot keeps the player on the Field until there are 15 carrots.
		Phase(20, "Field", null, "Field");
		Assert.Null(Game.dialog);
		// Holders 2 to 9 are tapped until progress leaves 20, closing any carrot dialog along the
		// way.
		for (int i = 2; i <= 9 && progress == 20; i++) {
			Tap("Holder " + i);
			if (Game.dialog is CarrotDialog) Ok();
		}
		Phase(25, "Field", "TUTORIAL_FEVER", "FlowerFoodButton");
		Assert.Equal(1, Game.items.Booster().count);
		Ok();
		Tap("FlowerFoodButton");
		WaitFor(() => progress == 30);
		Assert.True(Game.items.Carrots().count >= 30);
		Phase(30, "Field", "TUTORIAL_GO_BACK_TO_CAGE", "FieldBackButton");
		Ok();
		Assert.IsType<BoostGeneratedItemsDialog>(Game.dialog);
		Ok();
		Tap("FieldBackButton");
		Phase(40, "Home", "TUTORIAL_PLAY_WITH_BALL", "Basket");
		Ok();
		Tap("Basket");
		WaitFor(() => Game.labels.Contains(Localization.Get("TUTORIAL_PLAY_WITH_BALL2")));
		Ok();
		// Phase 50 opens no dialog of its own over the level-up dialog still open.
		Assert.IsType<LevelUpDialog>(Game.dialog);
		Ok();
		Phase(50, "Home", null, "ShopButton");
		// The order is field, shop, collection, so in phase 50 only the shop is open.
		Assert.Equal("Locked Unlocked Locked", Locks());
		Tap("ShopButton");
		Phase(50, "Shop", null, "CageItemsButton");
		Assert.Equal("Locked", TutorialHelper.shopRoomButton.cached.currentStateName);
		Tap("CageItemsButton");
		// Tapping the arrow's target, the item the phase points at, asks for confirmation.
		Host.Tap(arrow.gameObject);
		Assert.IsType<ConfirmationDialog>(Game.dialog);
		Ok();
		Phase(50, "CageItems", null, "CageItemsBackButton");
		Tap("CageItemsBackButton");
		Phase(50, "Shop", null, "ShopBackButton");
		Tap("ShopBackButton");
		Phase(60, "Home", "TUTORIAL_EVOLUTION", "Basket");
		Assert.Equal("Locked Locked Locked", Locks());
		Ok();
		Tap("Basket");
		WaitFor(() => Game.screen == "CharacterDetail", () => { if (Game.dialog) Ok(); });
		Assert.Equal("Clown", DataFinder.Cached<ICharacterData>().current);
		Assert.Null(arrow);
		Tap("BackButton");
		Phase(60, "Home", "TUTORIAL_EVOLUTION2", null);
		Ok();
		WaitFor(() => progress == 100, () => { if (Game.dialog) Ok(); });
		Assert.Equal(100, Game.Saved("tutorial", "progress"));
		Assert.Equal("Home", Game.screen);
		Assert.False(TreasureBox.finder.cached.treasureBoxSprite.enabled);
		Assert.Equal("Unlocked Unlocked Unlocked", Locks());
		// Past the tutorial the Field offers the ads dialog, once the login bonus is closed.
		while (Game.dialog) Ok();
		Tap("FieldButton");
		Host.Seconds(1);
		Assert.IsType<AdDialog>(Game.dialog);
	}

	[Fact]
	public void ARestartResumesAtTheSavedPhase()
	{
		Game.Start();
		Tap("OKButton");
		Tap("FieldButton");
		Assert.Equal(20, Game.Saved("tutorial", "progress"));
		Game.Restart();
		Assert.Equal("Field", Game.screen);
		Assert.Contains(Localization.Get("TUTORIAL_HARVEST_WOOL"), Game.labels);
		Assert.Equal(20, progress);
	}

	[Fact]
	public void BootWithDisableTutorialGoesHome()
	{
		// Each run gets its own save directory under the temp path, so no earlier save is found.
		Game.path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.Reset(Game.path);
		var boot = Resources.Load<GameObject>("Screens/Boot").GetComponent<BootScreen>();
		// disableTutorial is a non-public field of the boot prefab, set by reflection before the
		// scene is built from it.
		typeof(BootScreen).GetField("disableTutorial", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(boot, true);
		Scene.Build();
		Host.Frames(3);
		Assert.Equal("Home", Game.screen);
		Assert.Null(Game.dialog);
		Assert.Null(arrow);
		// Progress stays 0: the tutorial is skipped, not marked finished.
		Assert.Equal(0, progress);
	}

	[Theory]
	[InlineData("ShopButton")]
	[InlineData("HelpButton")]
	public void TheArrowSnapsToATagOrANameWithItsOffsetAndHides(string target)
	{
		Game.Start(Game.Finished());
		var tutorialArrow = TutorialArrow.finder.cached;
		var button = GameObject.Find(target).transform;
		// The 80-unit offset is in the arrow's parent space, so in world space it is scaled by the
		// parent's lossyScale.y.
		tutorialArrow.ShowWithSnap(target, Vector3.up * 80f);
		Host.Frame();
		Assert.Same(button, arrow);
		Assert.True(tutorialArrow.arrow.activeSelf);
		Assert.Equal(button.position.x, tutorialArrow.transform.position.x, 4);
		Assert.Equal(button.position.y + 80f * tutorialArrow.transform.parent.lossyScale.y, tutorialArrow.transform.position.y, 4);
		tutorialArrow.Hide();
		Assert.False(tutorialArrow.arrow.activeSelf);
		// A name that matches nothing leaves the arrow hidden.
		tutorialArrow.ShowWithSnap("NoSuchObject");
		Assert.False(tutorialArrow.arrow.activeSelf);
		var other = new GameObject("Target").transform;
		other.position = new Vector3(0.5f, 0.25f, 0f);
		tutorialArrow.ShowWithSnap(other);
		Assert.Equal(0.5f, tutorialArrow.transform.position.x, 4);
		Assert.Equal(0.25f, tutorialArrow.transform.position.y, 4);
		UnityEngine.Object.Destroy(other.gameObject);
		// Once its target is destroyed, the arrow is hidden within two frames.
		Host.Frames(2);
		Assert.False(tutorialArrow.arrow.activeSelf);
	}

	static string Locks()
	{
		// Joined with spaces in the order field, shop, collection. An empty or null state name
		// leaves an empty field, which is why the new-save case starts with a space.
		return string.Join(" ", TutorialHelper.fieldButton.cached.currentStateName, TutorialHelper.shopButton.cached.currentStateName,
			TutorialHelper.collectionButton.cached.currentStateName);
	}

	[Fact]
	public void EachPhaseLocksTheHomeButtonsItKeepsThePlayerFromAndUnlocksThemOnLeaving()
	{
		Game.Start();
		Assert.Equal(" Locked Locked", Locks());
		Host.Tap(GameObject.Find("ShopButton"));
		Assert.Equal("Home", Game.screen);
		Game.Start("{\"tutorial\": {\"progress\": 40}}");
		Assert.Equal("Locked Locked Locked", Locks());
		// Going to phase 45 lands on 50, which unlocks only the shop; phase 90 unlocks all three.
		TutorialManager.finder.cached.GoToPhase(45);
		Assert.Equal(50, progress);
		Assert.Equal("Locked Unlocked Locked", Locks());
		TutorialManager.finder.cached.GoToPhase(90);
		Assert.Equal("Unlocked Unlocked Unlocked", Locks());
	}
}
