/*
 * Holds a nullable last update time and total and consecutive login days.
 */
using System;

public interface ILoginBonusData {
	DateTime? lastUpdatedAt { get; set; }
	int totalLoginDays { get; set; }
	int continuousLoginDays { get; set; }
}
