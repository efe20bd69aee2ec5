/// <summary>
/// FRIENDS is 0 here, while GLOBAL is 0 in GPCollectionType; map them by name, not number.
/// </summary>
public enum GK_CollectionType {
		FRIENDS = 0,
		GLOBAL = 1
}

/// <summary>
/// Same codes as GPBoardTimeSpan, so a cast between them keeps the meaning.
/// </summary>
public enum GK_TimeSpan {	
		TODAY = 0,
		WEEK = 1,
		ALL_TIME = 2
}

/* An enumeration describing the type of match
* 
* An enumeration describing the type of match that should be created.  Values in this enum will not
* be sent to Game Center, but should be used in the client-side code to determine the type of
* GKMatch to be returned in controller delegate callbacks: MATCH_TYPE_TURN_BASED creates a
* GKTurnBasedMatch and MATCH_TYPE_REAL_TIME creates a subclass of GKMatch.
*
*/

public enum GK_MatchType {
	
	//An type of match that uses Game Center's server to ensure match state consistency
	//between clients without needing to code around race conditions, state coordination, etc.
	TurnBased = 0,
	
	//A type of match that uses peer to peer connections in order to send data between all
	//connected users in order to ensure match state consitency.
	RealTime = 1
}
