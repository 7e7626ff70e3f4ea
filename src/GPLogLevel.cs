/*
 * Log levels in rising severity from verbose to error, numbered by position.
 */
using UnityEngine;

public enum GPLogLevel {
	VERBOSE,	// = 0
	INFO,		// = 1
	WARNING,	// = 2
	ERROR		// = 3
}
