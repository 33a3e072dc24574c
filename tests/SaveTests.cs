/*
 * Checks when the save file is written and that a restart reads it back.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void TheTutorialsFirstChangeWritesTheSave()
	{
		Game.Start();
		Assert.Equal(100, Game.Saved("countable_items", "money"));
		Assert.Equal(10, Game.Saved("tutorial", "progress"));
	}

	[Fact]
	public void PauseAndQuitSaveAndTheNextStartLoadsIt()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"money\": 1000}, \"character\": {\"level\": 3}"));
		Game.items.Money().Acquire(200);
		Host.Pause();
		// Pause and quit each write the current money: 1000 + 200 = 1200, then + 34 = 1234.
		Assert.Equal(1200, Game.Saved("countable_items", "money"));
		Game.items.Money().Acquire(34);
		Host.Quit();
		Assert.Equal(1234, Game.Saved("countable_items", "money"));

		Game.Restart();
		Assert.Equal("Home", Game.screen);
		Assert.Null(Game.dialog);
		// Money is shown with a thousands separator.
		Assert.Contains("1,234", Game.labels);
		Assert.Equal("3", ScreenManager.finder.cached.currentState.screen.GetComponent<HomeView>().levelLabel.text);
	}
}
