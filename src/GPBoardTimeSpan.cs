//The time span for leaderboards
public enum GPBoardTimeSpan {
	/// <summary>
	/// Declared in reverse but coded like GK_TimeSpan: TODAY 0, WEEK 1.
	/// </summary>
	ALL_TIME  = 2,
	WEEK      = 1,
	TODAY     = 0
}
