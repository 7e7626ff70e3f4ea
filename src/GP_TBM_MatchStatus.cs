/// <summary>
/// Match statuses numbered 0 to 4 by position, from auto-matching to canceled.
/// </summary>
public enum GP_TBM_MatchStatus {
	MATCH_STATUS_AUTO_MATCHING,
	MATCH_STATUS_ACTIVE,
	MATCH_STATUS_COMPLETE,
	MATCH_STATUS_EXPIRED,
	MATCH_STATUS_CANCELED
}
