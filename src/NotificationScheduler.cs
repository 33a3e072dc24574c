/*
 * Schedules six localized reminder notifications at fixed delays from 20 minutes to 30 days; sound
 * is on by default.
 */
using System;
using UnityEngine;

public class NotificationScheduler : LightGameNotificationScheduler
{
    protected override void ScheduleCustomNotifications()
    {
        Schedule("NOTIFICATION_20_MINUTES", TimeSpan.FromMinutes(20));
        Schedule("NOTIFICATION_6_HOURS", TimeSpan.FromHours(6));
        Schedule("NOTIFICATION_18_HOURS", TimeSpan.FromHours(18));
        Schedule("NOTIFICATION_7_DAYS", TimeSpan.FromDays(7));
        Schedule("NOTIFICATION_14_DAYS", TimeSpan.FromDays(14));
        Schedule("NOTIFICATION_30_DAYS", TimeSpan.FromDays(30));
    }

    void Schedule(string key, TimeSpan delay, bool playSound = true)
    {
        // The delay becomes whole seconds, so 6 hours gives 21600. The text is the localized
        // string for the key.
        var notification = new Notification((int)Math.Round(delay.TotalSeconds), Localization.Get(key), true, playSound);
        ScheduleNotification(notification);
    }
}
