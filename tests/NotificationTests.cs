/*
 * Checks that pausing schedules six reminders at fixed delays, from 1200 seconds up to 2592000 (30
 * days), and that resuming clears them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NotificationTests
{
	[Fact]
	public void GoingToTheBackgroundSchedulesTheSixRemindersAndComingBackCancelsThem()
	{
		Game.Start(Game.Finished());
		Host.Pause();
		var scheduled = LightGameNotificationScheduler.scheduled;
		Assert.Equal(new[] { 1200, 21600, 64800, 604800, 1209600, 2592000 }, scheduled.Select(n => n.delaySeconds));
		Assert.Equal(Localization.Get("NOTIFICATION_30_DAYS"), scheduled[5].message);
		Host.Resume();
		Assert.Empty(scheduled);
	}
}
