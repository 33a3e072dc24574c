/*
 * Checks the tortoise sub-character. Its AI state changes are recorded through stateChanged while
 * game time runs. Petting it changes its state but pays nothing. Changing its skin is written to
 * the save file and survives a restart.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TortoiseTests
{
	static StateManager states { get { return SubCharacter.finder.cached.ai.stateManager; } }

	[Fact]
	public void TheTortoiseWalksTripsOnSomeWalksAndRecovers()
	{
		Game.Start(Game.Finished());
		var entered = new List<string>();
		states.stateChanged += (s, e) => entered.Add(e.to);
		Host.Seconds(200);
		int walks = entered.FindAll(x => x == "Walk").Count, tumbles = entered.FindAll(x => x == "Tumble").Count;
		// Only some walks end in a tumble, so over 200 seconds the count only has to fall between
		// 20 % and 60 % of the walks.
		Assert.InRange(tumbles, walks * 0.2, walks * 0.6);
		var i = entered.IndexOf("Tumble");
		// Throws if no tumble was seen; after the first one, the next two states must be Recover
		// and then Idle.
		Assert.Equal(new[] { "Tumble", "Recover", "Idle" }, entered.GetRange(i, 3));
	}

	[Fact]
	public void PettingTheTortoisePaysNothing()
	{
		Game.Start(Game.Finished());
		PettingTests.Press("Tortoise", true);
		Assert.Equal("Squash", states.currentStateName);
		PettingTests.Press("Tortoise", false);
		Assert.Equal("Touched", states.currentStateName);
		Host.Frame();
		Assert.Equal(0, Game.items.Money().count);
	}

	[Fact]
	public void ChangingTheTortoiseSavesAndShowsItsSkin()
	{
		Game.Start(Game.Finished());
		SubCharacterManager.finder.cached.ChangeCharacter("Pirate");
		Assert.Equal("Pirate", SubCharacter.finder.cached.animator.character.id);
		Assert.True(SubCharacterManager.finder.cached.isCurrentCharacterNew);
		// Reads the save file directly to see that the change was written at once.
		var game = (IDictionary)MiniJSON.Json.Deserialize(File.ReadAllText(Game.savePath));
		Assert.Equal("Pirate", ((IDictionary)game["sub_character"])["current"]);
		Game.Restart();
		Assert.Equal("Pirate", SubCharacter.finder.cached.animator.character.id);
	}
}
