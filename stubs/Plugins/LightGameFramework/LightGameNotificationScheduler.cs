// Stand-in for LightGame's local notification scheduler: going to the background schedules the notifications (kept in a list), coming back cancels them.
using System.Collections.Generic;
using UnityEngine;

public class Notification
{
	public readonly int delaySeconds;
	public readonly string message;

	public Notification(int delaySeconds, string message, bool badge, bool playSound)
	{
		this.delaySeconds = delaySeconds;
		this.message = message;
	}
}

public class LightGameNotificationScheduler : MonoBehaviour
{
	/// <summary>The notifications scheduled now, in the order they were scheduled.</summary>
	public static readonly List<Notification> scheduled = new List<Notification>();

	protected virtual void ScheduleCustomNotifications()
	{
	}

	protected void ScheduleNotification(Notification notification)
	{
		scheduled.Add(notification);
		Debug.Log(string.Format("Notifications: in {0} s \"{1}\"", notification.delaySeconds, notification.message));
	}

	void Start()
	{
		CancelAll();
	}

	void OnApplicationPause(bool paused)
	{
		CancelAll();
		if (paused) ScheduleCustomNotifications();
	}

	void OnApplicationQuit()
	{
		CancelAll();
		ScheduleCustomNotifications();
	}

	void CancelAll()
	{
		scheduled.Clear();
	}
}
