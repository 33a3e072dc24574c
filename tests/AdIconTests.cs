/*
 * Boots a save that has the tutorial done but no login bonus date, so the login bonus dialog
 * opens. The imobile icon sits at Top, not TopRight, and the last nend log line turns from Hide to
 * Show when that dialog closes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdIconTests
{
	[Fact]
	public void TheNendIconHidesBehindTheLoginBonusAndThePhonesImobileIconIsOnTop()
	{
		Game.Start("{\"tutorial\": {\"progress\": 100}}");
		Assert.Contains("AMoAd: SDK init", Host.log);
		var imobile = GameObject.Find("ImobileIcon").transform;
		Assert.True(imobile.Find("Top").gameObject.activeSelf);
		Assert.False(imobile.Find("TopRight").gameObject.activeSelf);
		Assert.IsType<LoginBonusDialog>(Game.dialog);
		Assert.Equal("nend: icon Hide", Host.log.Last(line => line.StartsWith("nend")));
		Host.Tap(GameObject.Find("CloseButton"));
		Assert.Equal("nend: icon Show", Host.log.Last(line => line.StartsWith("nend")));
	}
}
