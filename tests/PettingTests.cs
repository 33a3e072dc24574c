/*
 * Drives the rabbit's state machine through presses, taps and frames. Petting goes to Squash on
 * press, Touched on release and then Idle. Idling leads to walks inside the movable area, and
 * waiting leads to a Lonely state. State and Press are also used by other test classes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PettingTests
{
	public static string State() { return Character.finder.cached.ai.stateManager.currentStateName; }

	public static void Press(string name, bool pressed) { Host.Press(GameObject.Find(name), pressed); }

	[Fact]
	public void PettingSquashesPaysOnePPAndReturnsToIdle()
	{
		Game.Start(Game.Finished());
		Press("Character", true);
		Assert.Equal("Squash", State());
		Host.Frame();
		Press("Character", false);
		Assert.Equal("Touched", State());
		Host.Frame();
		Assert.Equal(1, Game.Saved("countable_items", "money"));
		Assert.Contains("+1PP", Game.labels);
		Assert.NotNull(GameObject.Find("Touched Sound(Clone)"));
		Host.Seconds(1);
		Assert.Equal("Idle", State());
	}

	[Fact]
	public void IdleWalksToARandomPointOfTheMovableAreaAndIdlesOnArrival()
	{
		Game.Start(Game.Finished());
		Host.Seconds(2);
		Assert.Equal("Walk", State());
		// Up to 600 frames are given for the walk to end; the loop stops as soon as the state
		// leaves Walk.
		for (int i = 0; i < 600 && State() == "Walk"; i++) Host.Frame();
		Assert.Equal("Idle", State());
		Vector3 p = Character.finder.cached.transform.position, min = MovableArea.finder.cached.bounds.min, max = MovableArea.finder.cached.bounds.max;
		Assert.True(p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y);
	}

	[Fact]
	public void ALonelyRabbitShowsAHeartBalloonAndWakesUpWhenPetted()
	{
		Game.Start(Game.Finished());
		// Up to 60 * 40 frames are stepped until Lonely, and the rabbit must not get there before
		// 10 seconds of game time.
		for (int i = 0; i < 60 * 40 && State() != "Lonely"; i++) Host.Frame();
		Assert.True(Time.time >= 10f);
		Assert.Equal("Lonely", State());
		Assert.NotNull(GameObject.Find("Balloon(Clone)"));
		Host.Tap(GameObject.Find("Character"));
		Assert.Null(GameObject.Find("Balloon(Clone)"));
		Assert.Equal("WakeUp", State());
		// Waking a lonely rabbit pays 10, against 1 for ordinary petting.
		Assert.Equal(10, Game.Saved("countable_items", "money"));
		Host.Seconds(1);
		Assert.Equal("Idle", State());
	}

	[Fact]
	public void TappingTheMovableAreaShowsTheTouchEffect()
	{
		Game.Start(Game.Finished());
		// The rabbit stands aside: where it stands, it takes the touch.
		Character.finder.cached.transform.localPosition = new Vector3(-200f, -300f, -1f);
		Host.Tap(GameObject.Find("MovableArea"));
		Assert.Equal(UIRoot.list[0].transform, GameObject.Find("Touch Effect(Clone)").transform.parent);
	}

	[Fact]
	public void TheSavedCharacterIsShownAfterARestart()
	{
		Game.Start(Game.Finished(", \"character\": {\"current\": \"Clown\"}"));
		Assert.Equal("Clown", Character.finder.cached.animator.character.id);
	}
}
