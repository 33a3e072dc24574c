/*
 * Checks where a fresh save and a finished-tutorial save land after boot. A fresh save shows the
 * first tutorial phase on Home. A finished save shows Home with the rabbit idle and then walking,
 * and plays the main music instead of the field music.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewSaveBootsIntoTheTutorialsFirstPhaseOnHome()
	{
		Game.Start();
		Assert.Equal("Home", Game.screen);
		Assert.IsType<TutorialDialog>(Game.dialog);
		Assert.Contains(Localization.Get("TUTORIAL_GO_TO_FIELD"), Game.labels);
		Assert.Equal(10, DataFinder.Cached<ITutorialData>().progress);
	}

	[Fact]
	public void FinishedTutorialBootsHomeWhereTheRabbitWandersToMainMusic()
	{
		Game.Start(Game.Finished());
		Assert.Equal("Home", Game.screen);
		Assert.Null(Game.dialog);
		var rabbit = Character.finder.cached;
		Assert.Equal("Idle", rabbit.ai.stateManager.currentStateName);
		var start = rabbit.transform.position;
		bool walked = false;
		// Up to 180 frames are stepped until the rabbit enters Walk; half a second later it must
		// have moved.
		for (int i = 0; i < 180 && !walked; i++) {
			Host.Frame();
			walked = rabbit.ai.stateManager.currentStateName == "Walk";
		}
		Assert.True(walked);
		Host.Seconds(0.5f);
		Assert.NotEqual(start, rabbit.transform.position);
		var bgm = BGMManager.finder.cached.transform;
		Assert.True(bgm.Find("Main").GetComponent<AudioSource>().isPlaying);
		Assert.False(bgm.Find("Field").GetComponent<AudioSource>().isPlaying);
	}
}
