/*
 * Match status, participant status and match outcome for turn-based matches; each enum puts
 * Unknown or None at 0, so a default value means no known state.
 */
using UnityEngine;


public enum GK_TurnBasedMatchStatus {
	Unknown = 0, 
	Open = 1, 
	Ended = 2, 
	Matching = 3
}

public enum GK_TurnBasedParticipantStatus {
	Unknown = 0, 
	Invited = 1, 
	Declined = 2, 
	Matching = 3,  
	Active = 4, 
	Done = 5
}

public enum GK_TurnBasedMatchOutcome {
	None = 0, 
	Quit = 1, 
	Won = 2, 
	Lost = 3, 
	Tied = 4, 
	TimeExpired = 5, 
	First = 6, 
	Second = 7, 
	Third = 8, 
	Fourth = 9
}
