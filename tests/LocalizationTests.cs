/*
 * Checks that labels take the language passed to Game.Start, or else the UNITY_SYSTEM_LANGUAGE
 * environment variable.
 */
using System;
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void ForcedLanguagePicksItsColumn()
	{
		Game.Start(null, "Japanese");
		Assert.Contains("ニンジンを取りに行こう。畑のボタンをタップしてね。", Game.labels);
	}

	[Fact]
	public void ElseTheSystemLanguagePicksIt()
	{
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "Chinese");
		try {
			Game.Start();
		} finally {
			// Cleared in finally so the language does not carry into later tests.
			Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
		}
		Assert.Contains("我们去拔胡萝卜吧。点一下田地按钮。", Game.labels);
	}
}
