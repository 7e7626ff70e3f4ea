/*
 * Runs a staged tutorial by answering hooks the game calls at match events, mostly through ref
 * parameters that it may overwrite and otherwise leaves as passed. The stage is held in
 * currentState and saved to PlayerPrefs on every assignment, and step orders the prompts within a
 * stage. WonMatch moves play from FirstTime to FifthTime, and taps then carry it on to PowerTime
 * and AllComplete. Prompts freeze play: SlowDownTime tweens Time.timeScale to 0, and RegainTime
 * restores it. Each of them then runs the single stored callback. Tips shown only once are
 * remembered under their own PlayerPrefs keys.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialControl : MonoBehaviour
{
	private TutState state;
	/// <summary>
	/// Assigning this property writes the stage to PlayerPrefs at once, so every transition below
	/// survives a restart.
	/// </summary>
	private TutState currentState 
	{ 
		get
		{ return state; } 
		set
		{ 
			state=value;
			// SaveState reads currentState, which already holds value because state was set on the
			// line above; swapping these two lines would save the previous state.
			SaveState(value);
		} 
	}
	
	
	/// <summary>
	/// Set in Awake; other code reaches the last TutorialControl to wake through it.
	/// </summary>
	public static TutorialControl instance { get; private set; }
    /// <summary>
    /// Non-zero once the perfect-run or slow-run tip has been shown; loaded from and saved to
    /// PlayerPrefs keys of the same names.
    /// </summary>
    private int shownPerfectRuns, shownSlowRuns;
    /// <summary>
    /// Counts slow runs in this session while the perfect-run tip is still unshown;
    /// CameraZoomedToPitch compares it with slowRunsThreshold.
    /// </summary>
    private int currentSlowRuns;
    public int slowRunsThreshold = 1;
    /// <summary>
    /// Set while a tip waits for its dismissing tap; RegainOnTap checks these flags before it
    /// handles PowerTime taps.
    /// </summary>
    private bool showingSlowRunsSiddu;
    private bool showingPerfectRuns;
    private bool showingPerfectRuns2;
    
    /// <summary>
    /// Fielder and target held back in FirstTime by FielderChosen until BatsmanGotToCrease starts
    /// the chase.
    /// </summary>
    private IFielder currentFielder;
    private Vector3 toPos;
    private IBatsman b1, b2;
    public GameObject tutGUI;
    private TutGUI gui;
	/// <summary>
	/// At most one time-scale tween runs; each new SlowDownTime or RegainTime kills the one before
	/// it.
	/// </summary>
	private Tween timeScaleTween;
	private callback cb;
	/// <summary>
	/// Position within the current stage's prompts; reset to 0 on each stage change.
	/// </summary>
	private int step;
	private bool isPaused;
	private int divesCollected;
	private int firstLost;
	private int unlockedFirstTeam;
	private int givenFirstMatchGift;
	/// <summary>
	/// Set by a six after the tutorial is done; the next WicketHit shows prompt -2 once and clears
	/// it.
	/// </summary>
	private bool needToShowSiddu;
	
    /// <summary>
    /// Needs objects tagged Batsman1 and Batsman2 that carry an IBatsman, and a tutGUI that holds a
    /// TutGUI; a missing tag makes FindGameObjectWithTag return null and the GetComponent call
    /// throw.
    /// </summary>
    void Awake()
    {
        instance = this;
        b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
        b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>();
        gui = tutGUI.GetComponent<TutGUI>();
    }
    
    public bool isGamePaused()
    {
    	return isPaused;
    }
    
    /// <summary>
    /// Pausing sets isPaused at once while time eases to 0 over 0.5 s. Resuming leaves isPaused
    /// true until the 0.5 s regain tween completes, so isGamePaused still reports paused while time
    /// speeds up.
    /// </summary>
    public void TogglePause()
    {
    	if (isPaused)
    	{
    		RegainTime(0.5f,()=>{isPaused=false;});
    		SoundControl.instance.VolumePlayUp();
    		gui.TogglePause(false);
    		
    	}
    	else
    	{
    		SlowDownTime(0.5f,()=>{});
    		gui.TogglePause(true);
    		isPaused=true;
    		SoundControl.instance.VolumeZero();
    	}
    }
    

    void Start()
    {
    	currentState = GetSavedState();
    	step=0;
    	firstLost = PlayerPrefs.GetInt("firstLost",0);
    	unlockedFirstTeam = PlayerPrefs.GetInt("unlockedFirstTeam",0);
    	// A saved FirstComplete is not resumed; the tutorial starts again from FirstTime.
    	if (currentState == TutState.FirstComplete)
    	{
    		currentState=TutState.FirstTime;
    		step=0;
    	}
        shownPerfectRuns = PlayerPrefs.GetInt("shownPerfectRuns",0);
        shownSlowRuns = PlayerPrefs.GetInt("shownSlowRuns",0);
        currentSlowRuns = 0;
        showingSlowRunsSiddu = false;
        showingPerfectRuns = false;
        showingPerfectRuns2 = false;
    }

    /// <summary>
    /// Sends the tutorial back to FirstTime and forgets both tips so they show again;
    /// currentSlowRuns and the other one-off flags keep their values.
    /// </summary>
    public void IsReseting()
    {
    	currentState = TutState.FirstTime;
    	step=0;
        PlayerPrefs.SetInt("shownPerfectRuns", 0);
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("shownSlowRuns", 0);
        PlayerPrefs.Save();
        shownPerfectRuns = 0;
        shownSlowRuns = 0;
    }
    
    public void CallBack()
    {
    	if (cb != null)
    	{cb();}
    }

    /// <summary>
    /// Tweens Time.timeScale from its current value to TimeControl's NewTimeScale() over t seconds
    /// of real time, then calls b through CallBack.
    /// </summary>
    public void RegainTime(float t, callback b)
    {
    	if (timeScaleTween!=null)
    	{timeScaleTween.Kill();}
    	cb = b;
    	// Independence is on only while the tween is created, so this tween ignores
    	// Time.timeScale; a tween starting at timeScale 0 would otherwise never advance. Switching
    	// it off again keeps later tweens on normal timing.
    	DOTween.defaultTimeScaleIndependent = true;
    	timeScaleTween = DOTween.To(()=>{return Time.timeScale;},x=>{Time.timeScale = x;},TimeControl.instance.NewTimeScale(),t);
		timeScaleTween.OnComplete(CallBack);
		DOTween.defaultTimeScaleIndependent = false;
    }
    
    public TutState GetState()
    {
    	return currentState;
    }
    
    private void DoNothing(){}

    /// <summary>
    /// Only the first perfect run, before the tip has ever been shown, freezes time over 0.8 s and
    /// then shows prompt 4. The flag is saved at that point, so later perfect runs do nothing.
    /// </summary>
    public void PerfectRun()
    {
        if (shownPerfectRuns == 0)
        {
            showingPerfectRuns = true;
            SlowDownTime(0.8f, () =>
            {
                shownPerfectRuns = 1;
                // Input goes off through the flag that Update consumes, not by a direct call on
                // the batsmen.
                switchOffBatsmen = true;
                PlayerPrefs.SetInt("shownPerfectRuns", 1);
                PlayerPrefs.Save();
				    gui.SetState(4);
            });
        }
    }
    
    public void SlowRun()
    {
        if (shownPerfectRuns == 0)
        {
            currentSlowRuns++;
        }
    }
    
    /// <summary>
    /// Handles a tap on a frozen prompt, trying branches in order. FirstTime and FifthTime taps are
    /// taken by their stage, so the tips are dismissed here only in other stages, and PowerTime
    /// taps are handled only when no tip is waiting.
    /// </summary>
    public void RegainOnTap()
    {
    	if (currentState == TutState.FirstTime)
    	{
    		// In FirstTime the first tap swaps prompt 1 for prompt 2 and the second restores time
    		// over 1 s; step stays 1 afterwards.
    		if (step == 0)
    		{
    			gui.SetState(2);
    			step = 1;
    		}
    		else if (step == 1)
    		{
    			gui.SetState(0);
	    		RegainTime(1,()=>{});
    		}
    	}
    	else if (currentState == TutState.FifthTime)
    	{
    		// FifthTime taps: at step 1 (set by BatsmanHitBall) play resumes, at step 2 (set by
    		// RunTaken) prompt 8 shows, and at step 3 play resumes and the stage ends.
    		if (step == 1)
    		{
    			gui.SetState(0);
				RegainTime(0.5f,()=>{});
    		}
    		else if (step == 2)
    		{
    			gui.SetState(8);
    			step=3;
    		}
    		else if (step == 3)
    		{
    			gui.SetState(0);
				RegainTime(0.4f,()=>{});
    			step = 0;
    			// From PowerTime on, IsTutorial returns false.
    			currentState = TutState.PowerTime;
    			Analytics.instance.SendEvent(AnalKeys.TutorialEnded,-10f);
    		}
    	}
        else if (showingSlowRunsSiddu)
        {
			gui.SetState(0);	            
        	RegainTime(0.5f,()=>{});
            showingSlowRunsSiddu = false;
        }
        else if (showingPerfectRuns)
        {
            showingPerfectRuns = false;
            // Either way time returns over 0.2 s and both batsmen accept input again, undoing the
            // switch-off done when the tip appeared.
            if (shownSlowRuns == 0)
			{
				gui.SetState(0);            
	        	RegainTime(0.2f,()=>{b1.AcceptInput(true); b2.AcceptInput(true);});
                showingPerfectRuns2 = false;
                shownPerfectRuns = 1;
                PlayerPrefs.SetInt("shownPerfectRuns", 1);
                PlayerPrefs.Save();
            }
            else
            {
				gui.SetState(0);            
	        	RegainTime(0.2f,()=>{b1.AcceptInput(true); b2.AcceptInput(true);});
                shownPerfectRuns = 1;
                PlayerPrefs.SetInt("shownPerfectRuns", 1);
                PlayerPrefs.Save();
            }
        }
        else if (!showingPerfectRuns2)
        {
	    	if (currentState == TutState.PowerTime)
    		{
    			
	    		// Step 1 is set by SixGained. The first tap shows prompt 10; the second resumes
	    		// play, restores batsman input and finishes the tutorial as AllComplete.
	    		if (step == 1)
    			{
    				gui.SetState(10);
    				step = 2;
    			}
    			else if (step == 2)
    			{
    				gui.SetState(0);
	    			RegainTime(1,()=>{b1.AcceptInput(true); b2.AcceptInput(true);});
    				currentState = TutState.AllComplete;
    				step=0;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Only the first call across all sessions overrides prob, setting it to 10; the saved
    /// WinningFirstTeam key then blocks every later call.
    /// </summary>
    public void WinningTeam(ref int prob)
    {
    	if (PlayerPrefs.GetInt("WinningFirstTeam",0)==0)
    	{
    		prob=10;
    		PlayerPrefs.SetInt("WinningFirstTeam",1);
			PlayerPrefs.Save();
    	}
    }
    
    public void OverRedrawn(ref int currentBall, int totalBalls)
    {
    	
    }
    
    /// <summary>
    /// Third-umpire views stay hidden until the whole tutorial, PowerTime included, is complete.
    /// </summary>
    public void ShowThirdUmpire(ref bool show)
    {
    	if (currentState!=TutState.AllComplete)
    	{show = false;}
    }
    	
    /// <summary>
    /// Each won match moves one stage forward and resets step. A win in FifthTime or any later
    /// stage changes nothing, since FifthTime is left only through RegainOnTap.
    /// </summary>
    public void WonMatch()
    {
    	if (currentState == TutState.FirstTime)
		{
			step=0;
			currentState=TutState.SecondTime;			
		}
		else if (currentState == TutState.SecondTime)
		{
			step=0;
			currentState=TutState.ThirdTime;
		}
		else if (currentState == TutState.ThirdTime)
		{
			step=0;
			currentState=TutState.FourthTime;
		}
		else if (currentState == TutState.FourthTime)
		{
			step=0;
			currentState=TutState.FifthTime;
		}
		else if (currentState == TutState.FifthTime)
		{
		}
    }
    
    public void GotOut(ref bool show)
    {
    
    }
    
    public void GameOverScreen(bool show)
    {
    
    }
    
    public void TogglingHud(ref bool showPause)
    {
    	
    }
    
    private void StartNewGame()
    {
    	
    }
    
    /// <summary>
    /// Shows at most one unlock notice per call. The team notice (prompt 11) comes first, and the
    /// objective notice (prompt 19) waits for a later call. Each key is raised from 1 to 2, so its
    /// notice does not repeat.
    /// </summary>
    public void ShowingLevelScreen()
    {
    	if (PlayerPrefs.GetInt("unlockedFirstTeam")==1)
    	{
    		gui.SetState(11);
    		unlockedFirstTeam=2;
    		PlayerPrefs.SetInt("unlockedFirstTeam",unlockedFirstTeam);
    		PlayerPrefs.Save();
    	}
    	else if (PlayerPrefs.GetInt("unlockedFirstObjective",0)==1)
    	{
    		gui.SetState(19);
    		PlayerPrefs.SetInt("unlockedFirstObjective",2);
    		PlayerPrefs.Save();
    	}
    }
    
    public void ShowSidduStore()
    {
    	
    }
    
    public void StoreOpened()
    {
    	gui.SetState(0);
    }
    
    public void ShouldShowPanel(ref bool showPanel)
    {
    	if (currentState == TutState.FirstTime)
    	{showPanel=false;}
    }
    
    /// <summary>
    /// In FifthTime every run freezes time over 0.51 s before prompt 7 and sets step 2, which the
    /// next tap in RegainOnTap reads.
    /// </summary>
    public void RunTaken(int r)
    {
    	if (currentState == TutState.FifthTime)
    	{
    		SlowDownTime(0.51f,()=>{gui.SetState(7);});
    		step=2;
    	}
    }
    
    private void ShowSidduPrompt(){}
    
    public void ShowingLevelData(ref int st)
    {
    	
    }
    
    public void PlayState()
    {
    	
    }
    
    public void ZoomedInToVictory()
    {
    	
    }
    
    public void ShouldSpawnDive(ref int r2)
    {
    	if (currentState == TutState.FifthTime)
    	{if (step==1)
    	{r2 = -1;}}
    }
    
    public void SpawningDive(ref float wt, ref Vector3 pos)
    {
    	// In the dive lesson the dive appears at once, so it is on the pitch for the first run.
    	if (currentState == TutState.FifthTime)
    	{wt = 0;}
    }
    
    public void CameraZoomedToPitch()
    {
        // The tip needs the perfect-run tip unshown and at least slowRunsThreshold slow runs; the
        // > 0 test stops a threshold of 0 from firing with no runs. With threshold 1 and one slow
        // run, a zoom during GAME_PLAY shows the tip.
        if (shownPerfectRuns==0 && currentSlowRuns>=slowRunsThreshold && currentSlowRuns>0)
        {
        	// Outside GAME_PLAY one counted slow run is dropped instead of showing the tip, so a
        	// run can wait for several zooms.
        	if (GST.instance.CurrentState != GST.GAME_PLAY)
        	{currentSlowRuns--;}
        	else
        	{
	        	// The tip shows once ever: shownSlowRuns is saved, and RegainOnTap clears
	        	// showingSlowRunsSiddu on the dismissing tap.
	        	currentSlowRuns = 0;
	        	showingSlowRunsSiddu = true;
	            shownSlowRuns = 1;
	            PlayerPrefs.SetInt("shownSlowRuns", 1);
	            PlayerPrefs.Save();
	            SlowDownTime(0.1f, ()=>{gui.SetState(3);});
			}
		}
    }
    
    public void ChoosingPosition(ref bool isTut)
    {
    	
    	
    	if (currentState == TutState.FirstTime)
    	{
    		isTut=true;
    	}
    }


    
    /// <summary>
    /// Sets r as follows: exactly 4 in FirstTime, a float from 3.6 to 4.0 in the next three stages,
    /// and 1 in FifthTime. PowerTime and AllComplete leave r as passed.
    /// </summary>
    public void BallThrown(ref float r)
    {
    	if (currentState == TutState.FirstTime)
    	{r=4;}
    	else if (currentState == TutState.SecondTime)
    	{r=UnityEngine.Random.Range(3.6f,4.0f);}
    	else if (currentState == TutState.ThirdTime)
    	{r=UnityEngine.Random.Range(3.6f,4.0f);}
    	else if (currentState == TutState.FourthTime)
    	{r=UnityEngine.Random.Range(3.6f,4.0f);}
    	else if (currentState == TutState.FifthTime)
    	{r=1;}
    }
        
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so b becomes 1 or 2.
    /// </summary>
    public void ChooseFielder(ref int b)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		b = UnityEngine.Random.Range(1,3);
    	}
    }
    
    public void PlacingFielders(ref bool tut)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		tut=true;
    	}
    	else
    	{
    		tut=false;
    	}
    }
    
    /// <summary>
    /// In FirstTime the chase is held back: reallyChase is cleared, and the fielder and target are
    /// stored for BatsmanGotToCrease.
    /// </summary>
    public void FielderChosen(ref IFielder f, Vector3 toP, ref bool reallyChase)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		currentFielder = f;
    		toPos = toP;
    		reallyChase = false;
    	}
    }
    
    public void MatchOver(ref int curp)
    {
    	currentFielder  = null;
    }
    
    public bool IsTutorial()
    {
    	if (currentState == TutState.AllComplete)
    	{
			return false;    	
    	}
    	else if (currentState == TutState.PowerTime)
    	{
    		return false;
    	}
    	return true;
    }
    
    /// <summary>
    /// Replaces the over's balls, runs and extra for each stage. In FirstTime this happens only at
    /// step 0, so once a tap has moved step to 1 the caller's values stand. PowerTime and
    /// AllComplete leave all three alone.
    /// </summary>
    public void MakingOver(ref int totalBalls, ref float totalRuns, ref int extra)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		if (step == 0)
    		{
    			totalBalls=3;
    			totalRuns=1;
    			extra=2;
    		}
    	}
    	else if (currentState == TutState.SecondTime)
		{
			totalBalls = 4;
			totalRuns = 2;
			extra = 14;
		}
		else if (currentState == TutState.ThirdTime)
		{
			totalBalls = 6;
			totalRuns = 4;
			extra = 6;
		}
		else if (currentState == TutState.FourthTime)
		{
			totalBalls = 6;
			totalRuns = 6;
			extra = 8;
		}
		else if (currentState == TutState.FifthTime)
		{
			totalBalls = 3;
			totalRuns = 2;
			extra = 4;
		}
    }
    

    
    /// <summary>
    /// In FifthTime a hit sets step 1, shows the tap icon and freezes time over 1.2 s before prompt
    /// -1; the next tap resumes play.
    /// </summary>
    public void BatsmanHitBall(ref int sc)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		gui.SetState(-1);
    	}
    	else if (currentState == TutState.FifthTime)
    	{
    		step=1;
    		gui.ToggleTapIconPublic(true);
    		SlowDownTime(1.2f,()=>{gui.SetState(-1);});
    	}
    }
    
    public void DiveCollected()
    {
    	if (currentState == TutState.FifthTime)
    	{
    		divesCollected++;
    	}
    }
    
    public void BatsmanSwipe(ref IBatsman b)
    {
    	if (currentState == TutState.FifthTime)
    	{
    		gui.SetState(0);
    		RegainTime(1,()=>{});
    		divesCollected--;
    	}
    }
    
    private void PromptDiveSiddu(){}
    
    public void GotUpAfterDive()
    {
    	if (currentState == TutState.FirstTime)
    	{
    		
    	}
    }
    
    public void ShotPositionChosen(ref bool i)
    {
    	if (currentState == TutState.FifthTime)
    	{
    		i=true;
    	}
    }
    
    /// <summary>
    /// In FifthTime time comes back over only 0.05 s, after which batsman input goes off. DiveStep
    /// follows through Invoke, whose delay counts scaled time.
    /// </summary>
    public void BatsmanTap(ref IBatsman b)
    {
    	if (currentState == TutState.FirstTime)
    	{
    		gui.SetState(0);
    	}
    	else if (currentState == TutState.FifthTime)
        {
        	RegainTime(0.05f,()=>{switchOffBatsmen = true;});
        	Invoke("DiveStep",0.7f);
	        gui.SetState(0);
        }
    }
    
    private void SwitchOff()
    {
    	switchOffBatsmen = true;
    	Invoke("FielderShouldChaseNow",1.6f);
    }
    
    private void FielderShouldChaseNow()
    {
    	// currentFielder is set only by FielderChosen in FirstTime and cleared after each use, so
    	// a later arrival at the crease has no held-back chase to start.
    	if (currentFielder == null) return;
    	currentFielder.ChaseBall(toPos,0,true);
        currentFielder = null;
    }

	/// <summary>
	/// Freezes time again over 1 s, then shows prompt -3 and lets both batsmen take input again.
	/// </summary>
	private void DiveStep()
	{
		if (currentState == TutState.FifthTime)
		{
			SlowDownTime(1,()=>{gui.SetState(-3); b1.AcceptInput(true,false); b2.AcceptInput(true,false);});
		}  	
	}
    
    /// <summary>
    /// Only the first man-of-the-match award ever is set to 100 coins; the FirstMoM key blocks
    /// later calls.
    /// </summary>
    public void ManOfTheMatchCoins(ref int coinsToGive)
    {
    	givenFirstMatchGift = PlayerPrefs.GetInt("FirstMoM",0);
    	if (givenFirstMatchGift==0)
    	{
    		coinsToGive=100;
    		PlayerPrefs.SetInt("FirstMoM",1);
			PlayerPrefs.Save();
    		
    	}
    }
    
    /// <summary>
    /// In FirstTime every run-up freezes time for prompt 1. In FifthTime only the first, at step 0,
    /// does so for prompt 6 and moves step to 1, which ShouldSpawnDive and RegainOnTap read.
    /// </summary>
    public void BowlerStartedRunning()
    {
    	if (currentState == TutState.FirstTime)
    	{
    		SlowDownTime(0.5f,()=>{gui.SetState(1);});
    	}
    	else if (currentState == TutState.FifthTime)
    	{
    		if (step==0)
    		{
    			SlowDownTime(0.5f,()=>{gui.SetState(6);});
    			step=1;
    		}
    	}
    }
    
    public void PowerShotThreshold(ref int p)
    {
    	
    }
    
    /// <summary>
    /// A six in PowerTime at step 0 freezes time, shows prompt 9, switches batsman input off and
    /// moves to step 1. A six after AllComplete only arms the WicketHit prompt.
    /// </summary>
    public void SixGained()
    {
    	if (currentState == TutState.PowerTime)
    	{
    		if (step == 0)
    		{
    			step=1;
    			SlowDownTime(1,()=>{gui.SetState(9); switchOffBatsmen = true;});
    		}
    	}
    	if (currentState == TutState.AllComplete)
    	{
    	
    	needToShowSiddu=true;
    	}
    }
    
    public void ShowingUpText(ref bool i)
    {
    
    }
    
    public void ShowPowerShot()
    {
    	
    }
    
    public void SixHit()
    {
    	
    }
    
    public void FielderThrewBall(ref bool dir)
    {
    	
    }
    
    public void ThrowingBallWithRuns(ref float runsreq, int currentball)
    {
    	
    }
    
    bool switchOffBatsmen;
    /// <summary>
    /// Turns the flag set in tween callbacks into one switch-off of both batsmen on the next frame.
    /// Update still runs at timeScale 0, so this happens while time is frozen too.
    /// </summary>
    void Update()
    {
    	if (switchOffBatsmen)
    	{
    	switchOffBatsmen = false;
    	b1.AcceptInput(false, true); 
        b2.AcceptInput(false, true); 
    	}
    }
        
    
    public void BatsmanGotToCrease()
    {
    	if (currentState == TutState.FirstTime)
		{
			FielderShouldChaseNow();
		}
    }

    public void WicketHit(ref bool gotoGameOver)
    {
    	if (currentState == TutState.AllComplete)
    	{
    		if (needToShowSiddu)
    		{
    			
    		gui.SetState(-2);
    		needToShowSiddu=false;
    		}
    	}
    }
    
    /// <summary>
    /// Only the first call ever sets dur to 4; firstLost, read in Start, is updated too, so later
    /// calls skip at once.
    /// </summary>
    public void ShowingPanelButtons(ref float dur)
    {
    	if (firstLost==0)
    	{
    		dur=4;
    		firstLost=1;
    		PlayerPrefs.SetInt("firstLost",1);
    		PlayerPrefs.Save();
    	}
    }
    
    
    /// <summary>
    /// Follows the same pattern as RegainTime but eases Time.timeScale to 0; b runs once play is
    /// fully frozen, which is where most prompts appear.
    /// </summary>
    public void SlowDownTime(float t, callback b)
    {
    	// Killing the running tween drops its callback as well: Kill does not complete it, and cb
    	// is replaced below, so only the latest request's callback runs.
    	if (timeScaleTween!=null)
    	{timeScaleTween.Kill();}
    	cb = b;
    	DOTween.defaultTimeScaleIndependent = true;
    	timeScaleTween = DOTween.To(()=>{return Time.timeScale;},x=>{Time.timeScale = x;},0,t);
		timeScaleTween.OnComplete(CallBack);
		DOTween.defaultTimeScaleIndependent = false;
    }
    
    
   
	/// <summary>
	/// On a first run there is no saved key, so the default 0 maps to FirstTime.
	/// </summary>
	TutState GetSavedState()
	{
		return GetTutState(PlayerPrefs.GetInt("CurrentTutorialState",0));
	}
	
	void SaveState(TutState t)
	{
		PlayerPrefs.SetInt("CurrentTutorialState",GetIntState(currentState));
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Saved codes run from 1 to 8, and any other TutState saves 0. Changing a number here without
	/// the matching change in GetTutState breaks saved progress.
	/// </summary>
	int GetIntState(TutState t)
	{
		switch(t)
		{
			case TutState.AllComplete:
			{return 1;}
			case TutState.FirstComplete:
			{return 2;}
			case TutState.FirstTime:
			{return 3;}
			case TutState.PowerTime:
			{return 4;}
			case TutState.SecondTime:
			{return 5;}
			case TutState.ThirdTime:
			{return 6;}
			case TutState.FourthTime:
			{return 7;}
			case TutState.FifthTime:
			{return 8;}
		}
		return 0;
	}
	
	/// <summary>
	/// Reverses GetIntState; any unknown code, 0 included, resumes at FirstTime.
	/// </summary>
	TutState GetTutState(int t)
	{
		switch(t)
		{
			case 1:
			{return TutState.AllComplete;}
			case 2:
			{return TutState.FirstComplete;}
			case 3:
			{return TutState.FirstTime;}
			case 4:
			{return TutState.PowerTime;}
			case 5:
			{return TutState.SecondTime;}
			case 6:
			{return TutState.ThirdTime;}
			case 7:
			{return TutState.FourthTime;}
			case 8:
			{return TutState.FifthTime;}
		}
		
		return TutState.FirstTime;
	}
}
