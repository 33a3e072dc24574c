using System;

public static class HamsterDebugGUIUtils {
	/// <summary>
	/// Hours, minutes and seconds, e.g. 01:02:03; hours are not wrapped at a day.
	/// </summary>
	public static string TimeToString(TimeSpan time) {
		return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
	}
}
