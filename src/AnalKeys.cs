/*
 * Lists tracking keys numbered from 0 in declaration order. They cover tutorial, match, coin toss,
 * team, run and dive events, followed by twenty ObjectiveLevel entries. Each value comes from the
 * member's position, so inserting a member moves every later number.
 */
using UnityEngine;

public enum AnalKeys {

	TutorialStarted = 0,
	TutorialEnded,
	FirstGameStarted,
	FirstGameWon,
	FirstGameLost,
	LostGame,
	WonMatch,
	MatchStarted,
	GameStarted,
	MatchStartedAfterWinning,
	VideoAdViewStarted,
	ManOfTheMatch,
	CoinTossed,
	SelectedTeam,
	TeamsUnlocked,
	Feedback,
	RunsGenerated,
	RunsScored,
	Difference,
	DiveCollected,
	DiveGifted,
	DiveSpent,
	HighScore,
	GotOutOn,
	PerfectRun,
	NormalRun,
	/// <summary>
	/// ObjectiveLevel_1 through ObjectiveLevel_20 take the values 26 through 45.
	/// </summary>
	ObjectiveLevel_1,
	ObjectiveLevel_2,
	ObjectiveLevel_3,
	ObjectiveLevel_4,
	ObjectiveLevel_5,
	ObjectiveLevel_6,
	ObjectiveLevel_7,
	ObjectiveLevel_8,
	ObjectiveLevel_9,
	ObjectiveLevel_10,
	ObjectiveLevel_11,
	ObjectiveLevel_12,
	ObjectiveLevel_13,
	ObjectiveLevel_14,
	ObjectiveLevel_15,
	ObjectiveLevel_16,
	ObjectiveLevel_17,
	ObjectiveLevel_18,
	ObjectiveLevel_19,
	ObjectiveLevel_20

}
