/*
 * Controls one batsman through a ball. A ball entering its trigger while batting is enabled
 * becomes a hit; taps then start runs between the ends, swipes start dives, and crease triggers
 * count runs. Input arrives from the IInputable component as OnTap, OnSwipe and OnShake calls, and
 * movement and animation go to the IMoveable and IAnimatable components on the same object. Most
 * flags are static, so every Batsman instance shares batting permission, crease status, booster
 * and slow-run state. ToggleBatting arms a hit, the hit closes batting and re-enables touch after
 * inputDelay, and Reset returns the batsman to a start pose between balls.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using Soomla.Store;
using System.Collections.Generic;

public class Batsman : MonoBehaviour, IBatsman
{
  private Bowl bowler;
  private BallControl ball;
  private ICamera cam;

  public Transform perfectText;
  public Transform TooSlowText;
  public Transform LateText;

  private bool SK = false;

  /// <summary>
  /// OnTap flips this as each run starts, so while running it names the end being run to. It also
  /// picks animations, the dive direction and whether a hit is accepted.
  /// </summary>
  public bool strikerEnd;
  private bool isRunning;
  /// <summary>
  /// Shared by all batsmen: true from ToggleBatting(true) until a hit, and taps, swipes and the
  /// dive button need it false.
  /// </summary>
  private static bool canBat = true;
  public static bool canStartRunning = true;

  public Vector3 strikerPos;
  public Vector3 runnerPos;

  public float speed = 2.0f;

  public Vector3 initStrikerPos;
  public Vector3 initRunnerPos;

  /// <summary>
  /// Set through SetCreaseStatus; while true, OnSwipe and StartDiving do nothing and a tap is not
  /// scored as a short run.
  /// </summary>
  public static bool inCrease = false;

  /// <summary>
  /// OnTriggerEnter only considers ball hits while this is true; ToggleBatting sets it and a hit
  /// clears it.
  /// </summary>
  public bool useCollider = false;

  /// <summary>
  /// Set by Update when the booster window closes untapped; the next tap resets speed and reports a
  /// normal run.
  /// </summary>
  private static bool isSlow = false;

  public bool isDiving = false;
  private Vector3 inputPos;
  private Vector3 diveTo;

  /// <summary>
  /// Set by HitSix; the next hit sends the ball towards the camera instead of hitBallTo.
  /// </summary>
  private bool sixShot = false;

  private Wicket w1;
  private Wicket w2;

  private IAnimatable animationControl;
  private IMoveable movementControl;
  private IInputable inputControl;

  /// <summary>
  /// Opens when a counted run reaches a crease. A tap while it is open is a perfect run, and Update
  /// closes it once z drops below boosterMaxZ.
  /// </summary>
  private static bool boosterState = false;
  /// <summary>
  /// Stays true from a crease entry until the end of the next Update of any Batsman, so a tap
  /// handled in between still counts as inside the crease.
  /// </summary>
  private static bool enteredCrease;

  private static IGlowable creaseGlow;
  private static ICoinSpawner coinSpawner;
  private static IWicketKeeper keeper;
  private static IBowler baller;
  private static IHUDControl hudControl;

  /// <summary>
  /// A zero vector here means no target, and OnTriggerEnter then ignores the ball.
  /// </summary>
  public Vector3 hitBallTo;
  /// <summary>
  /// Flight time passed to the ball; it also chooses the arc height range on a hit.
  /// </summary>
  public float hitBallTime = 0;
  public float boosterMaxZ;
  public float boosterMinZ;
  /// <summary>
  /// Seconds after a normal hit before TakeInInput turns touch back on.
  /// </summary>
  public float inputDelay = 1.5f;

  public float diveBy = 1.0f;
  public float diveSpeed = 3.0f;

  public float diveSwipeDistance = 10.0f;
  private Vector3 divePos;
  /// <summary>
  /// Expected to be 1 or -1: it sets handedness in SetBatScale, mirrors the leg/off test on a hit
  /// and mirrors the x of the reset position.
  /// </summary>
  private float scaleX = 1.0f;

  /// <summary>
  /// Added to the current speed on a perfect tap, which BatsmanMovement caps at maxSpeed; with
  /// speed 2 and boostInc 0.5, one perfect tap gives 2.5 and the next 3.0.
  /// </summary>
  public float boostInc = 0.5f;

  // TUTORIAL FIELDS ===================================

  private static int currentBallScore;
  /// <summary>
  /// Seconds spent on the ground after reaching diveTo before StartRunningAgain runs.
  /// </summary>
  public float DiveTime = 1.0f;

  private static bool didStartRunning;
  private static bool isRightHandBatsmen;
  /// <summary>
  /// Latches handedness once per Reset, so only the first SetBatScale call at the striker end
  /// decides it.
  /// </summary>
  private static bool resetSides;

  public bool DidStartRunning() {
    return didStartRunning;
  }

  /// <summary>
  /// Kept as an IBatsman variable so it can be passed by ref to TutorialControl.
  /// </summary>
  IBatsman self;

  private void Awake()
  {
    self = this;
    // Each tagged object must exist, or the GetComponent call on the null result throws.
    ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
    bowler = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
    w1 = GameObject.FindGameObjectWithTag("Wicket1").GetComponent<Wicket>();
    w2 = GameObject.FindGameObjectWithTag("Wicket2").GetComponent<Wicket>();
    cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();


    animationControl = GetComponent<IAnimatable>();
    movementControl = GetComponent<IMoveable>();
    inputControl = GetComponent<IInputable>();

    // These references are static and looked up by the first batsman to wake in each scene load,
    // then reused by the others; a component of an unloaded scene compares equal to null as an
    // Object.
    if (creaseGlow as Object == null) {
      creaseGlow = GameObject.FindGameObjectWithTag("Crease").GetComponent<IGlowable>();
    }

    if (coinSpawner as Object == null) {
      coinSpawner = GameObject.FindGameObjectWithTag("CoinSpawner").GetComponent<ICoinSpawner>();
    }

    if (keeper as Object == null) {
      keeper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IWicketKeeper>();
    }

    if (baller as Object == null) {
      baller = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IBowler>();
    }

    if (hudControl as Object == null) {
      hudControl = GameObject.FindGameObjectWithTag("HudObject").GetComponent<IHUDControl>();
    }

    // Leaves touch disabled, so no input reaches this batsman until TakeInInput or AcceptInput
    // runs.
    InitVariables();
  }

  public void StopRunning() {
    movementControl.StopNow();
    inputControl.ToggleTouch(false);
  }

  public static void ShowDiveButton() {
    // The dive button appears only after the hit, and only while dives remain.
    if (STI.GetNumberOfDives() > 0 && canBat == false) {
      hudControl.ToggleDiveButton(true);
    }
  }

  public IEnumerator OnTap() {
    // Waits for the next fixed step, so physics triggers of that step, such as crease entry, are
    // applied before the tap is judged.
    yield return new WaitForFixedUpdate();
    if (!canBat && !LevelGenerator.instance.gameWon && canStartRunning && !isDiving) {
      TutorialControl.instance.BatsmanTap(ref self);
      // With the booster open the run speeds up from the current speed rather than from base
      // speed, so perfect taps stack until the cap.
      if (boosterState) {
		      movementControl.SetSpeed(movementControl.GetSpeed() + boostInc);
		      perfectText.gameObject.SetActive(true);
		      SoundControl.instance.PlayClip(SoundList.PerfectRun);
		      GST.instance.IncrementPerfectRuns();
          TutorialControl.instance.PerfectRun();
		      SetBoosterState(false);
	    }
      else if (isSlow) {
		      movementControl.ResetSpeed();
          SoundControl.instance.PlayClip(SoundList.SlowRun);
          isSlow = false;
          TutorialControl.instance.SlowRun();
          LevelGenerator.instance.TookNormalRun();
	    }

      // A tap outside the crease that was not just entered drops speed to base. When it was
      // heading to the striker end with z above zero, it counts as a short run, with a red glow
      // and the booster closed.
      if (!inCrease && !enteredCrease) {
        movementControl.ResetSpeed();
        if (strikerEnd) {
          if (transform.position.z > 0) {
            SaveObjectiveData.instance.UpdateTakeShortRuns(1);
          LateText.gameObject.SetActive(true);
          creaseGlow.StartGlow(1, 0, 0, 0.4f);
          SoundControl.instance.PlayClip(SoundList.ShortRun);
          SetBoosterState(false);
          }
        }
      }
      else {
        creaseGlow.FadeOut();
      }

      // Flips the end and runs to the other one; StopAnim on arrival picks the idle pose from the
      // new strikerEnd.
      if (strikerEnd) {
        animationControl.SetState((int) AnimationStates.START_RUNNING_BACK);
        strikerEnd = false;
        movementControl.MoveTo(runnerPos, () => StopAnim());

      } else {
        animationControl.SetState((int) AnimationStates.START_RUNNING);
        strikerEnd = true;
        movementControl.MoveTo(strikerPos, () => StopAnim());
      }
      isRunning = true;
      didStartRunning = true;
      

      // strikerEnd now names the new destination, so the dive button is offered only on runs
      // towards the striker end.
      if (strikerEnd) {
        ShowDiveButton();
      }
    }
  }

  private void UpdatePerfectRuns() {
    
  }

  public void OnShake() {
    // A shake arms a six only while batting is open and GST allows a power-up.
    if (canBat && GST.instance.ShouldSpawnPowerUp()) {
      HitSix();
    }
  }

  /// <summary>
  /// True arms a hit: it clears isRunning and disables both wickets; false does the reverse. Called
  /// with true and no pos, hitBallTo stays zero and no hit is accepted.
  /// </summary>
  public void ToggleBatting(bool em, Vector3 pos = new Vector3(), float t = 0) {
    useCollider = em;
    canBat = em;
    isRunning = !em;

    w1.setEnabled(!em);
    w2.setEnabled(!em);

    if (em) {
      hitBallTo = pos;
      hitBallTime = t;
    }
  }

  public void OnSwipe()
  {
    // Dives only after the hit, outside the crease and with dives left; the dive item itself is
    // taken on getting up at the striker end.
    if (!inCrease && !isDiving && !canBat && STI.GetNumberOfDives() > 0) {
      StartDiving();
      isRunning = true;
      TutorialControl.instance.BatsmanSwipe(ref self);
      if (strikerEnd) {
        Analytics.instance.SendEvent(AnalKeys.DiveSpent, -10);
        hudControl.ToggleDiveButton(false);
      }
    }
  }

  public void SetBatXScale(float x) {
    scaleX = x;
    animationControl.ExtraSetup(x);
  }

  /// <summary>
  /// n goes to the body's z scale and scaleX to its x. On the latch, scaleX 1 records left-handed,
  /// -1 right-handed, and any other value records nothing.
  /// </summary>
  private void SetBatScale(float n) {

    if (strikerEnd && resetSides == false) {
      if (scaleX == 1) {
        isRightHandBatsmen = false;
      } else if (scaleX == -1) {
        isRightHandBatsmen = true;
      }
      resetSides = true;
    }

    animationControl.SetScale(n, scaleX); // -1.0f and 1.0f

  }

  public void SetShadowPosition() {
    animationControl.SetShadow();
  }

  public bool GetSide() {
    return isRightHandBatsmen;
  }

  public void StartDiving()
  {
    if (!isDiving && !inCrease)
    {
      isDiving = true;
      // Moves diveBy along z towards the end being run to: from z 3 with diveBy 1, the target is z
      // 4 towards the striker end and z 2 towards the other end.
      diveTo = new Vector3(transform.position.x, transform.position.y, strikerEnd ? transform.position.z + diveBy : transform.position.z - diveBy);
      SoundControl.instance.PlayClip(SoundList.UseDive);
      if (strikerEnd)
      {
        SetBatScale(1.0f);
        animationControl.SetState((int) AnimationStates.DIVE);
      }
      else
      {
        SetBatScale(1.0f);
        animationControl.SetState((int) AnimationStates.SEC_END_END_LB);
      }
      // Uses the speed field, not the current run speed: with the defaults 2 + 3 = 5, capped by
      // BatsmanMovement.
      movementControl.SetSpeed(speed + diveSpeed);
      // Has no arrival callback, so Update polls for arrival instead.
      movementControl.MoveTo(diveTo);
    }
  }

  public float GetSpeed() {
    return speed;
  }

  public void HitSix() {
    // Works only once per ball, while batting at the striker end; it clears the GST power shot and
    // the perfect-run count.
    if (!sixShot && strikerEnd && canBat == true) {
      sixShot = true;
      GST.instance.SetPowerShot(false);
      GST.instance.ResetPerfectRuns();
      TutorialControl.instance.SixHit();
    }
  }

  // Update is called once per frame
  void Update()
  {
    if (isDiving)
    {
      // The IsInvoking check keeps every later frame near diveTo from scheduling StartRunningAgain
      // again.
      if (Vector3.Distance(transform.position, diveTo) < 0.01f && !IsInvoking("StartRunningAgain"))
      {
        Invoke("StartRunningAgain", DiveTime);
      }
    } 
    else if (isRunning && !strikerEnd && boosterState) {
      if (transform.position.z < boosterMaxZ) {
        SetBoosterState(false);
        creaseGlow.StartGlow(1.0f, 1.0f, 0.0f, 0.4f);
        isSlow = true;
      }
    }
    if (enteredCrease) {
      enteredCrease = false;
    }
  }

  void StartRunningAgain()
  {
    isRunning = true;
    movementControl.ResetSpeed();
    // Outside the crease the run resumes towards the same end; inside it the batsman walks back to
    // the idle spot at that end.
    if (!inCrease)
    {
      if (strikerEnd) {
        animationControl.SetState((int) AnimationStates.START_RUNNING);
        movementControl.MoveTo(strikerPos, () => StopAnim());
      } else {
        animationControl.SetState((int) AnimationStates.START_RUNNING_BACK);
        movementControl.MoveTo(runnerPos, () => StopAnim());
      }
    } 
    else
    {
      if (strikerEnd) {
        animationControl.SetState((int) AnimationStates.TO_IDLE_FRONT);
        movementControl.MoveTo(initStrikerPos);
      } else {
        animationControl.SetState((int) AnimationStates.TO_IDLE_SIDE);
        movementControl.MoveTo(initRunnerPos);        
      }
    }

    SetBatScale(1);

    isDiving = false;

    // The dive is charged only at the striker end, matching where OnSwipe hid the dive button.
    if (strikerEnd) {
      StoreInventory.TakeItem("dive_id", 1);
      TutorialControl.instance.GotUpAfterDive();
    }
  }

  public bool IsStriker() {
    return strikerEnd;
  }

  public float GetScaleX() {
    return scaleX;
  }

  private void StopAnim() {
    if (strikerEnd) {
      animationControl.SetState((int) AnimationStates.TO_IDLE_FRONT);
    }
    else {
      animationControl.SetState((int) AnimationStates.TO_IDLE_SIDE);
    }
  }

  public void OnTriggerEnter(Collider other)
  {
    // Hit detection runs only while useCollider is set; the crease check below runs on every
    // trigger.
    if (useCollider)
    {
      if (hitBallTo != new Vector3() && other.gameObject.tag == "Ball" && canBat == true && !isRunning && strikerEnd)
      {
        int animCode = 0;
        hudControl.ToggleSixButton(false);
        if (sixShot == false && strikerEnd) {
          SoundControl.instance.PlayClip(SoundList.ShotHit1);
        } else {
          SoundControl.instance.PlayClip(SoundList.ShotHitSix);
        }

        currentBallScore = 0; // Reset BEFORE tutorial control "intercepts"
        // The tutorial may rewrite the score through the ref before the shot is played.
        TutorialControl.instance.BatsmanHitBall(ref currentBallScore);

        if (sixShot)
        {
          animCode = 4; // Shot 4
          Vector3 camPos = cam.GetPosition();
          // A six ignores hitBallTo and sends the ball to 30 units behind the camera in z.
          ball.MoveToPos(new Vector3(camPos.x, camPos.y, camPos.z - 30), 15.0f, 1, 10, 1);
          bowler.gotHitForSix();
          sixShot = false;
        }
        else
        {
          Vector3 hitTo = hitBallTo;

          // The mirrored target x against the batsman's x picks leg or off side, and z picks
          // straight or fine. With scaleX -1, target x 2 and batsman x 0, -2 > 0 fails, so it is
          // off side.
          if ((scaleX * hitTo.x) > transform.position.x)
          {
            if (hitTo.z > 0)
              animCode = 3; // Leg-side Straight
            else
              animCode = 2; // Leg-side fine
          }
          else
          {
            if (hitTo.z > 0) {
              animCode = 5; // Off-side straight
            }
              
            else {
              animCode = 4; // Off-side fine
            }
              
          }

          // Overrides the side choice for targets ahead with |x| below 3.
          if (hitTo.z > 0 && Mathf.Abs(hitTo.x) < 3) {
            animCode = 6; // Middle shot
          }

          float timeToReach = hitBallTime;

          float maxH;
          float minH;
          // Longer flights use a narrower height band: hitBallTime 4.5 gives a height between 50
          // and 80, and 6 gives exactly 50.
          if (timeToReach > 5)
          {
            minH = 50;
            maxH = 50;
          }
          else if (timeToReach > 4)
          {
            minH = 50;
            maxH = 80;
          }
          else
          {
            minH = 30;
            maxH = 80;
          }
          // The integer Random.Range excludes 4, so force is 1 to 3 and the last argument runs
          // from force to 3; force 2 gives 2 or 3.
          int force = Random.Range(1, 4);
          ball.MoveToPos(hitTo, timeToReach, Random.Range(minH, maxH), force, Random.Range(force, 4));
          
          Invoke("TakeInInput", inputDelay);

          TutorialControl.instance.ShouldSpawnDive(ref currentBallScore);
          
          // A coin spawns when the bowler's current runs equal 1 or the score was set negative.
          if (bowler.GetCurrentRuns() == 1 || currentBallScore < 0)
            coinSpawner.SpawnCoin(currentBallScore);
          currentBallScore = 0;
        }
        // Batting closes until the next ToggleBatting, so a second trigger from the same ball does
        // nothing.
        animationControl.SetState(animCode);
        cam.StartFollowing();
        keeper.StandNextToWicket(hitBallTo);
        baller.StandNextToWicket(hitBallTo);
        useCollider = false;
        canBat = false;
      }
    }
    if (other.gameObject.tag == "Crease1" || other.gameObject.tag == "Crease2")
    {
      CreaseScript crease =  other.GetComponent<CreaseScript>();
      bool canIncrement = false;
      // A run counts only when the crease is counting and a different batsman was recorded there
      // last, so the same batsman re-entering the same crease scores once.
      if (crease.keepingCount() && crease.getOldName() != transform.name) {
        crease.setOldName(transform.name);
        canIncrement = true;
        TutorialControl.instance.BatsmanGotToCrease();
      }
      SetCreaseStatus(true);
      if (!LevelGenerator.instance.gameWon) {
        hudControl.ToggleDiveButton(false);
        if (isRunning)
        {
          if (!isDiving) {
            SetBatScale(1.0f);
          }
          
          // Each counted arrival adds a run to the bowler's score, opens the booster for a perfect
          // next tap and glows green.
          if (crease.keepingCount() && canIncrement)
          {
            currentBallScore++;
            bowler.incrementScore();
            int spawnAt = currentBallScore;
            TutorialControl.instance.ShouldSpawnDive(ref spawnAt);
            // Spawns a coin when the adjusted count equals the bowler's runs minus one, or is
            // negative.
            if (spawnAt == bowler.GetCurrentRuns() - 1 || spawnAt < 0) {
              coinSpawner.SpawnCoin(spawnAt);
            }
            SetBoosterState(true);
            creaseGlow.StartGlow(0, 1, 0, 1);
          }
        }
      }
    }
  }

  private void TakeInInput() {
    AcceptInput(true, true, true);
  }

  private void StopTakingInput() {
    AcceptInput(false, true, true);
  }

  public void AcceptInput(bool em = true, bool p = true, bool q = true) {
    inputControl.ToggleTouch(em, p, q);
  }

  public void SetAnimState(int k)
  {
    animationControl.SetState(k);
  }

  /// <summary>
  /// Passing false does not clear enteredCrease; only Update does.
  /// </summary>
  public void SetCreaseStatus(bool st) {
    inCrease = st;
    
    if (st)
    {
      enteredCrease = true;
    }
  }

  public bool GetCreaseStatus()
  {
    return inCrease;
  }

  private void SetBoosterState(bool em) {
    boosterState = em;
  }

  public float GetPositionZ()
  {
    return transform.position.z;
  }

  public void Reset(bool outHoGaya = false)
  {
    resetSides = false;
    // Cancels pending StartRunningAgain and TakeInInput, so a dive cut short is charged here
    // instead, at the striker end.
    CancelInvoke();
    didStartRunning = false;
    inputControl.ToggleTouch(false);
    float waitTime = 0;
    if (isDiving) {
      waitTime = 1;
      if (strikerEnd) {
        StoreInventory.TakeItem("dive_id", 1);
        TutorialControl.instance.GotUpAfterDive();
      }
    }

    InitVariables();

    hudControl.ToggleDiveButton(false);
    hudControl.ToggleSixButton(false);

    // resetState is the state character will go to
    // resetPos is the position to which character will be moved
    int resetState = strikerEnd ? (outHoGaya ? 11 : 13) : (outHoGaya ? 8 : 15);
    // Mirrors the striker x by -scaleX: initStrikerPos.x 0.5 with scaleX 1 gives -0.5, and with -1
    // gives 0.5.
    Vector3 pos = new Vector3(initStrikerPos.x * -1 * scaleX, initStrikerPos.y, initStrikerPos.z);
    // The striker goes to the mirrored position and the other batsman to initRunnerPos.
    Vector3 resetPos = outHoGaya ? 
        (strikerEnd ? pos : initRunnerPos) :
        (strikerEnd ? pos : initRunnerPos);
    movementControl.ResetSpeed();
    w1.ResetBails();
    w2.ResetBails();

    // Waits 1 second after a dive, so the get-up finishes before the reset pose and move.
    StartCoroutine(moveToResetPos(waitTime, resetState, resetPos));
  }

  private IEnumerator moveToResetPos(float waitTime, int st, Vector3 toPos) {
    yield return new WaitForSeconds(waitTime);

    animationControl.SetState(st);
    movementControl.MoveTo(toPos);

    SetBatScale(1);
  }

  /// <summary>
  /// Leaves strikerEnd, canBat and sixShot as they are; ToggleBatting and hits manage those.
  /// </summary>
  public void InitVariables()
  {
    isDiving = false;
    isRunning = false;
    inputControl.ToggleTouch(false);
    SetBoosterState(false);
    isSlow = false;
  }
}
