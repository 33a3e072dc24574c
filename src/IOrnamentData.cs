/*
 * Holds the ornament's last fix time, which is null when never fixed.
 */
using System;

public interface IOrnamentData {
	DateTime? lastFixedAt { get; set; }
}
