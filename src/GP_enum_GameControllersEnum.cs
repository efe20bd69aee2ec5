using UnityEngine;

/// <summary>
/// STATE_UNLOCKED is 0, so an unset state reads as unlocked.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED  = 0,
	STATE_REVEALED  = 1,
	STATE_HIDDEN    = 2,
}

 //Achievement type constants used to distinguish between incremental and standard achievements.
public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

//GPGameRequestType constants are used to determine the cached game request type. These vary based on the
// way the request was sent.
public enum GPGameRequestType {
	/// <summary>
	/// Starts at 1, so 0 is no request type.
	/// </summary>
	TYPE_GIFT  = 1,
	TYPE_WISH  = 2 
}

// Possible log levels for the Google Play games helper class.
public enum GPLogLevel {
	/// <summary>
	/// Codes rise with severity, so numeric comparison orders levels.
	/// </summary>
	VERBOSE = 0,
	INFO    = 1,
	WARNING = 2,
	ERROR   = 3 
} 
