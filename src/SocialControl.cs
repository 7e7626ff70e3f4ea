/*
 * Tracks the player's place on a Google Play Games score leaderboard to find the next player to
 * beat. It also submits scores and streaks and opens the leaderboard UI. Awake sets the singleton
 * and restores the saved target, then Start waits 3 s, signs in if needed and requests leaderboard
 * entries. ReceiveLeaderboardDataSuccess fills ldb, and CheckRankNow walks ldb to choose
 * nextTarget, which GetNextTarget and GetTargetScore expose. Several steps are delayed with Invoke
 * by method name, so renaming those methods silently breaks the chain.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using System;

public class SocialControl : MonoBehaviour {

	public static SocialControl instance { get; private set; }

	/// <summary>
	/// The entry just ahead of the player; the name "none" with score "-1" means there is no
	/// target.
	/// </summary>
	NameScore nextTarget;
	/// <summary>
	/// True from a request until data arrives; CheckRankNow clears the target rather than read a
	/// half-loaded list.
	/// </summary>
	bool loadingScores;
	List<GooglePlayServicesListener.LeaderboardData> ldb = new List<GooglePlayServicesListener.LeaderboardData> ();

	UnityEngine.SocialPlatforms.ILeaderboard scoreList;
	UnityEngine.SocialPlatforms.ILeaderboard streakList;

	List<IUserProfile> users = new List<IUserProfile> ();
	/// <summary>
	/// Index such that the target is ldb[currentRank-1]; 0 means nothing is ahead and blocks the
	/// non-zero-score branch, and the starting -1 does not block it.
	/// </summary>
	long currentRank = -1;
	string scoreId = "YOUR_SCORE_LEADERBOARD_ID";
	string streakId = "YOUR_STREAK_LEADERBOARD_ID";
	string scoreId_ios = "jalritia.omr.highscore";
	string streakId_ios = "jalritia.omr.winstreak";

	void Awake(){
		instance = this;
		loadingScores = false;
		nextTarget.playerName = PlayerPrefs.GetString ("NextTargetPlayerName", "none");
		nextTarget.score = PlayerPrefs.GetString ("NextTargetPlayerScore", "-1");

		GooglePlayServicesListener.receiveLeaderboardRankForIdEvent += RecievedRank;
		GooglePlayServicesListener.onReceiveLeaderboardDataSuccessEvent += ReceiveLeaderboardDataSuccess;
	}

	void Start(){
		Invoke("GetRank",3f);
	}

	void GetLeaders () {
		// The data request is fire-and-forget; results arrive through
		// ReceiveLeaderboardDataSuccess.
		GooglePlayServicesBinding.getLeaderboardData (scoreId, 1, 1, 30);
		loadingScores = true;
	}

	void GetRank(){
		if (GooglePlayServicesBinding.isSignedIn()) {	
			Invoke("GetLeaders",1f);
		}
		else {
			// This handler removes itself when it runs, so each sign-in started here triggers one
			// list load.
			GooglePlayServicesListener.onSignInSucceededEvent += SignedInSuccessFully;
			GooglePlayServicesBinding.signIn();
		}
	}

	void SignedInSuccessFully(){
		GooglePlayServicesListener.onSignInSucceededEvent -= SignedInSuccessFully;
		LoadScoreList (true);
	}

	public void LoadScoreList(bool success){
		if (success && GooglePlayServicesBinding.isSignedIn()) {
			GetLeaders();
		}
	}

	/// <summary>
	/// Scores below 1 are never submitted, and nothing is queued while signed out.
	/// </summary>
	public void PostScore(int score){
		if (score < 1) return;
		if (GooglePlayServicesBinding.isSignedIn ()) {
			GooglePlayServicesBinding.submitScore (scoreId, score);
		}
	}

	public void PostWinStreak(int streak){
		if (streak < 1) return;
		if (GooglePlayServicesBinding.isSignedIn ()) {
			GooglePlayServicesBinding.submitScore (streakId, streak);
		}
	}

	public void ShowLeaderBoard(bool success){
		if (GooglePlayServicesBinding.isSignedIn ()) {
			GooglePlayServicesBinding.displayAllLeaderborads ();
		}
		else {
			// Removed first, so asking again before signing in adds the handler only once.
			GooglePlayServicesListener.onSignInSucceededEvent -= ShowLeaderBoardAfterSignIn;
			GooglePlayServicesListener.onSignInSucceededEvent += ShowLeaderBoardAfterSignIn;
			GooglePlayServicesBinding.signIn();
		}
	}

	public bool IsSignedIn(){
		return GooglePlayServicesBinding.isSignedIn ();
	}

	public void DoSignIn(){
		if (!GooglePlayServicesBinding.isSignedIn ())
			GooglePlayServicesBinding.signIn ();
	}

	public void ShowLeaderBoardAfterSignIn(){
		GooglePlayServicesListener.onSignInSucceededEvent -= ShowLeaderBoardAfterSignIn;
		PostScore (PlayerPrefs.GetInt ("highscore", 0));
		Invoke("ShowLeaderBoardReally", 3f);
	}

	void ShowLeaderBoardReally(){
		GooglePlayServicesBinding.displayAllLeaderborads();
		Invoke("GetLeaders",1f);
	}

	/// <summary>
	/// Replaces ldb entirely. An empty result also clears the target, while a non-empty one leaves
	/// nextTarget until CheckRankNow runs.
	/// </summary>
	void ReceiveLeaderboardDataSuccess(GooglePlayServicesListener.LeaderboardData[] list) {
		ldb.Clear();
		loadingScores = false;
		if (list.Length == 0) {
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
			return;
		}
		ldb.AddRange( list );
	}

	/// <summary>
	/// Parses the stored string each call, so the no-target value gives -1.
	/// </summary>
	public int GetTargetScore(){
		return System.Convert.ToInt32(nextTarget.score);
	}

	public void CheckRankNow(int score){
		bool signedIn = false;
		if (GooglePlayServicesBinding.isSignedIn ()) {
			signedIn =true;
		}

		if (loadingScores || !signedIn) {
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
			Debug.Log ("Score : Cannot load list or not signed in");

			return;
		}

		// Score 0 targets the last entry, or the one before it if the player is last. With five
		// entries and the player fifth, currentRank goes from 5 to 4 and the target is ldb[3].
		if (score == 0) {

			currentRank = ldb.Count;

			if (ldb.Count <= 1) {
				currentRank = 0;
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}

			if (ldb[(int)currentRank-1].playerId == GooglePlayServicesBinding.getPlayerId ()) {
				currentRank--;
				Debug.Log("YOU ARE NEXT!");
			}
			if (currentRank < 1) {
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}
			nextTarget.playerName = ldb[(int)currentRank-1].playerName;
			nextTarget.score = ldb[(int)currentRank-1].score;
			Debug.Log("NEXT IN LINE IS " + nextTarget.playerName);
		}
		else if ( score > System.Convert.ToInt32(nextTarget.score) && currentRank != 0 && ldb.Count > 0) {
			currentRank = ldb.Count;
			for (int i = 0; i < ldb.Count; i++) {
				if (score > System.Convert.ToInt32 (ldb [i].score)) {
					currentRank = i;
					break;
				}
			}
			if (currentRank < 1) {
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}
			if (ldb.Count == 1) {
				currentRank = 0;
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}
			// When the entry ahead is the player's own, the target moves one place further up, and
			// reaching index 0 means nobody is ahead.
			if (ldb[(int)currentRank-1].playerId == GooglePlayServicesBinding.getPlayerId ()) {
				currentRank--;
				if (currentRank == 0) {
					nextTarget.playerName = "none";
					nextTarget.score = "-1";
					return;
				}
			}

			nextTarget.playerName = ldb[(int)currentRank-1].playerName;
			nextTarget.score = ldb[(int)currentRank-1].score;
		}
	}
	
	public NameScore GetNextTarget(){
		return nextTarget;
	}

	/// <summary>
	/// Rank 1 clears the target; any other rank schedules a fresh list request 2 s later.
	/// </summary>
	void RecievedRank(long rank, string id) {

		if (rank == 1) {
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
		}
		else Invoke("GetLeaders",2f);
	}
}
