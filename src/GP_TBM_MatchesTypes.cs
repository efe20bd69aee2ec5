using UnityEngine;

/*
  *
  *  MatchSortOrder constants are used when loading match data to specify the desired
  *  sort order for matches. 
  *
  */

public enum GP_TBM_MatchesSortOrder {
	/// <summary>
	/// Zero, the default, sorts most recent first.
	/// </summary>
	SORT_ORDER_MOST_RECENT_FIRST 	= 0,
	SORT_ORDER_SOCIAL_AGGREGATION 	= 1
}


/**
* The status of the match. All matches start out in
* MATCH_STATUS_AUTO_MATCHING state if they are Auto-Match and MacthTurn_Active otherwise.
* They expire when the auto-match timer or match timer has run out.
*/
public enum GP_TBM_MatchStatus {
	/// <summary>
	/// Codes 0-4; an unset field reads as MATCH_STATUS_AUTO_MATCHING.
	/// </summary>
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4
}

// The turn status of the match.
public enum GP_TBM_MatchTurnStatus {
	/// <summary>
	/// MATCH_TURN_STATUS_INVITED is 0, so an unset turn status reads as invited.
	/// </summary>
	MATCH_TURN_STATUS_INVITED 		= 0,
	MATCH_TURN_STATUS_MY_TURN 		= 1,
	MATCH_TURN_STATUS_THEIR_TURN 	= 2,
	MATCH_TURN_STATUS_COMPLETE 		= 3
}
