/*
 * Runs one delivery from bowl to reset. bowl picks a delivery time from the run band, picks a
 * chasing fielder and target point, sets both batsmen batting toward it and sends the ball to the
 * batsman. OverThrow reuses that target, mirrored, to start a second chase. wicketHit decides out,
 * not out or a third-umpire review, then resets the batsmen. Shared state ties these together:
 * chaser, lastPlayerPosition, finalPosTime/throwBackTime and the willBowl gate. Start must run
 * first, since every other method uses the tagged objects it looks up.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class Bowl : MonoBehaviour {

	private BallControl ball;
	private ICamera cam;
	private IBatsman b1,b2;
	private PlaceFielders fieldList;
	private UmpireAnim Umpire;

	public Vector3 finalPosition;
	public Vector3 fielderPos;
	public float finalPosTime;
	public float throwBackTime;
	public float reactionTime;
	public Vector3 batsmanPos, bowlerPos;
	public float fielderReaction = 1f, extraRunningTime = 1;

	public float maxTime = 3, minTime = 1, minGoToFielderTime = 1.5f;
	public float minThrowBackTime = 0.5f;
	/// <summary>
	/// Gate for bowl: cleared when a delivery starts and set again by resetBatsmen or wicketHit, so
	/// a second bowl call before then returns false.
	/// </summary>
	private bool willBowl = true;

	public int overThrowPercentage;

	public bool doBat;

	private int currentBallRuns;

	private IFielder chaser;

	private ICoinSpawner coinSp;

	/// <summary>
	/// Each vector is a min (x) and max (y) for the delivery time t that bowl draws from the band
	/// matching the runs.
	/// </summary>
	public Vector2 oneRunBall, twoRunBall, threeRunBall, fourRunBall;
	public Vector2 overThrowBall;
	public bool goingToThirdUmpire;
	private bool didthorow;

	// Use this for initialization
	void Start () {
		ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();
		b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
		b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>();
		fieldList = GameObject.FindGameObjectWithTag ("FieldList").GetComponent<PlaceFielders> ();
		Umpire = GameObject.FindGameObjectWithTag ("Umpire").GetComponent<UmpireAnim> ();

		doBat = true;
		ball.ShowBall (false);

		coinSp = GameObject.FindGameObjectWithTag ("CoinSpawner").GetComponent<ICoinSpawner>();

		// Reads the stored percentage, falling back to the inspector value, then writes it back so
		// the key exists from then on.
		overThrowPercentage = PlayerPrefs.GetInt ("ObjectiveRewad_Overthrow", overThrowPercentage);
		PlayerPrefs.SetInt ("ObjectiveRewad_Overthrow", overThrowPercentage);
	}



	/// <summary>
	/// Target chosen by the last bowl; OverThrow works from its negation, the point on the opposite
	/// side of the origin.
	/// </summary>
	private Vector3 lastPlayerPosition;
	private string _lastPlayerData;


		
	public bool canBat() {
		return doBat;
	}

	public void willBat(Vector3 pos = new Vector3(), float t = 0)
	{
		b1.ToggleBatting(true,pos, t);
		b2.ToggleBatting(true, pos, t);
	}

	// Update is called once per frame
	void Update () {

		// While the ball reports "idle", fielderPos follows the ball's current position every
		// frame.
		if (ball.getStatus () == "idle") {
			fielderPos = ball.getPos ();
		}

	}


	private bool isOverThrow = false;

	public bool checkOverThrow(){
		return isOverThrow;
	}

	/// <summary>
	/// Marks the ball as an overthrow, which the next bowl clears. It gathers the fielders counted
	/// in all five zones and picks the one nearest the mirrored last target as chaser. It then
	/// computes the chase point, clamps the timing and sends the ball there.
	/// </summary>
	public void OverThrow(){

		isOverThrow = true;

		cam.TempZooming();

		float t = 0;

		t = Random.Range (overThrowBall.x, overThrowBall.y);

		List<IFielder> templist = new List<IFielder> ();

		// Add cnter fielders
		for (int i = 0; i < fieldList.centerFielders; i++) {
			templist.Add (fieldList.centerFielderList [i]);
		}

		for (int i = 0; i < fieldList.bottomRightFielders; i++) {
			templist.Add (fieldList.bottomRightFielderList [i]);
		}

		for (int i = 0; i < fieldList.bottomLeftFielders; i++) {
			templist.Add (fieldList.bottomLeftFielderList [i]);	
		}

		for (int i = 0; i < fieldList.upperRightFielders; i++) {
			templist.Add (fieldList.upperRightFielderList [i]);
		}

		for (int i = 0; i < fieldList.upperLeftFielders; i++) {
			templist.Add (fieldList.upperLeftFielderList [i]);
		}

		// A fielder only becomes the chaser if its point is closer than 100 units; if none is, chaser
		// stays the fielder from the previous delivery.
		float minDist = 100;
		Vector3 tempPos = Vector3.zero;
		Vector3 tempV3 = Vector3.zero;

		for (int i = 0; i < templist.Count; i++) {
			tempV3 = templist [i].getRandomPointAround (false, false);
			// Distance is measured from the mirrored last target to a fresh random point around
			// each fielder.
			float localDist = Vector3.Distance (-lastPlayerPosition, tempV3);
			if (localDist < minDist) {
				chaser = templist [i];
				minDist = localDist;
				tempPos = tempV3;
			}
		}

		int zPush = 4;

		tempV3 = -lastPlayerPosition;

		// Far targets are pulled in: both x and z are halved and the z push drops to 2. Example:
		// last (8,0,3) becomes (4,0,1.5), and x>0, z>0 gives (-4,0,-1.5)+(0,0,2) = (-4,0,0.5).
		if (Mathf.Abs (lastPlayerPosition.x) > 6 || Mathf.Abs (lastPlayerPosition.z) > 6) {
			lastPlayerPosition = new Vector3 (lastPlayerPosition.x / 2, lastPlayerPosition.y, lastPlayerPosition.z / 2);
			zPush = 2;
		}

		// The push follows the sign of the last target's z. If x or z is exactly zero, no branch
		// matches and tempV3 keeps the unhalved mirror.
		if (lastPlayerPosition.z > 0 && lastPlayerPosition.x > 0) {
			tempV3 = -lastPlayerPosition + new Vector3 (0, 0, zPush);
		} else if (lastPlayerPosition.z < 0 && lastPlayerPosition.x > 0) {
			tempV3 = -lastPlayerPosition - new Vector3 (0, 0, zPush);
		}else if (lastPlayerPosition.z < 0 && lastPlayerPosition.x < 0) {
			tempV3 = -lastPlayerPosition - new Vector3 (0, 0, zPush);
		}else if (lastPlayerPosition.z > 0 && lastPlayerPosition.x < 0) {
			tempV3 = -lastPlayerPosition + new Vector3 (0, 0, zPush);
		}

		int xOffset = 0;

		int zOffset = 3;

		// The offsets point outward along tempV3's quadrant: ±2 in x and ±3 in z.
		if (tempV3.x > 0) {
			xOffset = 2;
		} else {
			xOffset = -2;
		}

		if (tempV3.z > 0) {
			zOffset = 3;
		} else {
			zOffset = -3;
		}

		// The chaser is repositioned only when its point was more than 2 away. If no fielder came
		// within 100, minDist stays 100 and the previous delivery's chaser is moved.
		if (minDist > 2) {
			chaser.SetPosition (tempV3 + new Vector3 (xOffset, 0, zOffset));
		}

		bool localOverThrowNotHit = true;
		// The tutorial hook may replace the chaser and clear the flag that ChaseBall receives.
		TutorialControl.instance.FielderChosen (ref chaser,  tempV3, ref localOverThrowNotHit);
		chaser.ChaseBall (tempV3, fielderReaction, localOverThrowNotHit);
		throwBackTime = chaser.GetReturnTime (tempV3);
		// Example: t=4 and a return time of 1.5 give 2.5, which stays under maxTime 3. Any result
		// below minTime replaces both times with their minimums (0.5 and 1.5 by default).
		finalPosTime = t - throwBackTime;

		if (finalPosTime > maxTime) {
			finalPosTime = maxTime;
		} 

		if(finalPosTime < minTime) {
			throwBackTime = minThrowBackTime;
			finalPosTime = minGoToFielderTime;
		}

		fielderPos = tempV3;
		// Integer Random.Range leaves out the upper bound, so this is 1 to 3.
		int minBounces = Random.Range (1, 4);


		int minBouncePercent = Random.Range (30, 80);
		// minBounces is 1 to 3 and the maximum is at least minBounces, because Random.Range
		// with int bounds leaves out the upper value 4.
		ball.MoveToPos (tempV3, finalPosTime, minBouncePercent, minBounces, Random.Range(minBounces, 4));
	}

	/// <summary>
	/// Starts a delivery and returns false if one is already running. The time band, and its
	/// tutorial hook, run before that check, so they also run on a rejected call.
	/// </summary>
	public bool bowl (float runs, float leeway)
	{
		isOverThrow = false;
		float t = 0;

		// Example: runs 2.5 fails the 4 and 3 tests and draws t from twoRunBall.
		if (runs >= 4) {
			t = Random.Range(fourRunBall.x, fourRunBall.y);
		} else if (runs >= 3) {
			t = Random.Range(threeRunBall.x, threeRunBall.y);
		} else if (runs >= 2) {
			t = Random.Range(twoRunBall.x, twoRunBall.y);
		} else {
			t = Random.Range(oneRunBall.x, oneRunBall.y);
		}

		TutorialControl.instance.BallThrown (ref t);

		if (!willBowl) {
			return false;
		}

		ball.setPos (bowlerPos);
		ball.SetDirectHit (false);

		willBowl = false;
		b1.ToggleBatting(true); 		
		b2.ToggleBatting (true);

		List<IFielder> targetFielderList;

		// Short deliveries (t<3) go to the centre fielders; otherwise a random quadrant 1–4 is
		// chosen, and the tutorial may override it.
		if(t < 3) {
			//code for center fielders
			targetFielderList = fieldList.centerFielderList;
		} else{
			int quadrant = UnityEngine.Random.Range(1, 5);

			TutorialControl.instance.ChooseFielder (ref quadrant);

			switch(quadrant) {
				case 1:
					targetFielderList = fieldList.upperLeftFielderList;
					break;
				case 2:
					targetFielderList = fieldList.upperRightFielderList;
					break;
				case 3:
					targetFielderList = fieldList.bottomLeftFielderList;
					break;
				case 4:
					targetFielderList = fieldList.bottomRightFielderList;
					break;

					//code for non center fielders
				default:
					targetFielderList = fieldList.upperLeftFielderList;
					break;
			}
		}
		// The index is drawn from the first list's count. When that list is empty, Range(0,0)
		// gives 0, so the first upper-left fielder is used.
		int fielderIndex = UnityEngine.Random.Range(0,targetFielderList.Count);

		if (targetFielderList.Count == 0) {
			targetFielderList = fieldList.upperLeftFielderList;
		}


		chaser = targetFielderList[fielderIndex];


		// Choose final destination

		bool isMidPitch = t >= 5 ? true : false;
		bool localisMidPitch = false;
		TutorialControl.instance.ShotPositionChosen (ref localisMidPitch);
		Vector3 target = chaser.getRandomPointAround(isMidPitch, localisMidPitch);
		bool localChaseBall = true;
		TutorialControl.instance.FielderChosen (ref chaser, target, ref localChaseBall);

		// Saved for a later OverThrow.
		lastPlayerPosition = target;
		chaser.ChaseBall(target, fielderReaction, localChaseBall);

		throwBackTime = chaser.GetReturnTime(target);

		// Same clamp as in OverThrow: finalPosTime is capped at maxTime, and a result below
		// minTime sets both times to their minimum values.
		finalPosTime = t - throwBackTime;

		if (finalPosTime > maxTime) {
			finalPosTime = maxTime;
		}

		if (finalPosTime < minTime) {
			throwBackTime = minThrowBackTime;
			finalPosTime = minGoToFielderTime;
		}

		fielderPos = target;
		// Batsmen receive the fielder target and the time the ball takes to get there. The ball
		// itself first travels to batsmanPos in 1.5 with fixed bounce settings.
		willBat (target, finalPosTime);
		ball.MoveToPos (batsmanPos, 1.5f, 20, 2, 2);

		ball.ShowBall(true);

		// The cast truncates, so 2.7 runs are stored as 2.
		currentBallRuns = (int)runs;

		return true;

	}

	public int GetCurrentRuns() {
		return currentBallRuns;
	}

	public void gotHitForSix() {
	}

	/// <summary>
	/// True only when both batsmen report crease status true.
	/// </summary>
	public bool GetCreaseStatus() {
		return b1.GetCreaseStatus () && b2.GetCreaseStatus ();
	}

	/// <summary>
	/// Resets both batsmen with flag r, hides the ball and clears batting targets through willBat's
	/// defaults. It reopens willBowl so the next bowl is accepted.
	/// </summary>
	public void resetBatsmen(bool r = false) {
		b1.Reset (r);
		b2.Reset (r);

		ball.ShowBall (false);
		willBat ();

		willBowl = true;

		coinSp.ResetCoins ();
	}

	public void incrementScore() {
		LevelGenerator.instance.incrementScore (1);
	}

	public void StopTakingInput() {
		b1.AcceptInput (true, false, true);
		b2.AcceptInput (true, false, true);
	}

	/// <summary>
	/// Settles a delivery that hit the wicket. With both batsmen in their creases it is not out,
	/// possibly with a not-out review; otherwise it is out, a paid review, a close-call review or a
	/// loss. The tutorial hooks can veto the out.
	/// </summary>
	public void wicketHit(Vector3 pos)
	{
		
		bool localWicket = false;
		TutorialControl.instance.WicketHit (ref localWicket);
		ball.ShowBall (false);
		goingToThirdUmpire = false;
		willBat ();
		willBowl = true;

		bool gotOut = false;

		if (!LevelGenerator.instance.gameWon) {
			float b1PosZ = b1.GetPositionZ ();
			float b2PosZ = b2.GetPositionZ ();

			// nonStrikerZ is taken from whichever batsman b1.IsStriker says is not on strike.
			float nonStrikerZ = b1.IsStriker () ? b2PosZ : b1PosZ;


			bool isRedrawBall = true;


			TutorialControl.instance.ShowThirdUmpire (ref isRedrawBall);

			// Not out; redrawOver may clear isRedrawBall. A not-out review runs only if the
			// non-striker is beyond z -1.6, both batsmen have started running and the flag is
			// still true.
			if ((b1.GetCreaseStatus () && b2.GetCreaseStatus ())) {
				
				LevelGenerator.instance.redrawOver (ref isRedrawBall);
				if (nonStrikerZ > -1.6f && b1.DidStartRunning() && b2.DidStartRunning() && isRedrawBall) {

					// Ask for third umpire
					goingToThirdUmpire = true;

					LevelGenerator.instance.ThirdUmpireNotOut ();

				}


			} else {
				
				// localWicket set by the tutorial skips the out path entirely and just redraws.
				if(!localWicket) {

					bool localsWicket = true;

					TutorialControl.instance.GotOut (ref localsWicket);

					if (localsWicket) {

						gotOut = true;


						int minimumOpenGames = 1;

						// Offers a review when balls are left, DrsCount is 1, the streak exceeds 1
						// and drsDecision is 0, provided there are at least 100 gold_coin or a
						// video ad is available. Setting drsDecision to 1 blocks this branch while
						// the key stays 1.
						if ((LevelGenerator.instance.hasBallsLeft () && PlayerPrefs.GetInt ("DrsCount", 0) == 1 && GST.instance.GetStreak() > minimumOpenGames && PlayerPrefs.GetInt("drsDecision", 0) == 0 && StoreInventory.GetItemBalance ("gold_coin") >= 100) || (LevelGenerator.instance.hasBallsLeft () && PlayerPrefs.GetInt ("DrsCount", 0) == 1 && GST.instance.GetStreak() > minimumOpenGames && PlayerPrefs.GetInt("drsDecision", 0) == 0 && AdControl.instance.CanShowVideoAd())) {
							PlayerPrefs.SetInt ("drsDecision", 1);
							goingToThirdUmpire = true;
							Invoke ("DoThis", 2);

							LevelGenerator.instance.ThirdUmpireOut ();
						}else if (((b1PosZ < -1.4f && b1PosZ > -1.6f) || (b2.GetPositionZ() < -1.4f && b2.GetPositionZ() > -1.6f)) && isRedrawBall) {
							goingToThirdUmpire = true;
							Invoke ("DoThis", 2);

							LevelGenerator.instance.ThirdUmpireOut ();
						} else {

							// No review is available, so the umpire signals and the game is lost.
							Umpire.SetState (true);

							LevelGenerator.instance.lostGame (true);

						}
					} else {
						LevelGenerator.instance.redrawOver (ref isRedrawBall);
					}
				} else {
					LevelGenerator.instance.redrawOver (ref isRedrawBall);
				}

			}

			// Runs immediately even on review paths, so a pending DoThis resets the batsmen a
			// second time.
			resetBatsmen (gotOut);

		}

		// The camera zooms back 0.5 later unless a review is pending or the game is won.
		if (!goingToThirdUmpire && !LevelGenerator.instance.gameWon) {
			Invoke ("ZoomInToCamera", 0.5f);
		}
			
		coinSp.ResetCoins ();
	}

	/// <summary>
	/// Uses the same z thresholds as wicketHit without changing any state. Its first test checks
	/// only b1's crease status.
	/// </summary>
	public bool BatsmenInRed() {

		float b1PosZ = b1.GetPositionZ ();
		float b2PosZ = b2.GetPositionZ ();

		float nonStrikerZ = b1.IsStriker () ? b2PosZ : b1PosZ;


		if (b1.GetCreaseStatus () && nonStrikerZ > -1.6f && b1.DidStartRunning() && b2.DidStartRunning()) {
			return true;
		}

		if (((b1PosZ < -1.4f && b1PosZ > -1.6f) || (b2.GetPositionZ() < -1.4f && b2.GetPositionZ() > -1.6f)) && b1.DidStartRunning() && b2.DidStartRunning()) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Scores 6 and redraws with the flag false. After 1, HitCamra zooms the camera and resets the
	/// batsmen.
	/// </summary>
	public void ballHitCamera() {
		ball.ShowBall (false);
		ball.setPos (bowlerPos);
		LevelGenerator.instance.incrementScore (6);

		bool isRedrawBall = false;
		LevelGenerator.instance.redrawOver (ref isRedrawBall);


		Invoke ("HitCamra", 1);
	}

	public int GetScore() {
		return LevelGenerator.instance.getScore ();
	}

	void HitCamra () {
		cam.StartZooming ();
		resetBatsmen ();
	}

	void ResetField () {
	}

	/// <summary>
	/// CancelInvoke with no arguments drops every pending Invoke on this component, not just this
	/// one.
	/// </summary>
	void ZoomInToCamera () {
		cam.StartZooming ();
		CancelInvoke ();
	}

	public Vector3 getFielderPos() {
		return fielderPos;
	}

	void DoThis()
	{
		resetBatsmen (false);

		CancelInvoke ();
	}

}
