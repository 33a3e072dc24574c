using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Result = AdControllerRequest.Result;

public class AdSwitchTests
{
	[Fact]
	public void WallIconsAndSnsRewardAreOnAndLineStoreIsNotAsked()
	{
		Game.Start(Game.Finished());
		var checker = AdControllerChecker.finder.cached;
		Assert.Equal(new[] { Result.True, Result.True, Result.True, Result.None }, new[] { checker.wall, checker.adIcons, checker.snsReward, checker.lineStore });
		Assert.NotNull(GameObject.Find("AdIcons"));
		Host.Tap(GameObject.Find("ShopButton"));
		Assert.NotNull(GameObject.Find("MenuWithLineStore"));
		Assert.Null(GameObject.Find("Menu"));
		Assert.Equal("Locked", TutorialHelper.shopLineButton.cached.currentStateName);
		Host.Tap(GameObject.Find("ShopBackButton"));
		Host.Tap(GameObject.Find("ConfigButton"));
		Assert.Contains("Rate us for 3 boosters!", Game.labels);
		Assert.DoesNotContain("LINE Store", Game.labels);
		Assert.Null(GameObject.Find("Ad Controller Request"));
	}

	[Theory]
	[InlineData("1", Result.True)]
	[InlineData("0", Result.False)]
	[InlineData(null, Result.Error)]
	public void TheServersAnswerIsTheResult(string body, Result expected)
	{
		Game.Start(Game.Finished());
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		WWW.urlOverride = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		var server = new HttpListener();
		server.Prefixes.Add(WWW.urlOverride + "/");
		server.Start();
		string asked = null;
		Task.Run(() => {
			var context = server.GetContext();
			asked = context.Request.Url.PathAndQuery;
			if (body == null) context.Response.Abort();
			else context.Response.Close(Encoding.UTF8.GetBytes(body), false);
		});
		try {
			var result = Result.None;
			AdControllerRequest.Create("app", "line_store", "1.0", r => result = r);
			Host.Frames(2);
			Assert.Equal(expected, result);
			Assert.Equal("/wadctrl.php?name=app&type=line_store&version=1.0", asked);
		} finally {
			WWW.urlOverride = null;
			server.Close();
		}
	}
}
