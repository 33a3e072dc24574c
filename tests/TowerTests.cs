using UnityEngine;
using Xunit;

public class TowerTests
{
	static int Floor() { return Character.finder.cached.GetComponent<CharacterFloorLocation>().current; }

	[Fact]
	public void TheRabbitClimbsToTheTappedFloorPaysAndComesBackDown()
	{
		Game.Start(Game.Finished());
		FieldTests.Tap("Floor2");
		Assert.Equal("Jump", PettingTests.State());
		FieldTests.Tap("Floor1");
		Host.Seconds(3);
		Assert.Equal("Tower", PettingTests.State());
		Assert.Equal(2, Floor());
		Assert.Equal(1, Game.Saved("countable_items", "money"));
		Assert.Contains("+1PP", Game.labels);
		// On the tower the rabbit's collider is off: a touch on it reaches the floor behind, which is ignored.
		FieldTests.Tap("Character");
		Assert.Equal(1, Game.Saved("countable_items", "money"));
		FieldTests.Tap("Floor2");
		Assert.Equal("Tower", PettingTests.State());
		Host.Seconds(5);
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
