using UnityEngine;
using Xunit;

public class TowerTests
{
	static int Floor() { return Character.finder.cached.GetComponent<CharacterFloorLocation>().current; }

	/// <param name="petAfter">0.8 s: the jump is requested, not yet in flight; 1.2 s: in flight.</param>
	[Theory]
	[InlineData(0.8f)]
	[InlineData(1.2f)]
	public void TheRabbitClimbsToTheTappedFloorAfterAJumpCutShortByPettingPaysAndComesBackDown(float petAfter)
	{
		Game.Start(Game.Finished());
		FieldTests.Tap("Floor1");
		Host.Seconds(petAfter);
		FieldTests.Tap("Character");
		Host.Seconds(1);
		FieldTests.Tap("Floor2");
		Assert.Equal("Jump", PettingTests.State());
		FieldTests.Tap("Floor1");
		for (int i = 0; i < 180 && PettingTests.State() != "Tower"; i++) Host.Frame();
		Assert.Equal("Tower", PettingTests.State());
		Assert.Equal(2, Floor());
		Assert.Equal(2, Game.Saved("countable_items", "money"));
		Assert.Contains("+1PP", Game.labels);
		// On the tower the rabbit's collider is off: a touch on it reaches the floor behind, which is ignored.
		FieldTests.Tap("Character");
		Assert.Equal(2, Game.Saved("countable_items", "money"));
		FieldTests.Tap("Floor2");
		Assert.Equal("Tower", PettingTests.State());
		Host.Seconds(6);
		Assert.Equal("Idle", PettingTests.State());
		Assert.Equal(0, Floor());
	}

	[Fact]
	public void TheTowerSquashesWhilePressed()
	{
		Game.Start(Game.Finished());
		var body = Tower.finder.cached.squasher.transform;
		PettingTests.Press("Tower", true);
		Assert.True(body.localScale.y < 1f);
		PettingTests.Press("Tower", false);
		Host.Seconds(1);
		Assert.Equal(1f, body.localScale.y, 3);
	}
}
