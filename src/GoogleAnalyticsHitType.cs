/// <summary>
/// Without explicit values, PAGEVIEW is 0 and TIMING is 7, so reordering members renumbers them.
/// </summary>
public enum GoogleAnalyticsHitType {
	PAGEVIEW,
	APPVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING
}
