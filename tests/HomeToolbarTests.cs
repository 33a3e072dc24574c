/*
 * Checks the Home toolbar. The sound toggle, read from SoundButton's StateManager, is kept in the
 * bgmEnabled pref and applied to AudioListener.volume across a restart. Further tests cover the
 * help and item dialogs, the money label and cloud drift.
 */
using UnityEngine;
using Xunit;

public class HomeToolbarTests
{
	static string SoundButton() { return GameObject.Find("SoundButton").GetComponent<StateManager>().currentStateName; }

	[Fact]
	public void SoundOffIsRememberedAtTheNextStartAndSoundComesBackOn()
	{
		Game.Start(Game.Finished());
		Assert.Equal("On", SoundButton());
		// The visible button is named after the current state, so tapping On turns sound off.
		FieldTests.Tap("On");
		Assert.Equal("Off", SoundButton());
		Assert.Equal("False", PlayerPrefs.GetString("bgmEnabled", ""));
		Assert.Equal(0f, AudioListener.volume);
		// Restart reuses the same folder, and the Off state comes back with it.
		Game.Restart();
		Assert.Equal("Off", SoundButton());
		Assert.Equal(0f, AudioListener.volume);
		FieldTests.Tap("Off");
		Assert.Equal("On", SoundButton());
		Assert.Equal(1f, AudioListener.volume);
		// Turning sound back on also starts the music on Main's AudioSource.
		Assert.True(GameObject.Find("Main").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData("HelpButton", typeof(HowToPlayDialog))]
	[InlineData("ItemButton", typeof(ItemDialog))]
	public void HelpAndItemDialogsOpenAndClose(string button, System.Type dialog)
	{
		Game.Start(Game.Finished());
		FieldTests.Tap(button);
		Assert.IsType(dialog, Game.dialog);
		FieldTests.Tap("CloseButton");
		Assert.Null(Game.dialog);
	}

	[Fact]
	public void MoneyIsShownAndCloudsDrift()
	{
		Game.Start(Game.Finished(", \"countable_items\": {\"money\": 1234}"));
		// 1234 money shows with a thousands separator.
		Assert.Contains("1,234", Game.labels);
		var cloud = GameObject.Find("Cloud1").transform;
		var x = cloud.localPosition.x;
		Host.Seconds(1);
		// Cloud1 drifts 20 units in one second, checked to two decimal places.
		Assert.Equal(x + 20f, cloud.localPosition.x, 2);
	}
}
