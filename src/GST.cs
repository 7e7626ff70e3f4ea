/*
 * Runs the match flow as a singleton state machine and tunes difficulty between matches. Assigning
 * CurrentState runs that state's handler, and the handlers chain through delays and camera-zoom
 * callbacks. GAME_START plays the start animation and moves to GAME_LEVEL, which builds a match
 * from a stressTable row, and GAME_PLAY starts play. GAME_OVER and GAME_WON end a match, with a
 * win leading back to GAME_LEVEL, and the two third-umpire states show the decision. Redraws
 * counted during a match feed CalculateLevel, and settings, counters and first-time flags persist
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// One difficulty row: a match's strike rate, ball count and extras are drawn between each min and
/// max, and the max is excluded for the int fields, so minBalls 12 with maxBalls 18 gives 12 to 17.
/// </summary>
[System.Serializable]
public class StressData  {
	public float minSR;
	public float maxSR;
	public int minBalls;
	public int maxBalls;
	public int minExtra;
	public int maxExtra;
}

public class GST : MonoBehaviour {
	public GUIControl gui;
	
	public float thresholdBadLevel = 0.4f;
	public float thresholdMediumLevel = 0.2f;
	public float thresholdGoodLevel = 0.1f;

	public int powerShotThreshold = 1;

	private bool inGame = true;
	private bool inMatch = true;

	public const int GAME_START = 1;
	public const int GAME_LEVEL = 2;
	public const int GAME_PLAY = 3;
	public const int GAME_PAUSE = 4;
	public const int GAME_OVER = 5;
	public const int GAME_WON = 6;
	public const int GAME_THIRD_UMPIRE_NOT_OUT = 7;
	public const int GAME_THIRD_UMPIRE_OUT = 8;

	private ICamera cam;

	private int currentState = 0;

	public int CurrentState { 
		get { return currentState; }
		// Every assignment runs the handler, even when the state is unchanged; a value outside 1
		// to 8 is stored but runs nothing.
		set { currentState = value; SwitchState(currentState); }
	}

	private int[] maxLevelList = {2,5,7};
	//level stored as its index here
	private float[] slopeList = {1,0.5f,1.5f};
	/// <summary>
	/// Beside it, slopeList gives the per-match level step chosen by currentSlopeNo: 1 by default,
	/// 0.5 after negative happyness, 1.5 after positive.
	/// </summary>
	private float[] qrList = {3,2,5};
	private float[] dropsTo = new float[3];
	private float currentLevel;
	public float redraws = 0;
	public int currentSlopeNo = 0;
	public int currentQRNo = 0;
	private int happyness = 0;
	private int qrCount = 0;
	public int currentMaxNo = 0;
	private int currentDropTo = 0;
	private int currentPerfectRuns = 0;
	private bool firstTime = true;
	private bool showPanel = true;

	private int matchNumber = 0;

	private bool wonLastMatch = false;

	public StressData[] stressTable;

	private int NumOfWins = 0;
	private int firstEverPlayed = 0;
	private int firstEverWon = 0;
	private int firstEverLost = 0;

	public void SetState(int n) {
		CurrentState = n;
	}

 	private bool showSixButton;

	public void SetPowerShot(bool em) {
		showSixButton = em;
	}

	public bool HasPowerShot() {
		return showSixButton;
	}

	private int totalScore = 0;

	private bool gameLost = false;
	public bool checkForDive = false;

	private void SwitchState(int curr) {
		switch (curr) {
		case GAME_START:
			GameStart(); break;
		case GAME_LEVEL:
			GameLevel(); break;
		case GAME_PLAY:
			GamePlay(); break;
		case GAME_PAUSE:
			GamePause(); break;
		case GAME_OVER:
			GameOver(); break;
		case GAME_WON:
			GameWon(); break;
		case GAME_THIRD_UMPIRE_NOT_OUT:
			StartCoroutine(ThirdUmpireNotOut()); break;
		case GAME_THIRD_UMPIRE_OUT:
			StartCoroutine(ThirdUmpireOut()); break;
		}
	}
	
	public static GST instance {
		get;
		private set;
	}

	void Awake() {
		instance = this;
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();
	}

	// Use this for initialization
	void Start () {
		firstTime = true;
		wonLastMatch = false;
		CurrentState = GAME_START;
		Soomla.Store.SoomlaStore.Initialize(new Store());
		powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes", powerShotThreshold);
		PlayerPrefs.SetInt("ObjectiveRewad_Sixes",powerShotThreshold);
		firstEverPlayed = PlayerPrefs.GetInt("FirstEverMatch",0);
		firstEverWon = PlayerPrefs.GetInt("FirstEverWon",0);
		firstEverLost = PlayerPrefs.GetInt("FirstEverLost",0);
		int shakeSetting=PlayerPrefs.GetInt("ShakeOn",0);
		// A stored ShakeOn of 0, the default, turns shake on; Swipe defaults to 1, which turns
		// swipe on.
		if(shakeSetting==0){
			BatsmanInput.ToggleGlobalShake(true);
		} else {
			BatsmanInput.ToggleGlobalShake(false);
		}
		int swipeSetting=PlayerPrefs.GetInt("Swipe",1);
		if(swipeSetting==1){
			BatsmanInput.ToggleGlobalSwipe(true);
		} else {
			BatsmanInput.ToggleGlobalSwipe(false);
		}
	}

	private void GameStart() {
		AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;
		// The back key can leave the game-over screen before its menu slides in.
		CancelInvoke("ShowPanel");
		currentLevel = -1;
		redraws = 0;
		totalScore = 0;
		NumOfWins = 0;
		MeterUIscript.instance.ResetChange();
		float time = 5f;

		bool showSplash = true;
		// showSplash ends up false, so waitTime stays 0 and StartAnim begins at once; after a loss
		// the animation lasts 2 seconds instead of 5 and the zoom to the score is skipped.
		showSplash = false;
		if (gameLost) {
			time = 2f;
			showSplash = false;
		} else {
			cam.StartZoomingToScore(SoundControl.instance.VolumeDown);
		}
		float waitTime = 0;
		if (showSplash) {
			waitTime = 2;
			gui.ShowSplash(waitTime);
		}
		// The first non-tutorial GameStart sets Objective_GameOn and starts the objective timer,
		// and each later GameStart also sets Objective_ShowButton.
		if(PlayerPrefs.GetInt ("Objective_GameOn", 0) == 1){
			PlayerPrefs.SetInt("Objective_ShowButton", 1);
		}
		if(!TutorialControl.instance.IsTutorial() && PlayerPrefs.GetInt ("Objective_GameOn", 0) == 0){
			PlayerPrefs.SetInt ("Objective_GameOn", 1);
			ObjectiveScript.instance.StartTimer_Objective();
		}
		SaveObjectiveData.instance.ResetPerGameData();
		StartCoroutine(StartAnim(time, waitTime));
		totalScore = 0;
	}

	IEnumerator StartAnim(float t, float wt) {
		yield return new WaitForSeconds(wt);
		gui.ShowStartAnimation(t);
		yield return new WaitForSeconds(t);
		StartGameLevel();
		TutorialControl.instance.ShowingLevelScreen();
	}

	private void StartGameLevel() {
		CurrentState = GAME_LEVEL;
	}

	private void GameLevel() {
		// Stars come from the win streak: more than 14 wins gives 4, 9 to 14 gives 3, 6 to 8 gives
		// 2, 3 to 5 gives 1, and fewer gives 0.
		int stars = 0;
		if (NumOfWins > 14) { 
			stars = 4;
		} else if (NumOfWins > 8) {
			stars = 3;
		} else if (NumOfWins > 5) {
			stars = 2;
		} else if (NumOfWins > 2) {
			stars = 1;
		}
		cam.StartZoomingToScore(delegate() { ShowLevelData(false); SoundControl.instance.VolumeDown(); });

		CalculateLevel();
		// An out-of-range level falls back to row 0; the float level is truncated to pick the row,
		// so 1.5 uses row 1.
		if (currentLevel >= stressTable.Length || currentLevel < 0) {
			currentLevel = 0;
		}
		StressData data = stressTable[(int)currentLevel];

		TeamHandler.instance.RandomFieldingTeam();
		TeamHandler.instance.LoadBatsmen();
		LevelGenerator.instance.generateLevel(Random.Range(data.minSR, data.maxSR), Random.Range(data.minBalls, data.maxBalls), Random.Range(data.minExtra, data.maxExtra), 5, stars);
		TeamHandler.instance.ClearMemory();
		inMatch = false;
	}

 	public void BoolFirstTime() {
		firstTime = true;
	}

	private void ShowLevelData(bool em = false) {
		int type = 0;
		int score = 0;
		// Type 1 with score -1 appears once each time firstTime is set, at game start or after a
		// game over; type 2 is the usual case and type 3 follows a win. The tutorial may replace
		// the type.
		if (firstTime) {
			type = 1; score = -1;
			firstTime = false;
		} else if (!em) {
			type = 2; score = instance.GetScore();
		} else {
			type = 3; score = instance.GetScore();
		}
		
		TutorialControl.instance.ShowingLevelData(ref type);
		gui.ToggleLevel(true, type, score, TeamHandler.instance.GetCurrentTeamNames());
		AdControl.instance.RequestVideo();
	}

	private void GamePlay() {
		gui.DeactivateStoreObject();
		if(!TutorialControl.instance.IsTutorial()){
			checkForDive = true;
		}else{
			checkForDive = false;
		}
		Time.timeScale = TimeControl.instance.NewTimeScale();
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY;

		AdControl.instance.RequestInterstitial();
		
		TutorialControl.instance.PlayState();

		// inMatch sends MatchStarted once per match, since a return from the third umpire
		// re-enters GAME_PLAY with inMatch still true; wonLastMatch adds one
		// MatchStartedAfterWinning for the match after a win.
		if (!inMatch) {
			matchNumber++;
			Analytics.instance.SendEvent(AnalKeys.MatchStarted, currentLevel);
			inMatch = true;
			if (wonLastMatch) {
				Analytics.instance.SendEvent(AnalKeys.MatchStartedAfterWinning, matchNumber);
				wonLastMatch = false;
			}
		}

		// inGame starts true and is cleared only by GameOver, so GameStarted goes out on the first
		// play after a loss, not at launch.
		if (!inGame) {
			Analytics.instance.SendEvent(AnalKeys.GameStarted, -10);
			inGame = true;
		}

		if (firstEverPlayed == 0) {
			firstEverPlayed = 1;
			PlayerPrefs.SetInt("FirstEverMatch", firstEverPlayed);
			PlayerPrefs.Save();
			Analytics.instance.SendEvent(AnalKeys.FirstGameStarted, -10);
		}

		gui.ToggleHUD(true);
		MeterUIscript.instance.MeterON();

		float t = 0;

		DG.Tweening.Sequence s = DG.Tweening.DOTween.Sequence();

		s.AppendInterval(t);
		s.AppendCallback(cam.StartZoomingToPitch);
	}

	private void GamePause() {
		
	}

	private void GameOver() {
		Time.timeScale = TimeControl.instance.NewTimeScale();
		AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
		PlayerPrefs.SetInt("DrsCount",1);
		PlayerPrefs.SetInt("SeenAVideo",0);
		int numFirstOvers_match = PlayerPrefs.GetInt("currentFirstMatchs",0);
		PlayerPrefs.SetInt("currentFirstMatchs",++numFirstOvers_match);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("FirstOver",1);
		PlayerPrefs.Save();

		// While ViewAd is 1, each game over adds to AdCount, and once AdCount passes 2 ViewAd is
		// cleared; AdCount itself is not reset here.
		if(PlayerPrefs.GetInt("ViewAd") == 1){
			int adCount = PlayerPrefs.GetInt("AdCount",0);
			PlayerPrefs.SetInt("AdCount",adCount+=1);
			PlayerPrefs.Save();
			if(PlayerPrefs.GetInt("AdCount")>2){
				PlayerPrefs.SetInt("ViewAd",0);
				PlayerPrefs.Save();
			}
		}
		PlayerPrefs.SetInt("Back",0);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("fst",0);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("sec",0);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("thd",0);
		PlayerPrefs.Save();
		// Over successive game overs, num runs 1, 2, 1, 2, 3, 2, 1, 2, 3 and so on, repeating 2,
		// 1, 2, 3 after the first, with numCheck deciding where 2 leads.
		if(PlayerPrefs.GetInt("numHai")==0 ){
			PlayerPrefs.SetInt("numHai",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("num",1);
			PlayerPrefs.Save();

		}else{
			if(PlayerPrefs.GetInt("num")==1){
				PlayerPrefs.SetInt("num",2);
				PlayerPrefs.Save();

			}else{
				if(PlayerPrefs.GetInt("num")==2 && PlayerPrefs.GetInt("numCheck")==0){
					PlayerPrefs.SetInt("num",1);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("numCheck",1);
					PlayerPrefs.Save();
				}else{
					if(PlayerPrefs.GetInt("num")==2 && PlayerPrefs.GetInt("numCheck")==1){
						PlayerPrefs.SetInt("numCheck",0);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("num",3);
						PlayerPrefs.Save();

					}else{
						if(PlayerPrefs.GetInt("num")==3){
							PlayerPrefs.SetInt("num",2);
							PlayerPrefs.Save();
						}
					}
					
				}
				
			}

		}
		
		Analytics.instance.SendEvent(AnalKeys.LostGame, currentLevel);
		currentPerfectRuns = 0;

		MeterUIscript.instance.MeterOFF();
		TutorialControl.instance.MatchOver(ref currentPerfectRuns);
		inGame = false;
		inMatch = false;
		wonLastMatch = false;
		matchNumber = 0;
		// The rest of the game-over flow runs 2 seconds later; matchNumber is already 0 when
		// FirstGameLost is sent below.
		Invoke("GameOverAfterZoomingIn", 2);
		if (firstEverLost == 0) {
			firstEverLost = 1;
			PlayerPrefs.SetInt("FirstEverLost", 1);
			PlayerPrefs.Save();
			Analytics.instance.SendEvent(AnalKeys.FirstGameLost, matchNumber);
		}
	}

	void GameOverAfterZoomingIn() {
		showPanel = true;
		TutorialControl.instance.ShouldShowPanel(ref showPanel);
		float time = 5f;
		// The game-over screen appears when the zoom to the score ends, and the panel appears 5
		// seconds after this call unless the tutorial cleared showPanel.
		cam.StartZoomingToScore(StartAfterZoomingToScore);
		SocialControl.instance.CheckRankNow(0);
		SocialControl.instance.PostScore(totalScore);
		SocialControl.instance.PostWinStreak(NumOfWins);
		SocialControl.instance.LoadScoreList(true);
		if(showPanel){
			Invoke("ShowPanel", time);
		}
		currentLevel = -1;
		redraws = 0;
		firstTime = true;
		gameLost = true;

		SetPowerShot(false);
	}

	void StartAfterZoomingToScore() {
		gui.ToggleGameOver(showPanel, instance.GetScore());
		TutorialControl.instance.GameOverScreen(showPanel);
		SoundControl.instance.VolumeDown();
	}

	public void GoToThirdUmpire(bool isOut) {
		if (isOut) {
			CurrentState = GAME_THIRD_UMPIRE_OUT;
		} else {
			CurrentState = GAME_THIRD_UMPIRE_NOT_OUT;
		}
	}

	IEnumerator ThirdUmpireOut() {
		yield return new WaitForSeconds(2f);
		cam.StartZooming(ZoomToThirdUmpireOut);
		// StopAllCoroutines ends every coroutine on this component, this one included, once the
		// zoom has started.
		StopAllCoroutines();
	}

	void ZoomToThirdUmpireOut() {
		cam.StartZoomingToScore(ShowOut);
	}

	public void GameOverScreenDone() {
		PlayerPrefs.SetInt("FirstGameOverEver", 0);
		PlayerPrefs.Save();
	}

	void ShowOut() {
		SoundControl.instance.VolumeDown();
		gui.ToggleThirdUmpire(true);
	}

	public void GoToGameOver() {
		LevelGenerator.instance.lostGame(false);
	}

	IEnumerator ThirdUmpireNotOut() {
		yield return new WaitForSeconds(2f);
		cam.StartZooming(ZoomInThirdUmpireNotOut);
		StopAllCoroutines();
	}

	void ZoomInThirdUmpireNotOut() {
		cam.StartZoomingToScore(ShowNotOut);
	}

	void ShowNotOut() {
		SoundControl.instance.VolumeDown();
		gui.ToggleThirdUmpire(false);
		// After 5 seconds play resumes through GAME_PLAY; the match stays open because inMatch is
		// still true.
		Invoke("GoBackToGame", 5);
	}

	public void DRS(){
		gui.Active_DRS_ThirdUmpire();
	}

	public void GoBackToGame() {
		CurrentState = GAME_PLAY;
	}

	private void GameWon() {
		SaveObjectiveData.instance.UpdateWinMatches(1);
		inMatch = false;
		wonLastMatch = true;
		Analytics.instance.SendEvent(AnalKeys.WonMatch, currentLevel);
		TutorialControl.instance.MatchOver(ref currentPerfectRuns);
		TutorialControl.instance.WonMatch();
		cam.DontFollow();
		cam.StartZooming(null);
		SocialControl.instance.CheckRankNow(totalScore);
		// After 3 seconds the camera zooms to the score, and StartNewGame shows the level data as
		// type 3. Half a second later GAME_LEVEL builds the next match, and its own zoom shows the
		// level data again as type 2.
		Invoke("CameraZoomAfterWinning", 3f);
		if (firstEverWon == 0) {
			firstEverWon = 1;
			PlayerPrefs.SetInt("FirstEverWon", 1);
			PlayerPrefs.Save();
			Analytics.instance.SendEvent(AnalKeys.FirstGameWon, -10);
			TutorialControl.instance.ZoomedInToVictory();
		}
	}

	void CameraZoomAfterWinning() {
		cam.StartZoomingToScore(StartNewGame);
		SocialControl.instance.PostScore(totalScore);
		SocialControl.instance.PostWinStreak(NumOfWins);
	}

	void StartNewGame() {
		SoundControl.instance.VolumeDown();
		ShowLevelData(true);
		Invoke("StartNewLevel", 0.5f);
	}

	void StartNewLevel() {
		CurrentState = GAME_LEVEL;
	}

	public void ShowPanel() {
		ReallyShowPanel(true);
	}

	public void ReallyShowPanel(bool em) {
		gui.TogglePanel(em);
	}

	public void RedrawnOver(float balls) {
		// Each redrawn over adds 1 / balls, e.g. 1/6 for a 6-ball over; with balls 0, the float
		// division adds infinity.
		redraws += 1/balls;
	}

	/// <summary>
	/// Runs once per GameLevel. If redraws is above thresholdBadLevel, happyness falls; at or below
	/// thresholdMediumLevel it rises unless currentBall is 1. Two redraws in 6-ball overs give
	/// 0.33, which changes nothing. The level then climbs by the slope from the -1 set at game
	/// start, giving 0, 1, 2 with the default slope and first cap 2, and currentMaxNo stops at the
	/// last tier.
	/// </summary>
	private void CalculateLevel() {
		if (TutorialControl.instance.IsTutorial()) {
			currentLevel = 0;
		} else {
			if (redraws > thresholdBadLevel) {
				happyness --;
			} else if (redraws <= thresholdMediumLevel && LevelGenerator.instance.currentBall!=1) {
				happyness ++;
			}
			currentLevel += slopeList[currentSlopeNo];
			if ((int) currentLevel >= maxLevelList[currentMaxNo]) {
				qrCount ++;
				// Always uses qrList[0], so currentQRNo has no effect; three matches at the cap
				// move up to the next cap tier, and the level drops to climb to it.
				if (qrCount >= qrList[0]) {
					currentMaxNo = currentMaxNo >= maxLevelList.Length-1 ? maxLevelList.Length-1 : currentMaxNo+1;
					resetLevels();
					qrCount = 0;
				} else {
					// Otherwise the level stays at the cap.
					currentLevel = maxLevelList[currentMaxNo];
				}
			}
			redraws=0;
		}
	}

	void resetLevels(){
		// The happyness gathered since the last reset picks the next slope and is then cleared;
		// every branch sets currentQRNo to 0.
		if(happyness>0)
		{
			currentSlopeNo=2;
			currentQRNo = 0;
		}
		else if(happyness<0)
		{
			currentSlopeNo=1;
			currentQRNo = 0;
		}
		else
		{
			currentSlopeNo = 0; currentQRNo = 0;
		}
		happyness = 0;
		currentLevel = dropsTo[currentDropTo];
	}

	public int GetTotalPerfectRuns() {
		return currentPerfectRuns;
	}

	public void IncrementPerfectRuns() {
		powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes", powerShotThreshold);
		int pow = powerShotThreshold;
		TutorialControl.instance.PowerShotThreshold(ref pow);
		SaveObjectiveData.instance.UpdatePerfectRuns(1);
		LevelGenerator.instance.TookPerfectRun();
		// currentPerfectRuns climbs to the next multiple of pow and holds there until
		// ResetPerfectRuns; reaching it calls SixGained, and ShouldSpawnPowerUp stays true while
		// it holds. With pow 3 the count goes 1, 2, 3 and then stays at 3. pow must not be 0,
		// since % by zero throws.
		if (currentPerfectRuns%pow == 0 && currentPerfectRuns>0) {
			//don't increment
		} else {
			currentPerfectRuns ++;
			if (currentPerfectRuns%pow == 0) {
				TutorialControl.instance.SixGained();
			}
		}
	}

	public void UpdateScore(int n) {
		totalScore += n;
	}

	public int GetScore() {
		return totalScore;
	}

	public void UpdateStreak(int n) {
		NumOfWins += n;
	}

	public int GetStreak() {
		return NumOfWins;
	}

	public void StreakToZero() {
		NumOfWins = 0;
	}

	public void ResetPerfectRuns() {
		currentPerfectRuns = 0;
	}

	public bool ShouldSpawnPowerUp() {
		powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes", powerShotThreshold);
		int pow = powerShotThreshold;
		TutorialControl.instance.PowerShotThreshold(ref pow);
		if (currentPerfectRuns > 0 && currentPerfectRuns%pow == 0) {
			return true;
		}
		return false;
	}

	public void redrawnOver(float balls)
	{
		redraws += 1/balls;
	}
}
