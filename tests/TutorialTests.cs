using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static void Tap(string name) { Host.Tap(GameObject.Find(name)); }

	static int progress { get { return DataFinder.Cached<ITutorialData>().progress; } }

	static Transform arrow { get { return TutorialArrow.finder.cached.target; } }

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
		Game.path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.Reset(Game.path);
		var boot = Resources.Load<GameObject>("Screens/Boot").GetComponent<BootScreen>();
		typeof(BootScreen).GetField("disableTutorial", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(boot, true);
		Scene.Build();
		Host.Frames(3);
		Assert.Equal("Home", Game.screen);
		Assert.Null(Game.dialog);
		Assert.Null(arrow);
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
		tutorialArrow.ShowWithSnap(target, Vector3.up * 80f);
		Host.Frame();
		Assert.Same(button, arrow);
		Assert.True(tutorialArrow.arrow.activeSelf);
		Assert.Equal(button.position.x, tutorialArrow.transform.position.x, 4);
		Assert.Equal(button.position.y + 80f * tutorialArrow.transform.parent.lossyScale.y, tutorialArrow.transform.position.y, 4);
		tutorialArrow.Hide();
		Assert.False(tutorialArrow.arrow.activeSelf);
		tutorialArrow.ShowWithSnap("NoSuchObject");
		Assert.False(tutorialArrow.arrow.activeSelf);
		var other = new GameObject("Target").transform;
		other.position = new Vector3(0.5f, 0.25f, 0f);
		tutorialArrow.ShowWithSnap(other);
		Assert.Equal(0.5f, tutorialArrow.transform.position.x, 4);
		Assert.Equal(0.25f, tutorialArrow.transform.position.y, 4);
		UnityEngine.Object.Destroy(other.gameObject);
		Host.Frames(2);
		Assert.False(tutorialArrow.arrow.activeSelf);
	}

	[Fact]
	public void TheFirstPhaseLocksTheShopAndCollectionButtonsUntilTheField()
	{
		Game.Start();
		Assert.Equal("Locked", TutorialHelper.shopButton.cached.currentStateName);
		Assert.Equal("Locked", TutorialHelper.collectionButton.cached.currentStateName);
		Assert.Equal("FieldButton", arrow.name);
		Tap("OKButton");
		Tap("FieldButton");
		Assert.Equal("Unlocked", TutorialHelper.shopButton.cached.currentStateName);
		Assert.Equal("Unlocked", TutorialHelper.collectionButton.cached.currentStateName);
	}
}
