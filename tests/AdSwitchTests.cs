/*
 * Checks the ad switches. With the default boot, the cached checker holds wall, icons and SNS
 * reward on and LINE Store unasked, and this picks the shop menu variant and the config labels. A
 * one-shot local TCP listener then answers the ad-control request, to show how its reply maps to a
 * Result.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
		// The arrays compare position by position: wall, adIcons, snsReward and lineStore, with
		// LINE Store left at None.
		Assert.Equal(new[] { Result.True, Result.True, Result.True, Result.None }, new[] { checker.wall, checker.adIcons, checker.snsReward, checker.lineStore });
		Assert.NotNull(GameObject.Find("AdIcons"));
		Host.Tap(GameObject.Find("ShopButton"));
		// With LINE Store at None, the shop opens the MenuWithLineStore variant instead of Menu,
		// and its LINE button stays Locked.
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
		// Port 0 lets the system pick a free port, which is read back from LocalEndpoint. With it
		// as the override, the WWW stub sends the request's path and query to this listener.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		WWW.urlOverride = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
		string asked = null;
		// This thread takes one connection, keeps the request line and reads header lines up to
		// the blank one that ends them, before it answers or drops.
		new Thread(() => {
			using (var client = server.AcceptTcpClient()) {
				var stream = client.GetStream();
				var reader = new StreamReader(stream);
				asked = reader.ReadLine();
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				// No body: the listener stops and drops the request unanswered.
				if (body == null) server.Stop();
				else stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n" + body));
			}
		}).Start();
		try {
			var result = Result.None;
			AdControllerRequest.Create("app", "line_store", "1.0", r => result = r);
			// WWW waits for its download when polled. So two frames are enough for the callback to
			// set result, whether the listener answers or drops the request.
			Host.Frames(2);
			Assert.Equal(expected, result);
			// The three Create arguments come back in the query as name, type and version.
			Assert.Equal("GET /wadctrl.php?name=app&type=line_store&version=1.0 HTTP/1.1", asked);
		} finally {
			// The override is static and would send every later WWW to this closed port, so it is
			// reset here even when an assertion fails.
			WWW.urlOverride = null;
			server.Stop();
		}
	}
}
