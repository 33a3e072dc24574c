/*
 * Holds when the treasure box was last opened, or null if never.
 */
using System;

public interface ITreasureBoxData {
	DateTime? lastOpenedAt { get; set; }
}
