/*
 * Starts at character level 10, where the review request window opens on boot, and checks which
 * response grants boosters and which is asked again.
 */
using UnityEngine;
using Xunit;
using Response = ReviewRequestWindow.UserResponse;

public class ReviewRequestTests
{
	static readonly string save = Game.Finished(", \"character\": {\"level\": 10}");

	[Fact]
	public void RatingTheReviewRequestAtLevelTenGivesThreeBoostersOnceThoughTheShopsRewardButtonAsksAgain()
	{
		Game.Start(save);
		Assert.True(ReviewRequestWindow.isOpen);
		ReviewRequestWindow.Respond(Response.Rate);
		Assert.Contains(Localization.Get("REVIEW_REQUEST_REWARD_MESSAGE"), Game.labels);
		Assert.Equal(3, Game.Saved("countable_items", "booster"));
		Host.Tap(GameObject.Find("CloseButton"));
		ShopTests.Tap("ShopButton");
		ShopTests.Tap("ShopRewardButton");
		// The shop's reward button opens the request again, but a second Rate gives no dialog and
		// no further boosters.
		ReviewRequestWindow.Respond(Response.Rate);
		Assert.Null(Game.dialog);
		Assert.Equal(3, Game.items.Booster().count);
	}

	[Theory]
	[InlineData(Response.Rate, false)]
	[InlineData(Response.Never, false)]
	[InlineData(Response.Later, true)]
	public void OnlyLaterIsAskedAgainOnResume(Response response, bool askedAgain)
	{
		Game.Start(save);
		ReviewRequestWindow.Respond(response);
		// A pause and a resume, then two frames, is when a Later response brings the window back.
		Host.Pause();
		Host.Resume();
		Host.Frames(2);
		Assert.Equal(askedAgain, ReviewRequestWindow.isOpen);
	}
}
