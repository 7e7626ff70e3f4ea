/*
 * Builds and runs one over of the batting game. generateLevel sets bat sides and fielders and
 * turns balls times strike rate into a run target. It then plans the runs each ball should allow,
 * as a random split of the target plus extras into values from 1 to 4. ThrowBall bowls the planned
 * value for the next ball, and incrementScore counts runs per ball and declares the win.
 * redrawOver ends the game once the planned balls are used up, or re-plans the balls left when the
 * batsman falls short. runs and runsTaken are indexed by currentBall - 1 and must stay in step
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelGenerator : MonoBehaviour {
    

    public string fieldControlName;
    public static LevelGenerator instance {get; private set;}
    private PlaceFielders fieldPlacer;
    private IBatsman b1, b2;
    private Bowl bowler;

    public float fieldLength;
    public float batsmanSpeed;
    private float timeForOneRun;
    public int currentBall;
    public int totalBalls;
    private int totalRunsRequired;
    public int totalRuns;
    public float animationDelay;
    public int currentRuns;
    /// <summary>
    /// Planned runs, one entry per ball; redrawOver may rewrite the entries for balls not yet
    /// bowled.
    /// </summary>
    private List<float> runs = new List<float>();               //Random Generated
    /// <summary>
    /// Runs actually scored per ball; each successful ThrowBall adds one entry.
    /// </summary>
    private List<int> runsTaken = new List<int>();              //Actual Runs Taken
    /// <summary>
    /// Re-planning happens only when the runs still needed per ball fall below this value.
    /// </summary>
    private float giveUpThreshold;
    /// <summary>
    /// Spare runs added on top of the target when planning; redrawOver takes one away on each pass
    /// while it is above zero.
    /// </summary>
    private int extras;
    public bool gameWon;
    public bool triggerBowler;
    public string creaseKeepingTrack;
    private bool gmOver;
    /// <summary>
    /// Stays true until a run is scored; LastBallEnd reads it and resets it.
    /// </summary>
    private bool _isDotBall = true;

    private IHUDControl hudControl;
    private ILevelGUIControl levelControl;

    int _countNormalRuns_Objectives = 0; //for GlowTimer Normal Runs objective : no 36 in excel
    int _tempPerfectRuns = 0; //for GlowTimer Perfect Runs objective : no 37 in excel

	void Awake()
	{
		instance = this;
        b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
        b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>();
        hudControl = GameObject.FindGameObjectWithTag("HudObject").GetComponent<IHUDControl>();
	}

    void Start()
    {
        fieldPlacer = GameObject.FindGameObjectWithTag("FieldList").GetComponent<PlaceFielders>();
    }

    public void generateLevel(float SR, int b, int extraRuns, float giveUp, int stars)
    {
        _countNormalRuns_Objectives = 0;

        //Setting batsmen-bat-side
        int rand = UnityEngine.Random.Range(0, 100);
        // Range(0, 100) gives 0 to 99, so values of 50 and up, half the cases, choose the positive
        // bat scale.
        if(rand > 49)
            b1.SetBatXScale(1);
        else
            b1.SetBatXScale(-1);
        b1.SetShadowPosition();

        rand = UnityEngine.Random.Range(0, 100);
        if(rand > 49)
            b2.SetBatXScale(1);
        else
            b2.SetBatXScale(-1);
        b2.SetShadowPosition();
        //End

        bool em = false;
        TutorialControl.instance.PlacingFielders(ref em);
        // When TutorialControl sets the ref flag a fixed configuration is used; otherwise stars is
        // passed into the field layout.
        if(em) {
            fieldPlacer.setFieldConfig(1, 1, 0, 0, 1, 0);
        } else {
            fieldPlacer.setFieldConfig(1, 1, 1, 1, 2, stars);
        }
        fieldPlacer.place();
        
        bowler = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
        bowler.resetBatsmen(false);
        batsmanSpeed = b1.GetSpeed();

        runs.Clear();
        runsTaken.Clear();
        extras = extraRuns;
        int balls = b;
        // This is the target before truncation: 6 balls at a strike rate of 1.5 give 9, and 6 at
        // 1.4 give 8.4, which is stored as 8.
        float tRAgg = balls * SR;
        TutorialControl.instance.MakingOver(ref balls, ref tRAgg, ref extras);
        // TutorialControl may change balls, tRAgg and extras by reference first. The plan sums to
        // the truncated target plus extraRuns, and holds only -1 when no split of that size
        // exists.
        int[] suppArr = randomList(balls, (int)tRAgg + extraRuns);
        totalRunsRequired = (int)tRAgg;
        for (int i = 0; i < suppArr.Length; i++)
            runs.Add(suppArr[i]);

        currentBall = 0;
        totalBalls = balls;
        currentRuns = 0;

        hudControl.SetHUDVariables(totalRunsRequired, 0, balls, 0);
        giveUpThreshold = giveUp;

        b1.Reset(false);
        b2.Reset(false);
        gameWon = false;
    }

    private int[] randomList(int balls, int runs)
    {
        List<int[]> l = new List<int[]>();
        // GetSumWays returns every non-decreasing list of values from 1 to 4 that adds up to runs;
        // only lists with exactly one value per ball are kept.
        int[][] list = GetSumWays(new int[] { 1, 2, 3, 4 }, runs);
        int d = list.Count();
        for (int i = 0; i < d; i++)
        {
            if (list[i].Count() == balls)
                l.Add(list[i]);
        }

        // A -1 in the first slot tells callers that no split fits.
        if (l.Count < 1)
        {
            int[] returnArray = { -1 };
            return returnArray;
        }
        else
        {
            // One fitting split is picked at random and Fisher-Yates shuffled, so larger values
            // are not always last. For 2 balls and 5 runs the choices are [1,4] and [2,3], and
            // [1,4] may come back as [4,1].
            int[] tempArray = l[UnityEngine.Random.Range(0, l.Count)];
            int n = tempArray.Length;
            for (int i = 0; i < n; i++)
            {
                var r = UnityEngine.Random.Range(i, n);
                var tmp = tempArray[i];
                tempArray[i] = tempArray[r];
                tempArray[r] = tmp;
            }
            return tempArray;
        }
    }

    public void PlaceFielderStore()
    {
        fieldPlacer.place();
    }

    public void redrawOver(ref bool showThird)
    {
        int _cb = currentBall;
        // TutorialControl may change, by reference, the ball count used for the lose check; the
        // other branches still use currentBall.
        TutorialControl.instance.OverRedrawn(ref _cb, runs.Count);
        // Once every planned ball is bowled without a win, the over is lost and showThird is
        // cleared for the caller.
        if (_cb >= runs.Count && !gameWon)
        {
            showThird = false;
            lostGame();
        }
        else if (currentBall >= 1 && currentRuns < totalRunsRequired)
        {
            if(extras > 0)
                extras--;

            /* Objective for Fast Bowling*/
            Analytics.instance.SendEvent(AnalKeys.RunsScored, runsTaken[currentBall - 1]);
            // These three events compare the last ball's scored runs with its planned runs.
            Analytics.instance.SendEvent(AnalKeys.RunsGenerated, runs[currentBall - 1]);
            Analytics.instance.SendEvent(AnalKeys.Difference, runs[currentBall - 1] - runsTaken[currentBall - 1]);
            /* Objective for Fast Bowling*/

            if (totalBalls - currentBall < 2)
            {
                // With at most one ball left, the last slot is set to exactly the runs still
                // needed; with 6 balls, currentBall 5 and 4 runs short, runs[5] becomes 4.
                runs[totalBalls - 1] = totalRunsRequired - currentRuns;
            }
            else
            {
                int remainingBalls = totalBalls - currentBall;
                // The runs still needed a ball, e.g. 7 runs over 2 balls gives 3.5.
                float requiredMinimum = (float)(totalRunsRequired - currentRuns) / remainingBalls;
                int actualScoreThisOver = runsTaken[currentBall - 1];
                float expectedScoreThisOver = runs[currentBall - 1];
                // Re-planning needs both a needed rate under giveUpThreshold and a last ball that
                // scored less than planned; for example, needing 5 from 4 balls gives a rate of
                // 1.25.
                if(requiredMinimum < giveUpThreshold && expectedScoreThisOver > actualScoreThisOver)
                {
                    int tempBall = totalBalls - currentBall;
                    int tempRuns = totalRunsRequired - currentRuns;
                    // The new plan covers only the unbowled balls and adds the remaining extras;
                    // if no split fits, the old plan stays.
                    int[] newRuns = randomList(tempBall, (tempRuns + extras));
                    if (newRuns[0] >= 0)
                    {
                        for (int i = 0; i < tempBall; i++)
                            runs[currentBall + i] = newRuns[i];
                        // GST is told only when the plan was actually replaced.
                        GST.instance.redrawnOver(totalBalls);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true while balls remain and false once they are used up.
    /// </summary>
    public bool hasBallsLeft()
    {
        if ((totalBalls - currentBall) <= 0)
            return false;
        else
            return true;
    }

    public void incrementScore(int n = 1)
    {
        // Any run scored, wides included, stops this over counting as a dot ball.
        _isDotBall = false;

        currentRuns += n;
        totalRuns += n;

        GST.instance.UpdateScore(n);

        //Objectives
        SaveObjectiveData.instance.UpdateRuns(n);

        // Overthrow and batting-hand bookkeeping read the bowler and the current striker at the
        // moment of scoring.
        if (GetOverThrowStatus())
        {
            SaveObjectiveData.instance.UpdateOverthrowRuns(n);
        }

        if (instance.GetBatsmenSide())
        {
            SaveObjectiveData.instance.UpdateRighthandRuns(n);
        }
        else
        {
            SaveObjectiveData.instance.UpdateLefthandRuns(n);
        }

        // Each call counts once toward the four-run milestone, whatever the value of n.
        checkForFourRun(false, currentBall);

        TutorialControl.instance.RunTaken(currentRuns);
        hudControl.UpdateScore(GST.instance.GetScore(), currentRuns);
        // The winning call sets gameWon first, so later runs cannot call wonGame again, and its
        // own runs are not added to runsTaken.
        if (currentRuns >= totalRunsRequired && !gameWon)
        {
            gameWon = true;
            wonGame();

            GST.instance.UpdateStreak(1);
        }
        else if (currentBall >= 1)
            runsTaken[currentBall - 1] += n;
    }

    /// <summary>
    /// Four-run milestone state: the ball being tracked, the calls counted on it, and whether it
    /// has already paid out.
    /// </summary>
    int savedBallNum = -1;
    int tempRunCount = -1;
    bool isFourRunsTaken = false;
    private void checkForFourRun(bool em, int ballNum)
    {
        // ThrowBall passes true to start tracking a new ball number.
        if(em) {
            savedBallNum = ballNum;
            tempRunCount = 0;
            isFourRunsTaken = false;
            return;
        }
        
        // Only calls for the tracked ball count, and counting stops at 4.
        if(!em && savedBallNum == ballNum && tempRunCount < 4) {
            tempRunCount++;
        }

        // isFourRunsTaken limits the milestone to once per ball.
        if(!isFourRunsTaken && !em && savedBallNum == ballNum && tempRunCount >= 4) {
            //4 runs taken in one over
            isFourRunsTaken = true;
            SaveObjectiveData.instance.UpdateFourRuns(1); //for Milestones : no. 18
        }
    }

    public int getScore()
    {
        return currentRuns;
    }

    public void ThrowBall()
    {
        // Balls are bowled only during play and while the plan has entries left.
        if (GST.instance.CurrentState == GST.GAME_PLAY && currentBall < runs.Count)
        {
            float targetRun = runs[currentBall];
            // TutorialControl may replace the planned value before it reaches the bowler.
            TutorialControl.instance.ThrowingBallWithRuns(ref targetRun, currentBall);
            // The slot, ball count and HUD advance only when bowl reports that the delivery
            // started.
            bool start = bowler.bowl(targetRun, 2f);
            if (start)
            {
                runsTaken.Add(0);
                currentBall++;
                hudControl.UpdateBalls(currentBall);

                // The counter is keyed to the new ball number, which incrementScore passes back.
                checkForFourRun(true, currentBall);
            }
        }
    }

    /* Last Ball of the Over */
    public void LastBallEnd()
    {
        //for DotBalls objective : no. 20
        if(_isDotBall)
            SaveObjectiveData.instance.UpdateDotBalls(1);
        
        // The perfect-run tally starts again here.
        _tempPerfectRuns = 0;

        _isDotBall = true;
    }

    public void lostGame(bool outHoGaya = false)
    {
        // Both DRS flags are cleared and saved before the state changes to game over.
        PlayerPrefs.SetInt("drsOneTime", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("drsDecision", 0);
        PlayerPrefs.Save();
        GST.instance.CurrentState = GST.GAME_OVER;

        if(outHoGaya){
            // On a dismissal, analytics gets the runs planned for the ball the batsman was out on.
            Analytics.instance.SendEvent(AnalKeys.GotOutOn, runs[currentBall - 1]);
        }
    }

    /// <summary>
    /// A wide does not use up a ball, and gives one run, counted on the wide ball's own slot.
    /// </summary>
    public void WideBall()
    {
        incrementScore(1);
        // Stepping currentBall back makes the next ThrowBall bowl the same planned runs entry
        // again.
        --currentBall;
        hudControl.UpdateBalls(currentBall);
    }

    public void ThirdUmpireOut()
    {
        GST.instance.GoToThirdUmpire(true);
    }

    public void ThirdUmpireNotOut()
    {
        GST.instance.GoToThirdUmpire(false);
    }

    public void TookPerfectRun()
    {
        _tempPerfectRuns ++;
        // Reported only while the current ball's scored runs are below its plan.
        if(runsTaken[currentBall - 1]<runs[currentBall - 1])
            Analytics.instance.SendEvent(AnalKeys.PerfectRun, -10f);
    }
    public void TookNormalRun()
    {
        _countNormalRuns_Objectives ++;
        // Same condition as for a perfect run.
        if(runsTaken[currentBall - 1]<runs[currentBall - 1])
            Analytics.instance.SendEvent(AnalKeys.NormalRun, -10f);
    }

    public void wonGame ()
    {
        // A win with no normal runs counts toward the no-slow-runs objective; generateLevel resets
        // this counter.
        if(_countNormalRuns_Objectives==0)
            SaveObjectiveData.instance.UpdateWinMatchesWithoutSlowRuns(1);
        b1.SetAnimState(19);
        b2.SetAnimState(19);
        b1.StopRunning();
        b2.StopRunning();
        GST.instance.CurrentState = GST.GAME_WON;
    }

    // http://stackoverflow.com/questions/12045456/c-sharp-linq-finding-a-set-of-number-that-sums-up-to-a-given-value
    private int[][] GetSumWays(int[] array, int k)
    {
        // ways[i] holds every non-decreasing list of values from array summing to i; ways[0] is a
        // single empty list that seeds the rest.
        int[][][] ways = new int[k + 1][][];
        ways[0] = new int[][] {
            new int[0]
        };
        for (int i = 1; i <= k; i++)
        {
            // Each list puts val in front of a list for i - val whose first value is not smaller,
            // so each combination appears once. For k = 5 with values 1 to 4 this gives [1,4],
            // [2,3], [1,1,3], [1,2,2], [1,1,1,2] and [1,1,1,1,1].
            ways[i] = (from val in array
                        where i - val >= 0
                        from subway in ways[i - val]
                        select new { val, subway })
                        .Where(a => a.subway.Length == 0 || !(a.subway[0] < a.val))
                        .Select(a => (Enumerable.Repeat(a.val, 1).Concat(a.subway)).ToArray())
                        .ToArray();
        }
        return ways[k];
    }

    public bool GetBatsmenSide()
    {
        // The striker's side is returned, with b1 checked first; the result is false when neither
        // batsman reports being the striker.
        bool batsmanSide = false;
        if (b1.IsStriker())
        {
            batsmanSide = b1.GetSide();
        }
        else if (b2.IsStriker())
        {
            batsmanSide = b2.GetSide();
        }
        return batsmanSide;
    }

    public bool GetOverThrowStatus()
    {
        return bowler.checkOverThrow();
    }
}
