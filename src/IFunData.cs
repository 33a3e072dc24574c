/*
 * Holds a fun count and an optional time of the last clean.
 */
using System;

public interface IFunData {
	int funCount { get; set; }
	DateTime? lastCleanTime { get; set; }
}
