/*
 * Drives the in-game HUD: it shows the score, runs still needed and balls left, and slides the six
 * and dive buttons on or off screen from a side kept in PlayerPrefs. Start derives the off-screen
 * and on-screen x positions from the screen width, and both button toggles tween between them.
 * ShowUPText builds one DOTween sequence that can slide an objective or "beaten" banner across,
 * pop UP2, and then reset the HUD. It also sets the extra time that ExtraTime returns, so callers
 * read ExtraTime after ShowUPText for the current value. StoreHighscore keeps the best score and
 * related milestone flags in PlayerPrefs.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HUDControl : MonoBehaviour,IHUDControl
{
    public TextMesh TopScore1;
    public GameObject ScoreTween;
    public GameObject PerfectUI;
    public Text currentScore;
    public Text UpRequiredScore;
    public Text UpBallLeft;
    public Text NextTgt;
    public Text SocialName;
    public GameObject UP2;
    public GameObject sixButton;
    public GameObject diveButton;
    public GameObject panel;
    public GameObject NT;
    public GameObject pausebutton;
    public GameObject underLine;
    /// <summary>
    /// SetHUDVariables fills these counters and UpdateBalls and UpdateScore change them; the texts
    /// show differences of them rather than the raw values.
    /// </summary>
    int totalRunsRequired;
    int currentRuns;
    int totalBalls;
    int currentBall;
    int Score;
    int saveHighScore;
    int OverallScore;
    /// <summary>
    /// Stays 1 unless ShowUPText shows a banner, which raises it to 2.3.
    /// </summary>
    float ExtraBowlingTime=1f;

// start of hud movement control
    public float outPosRight = 100f;
    public float outPosLeft = -100f;
    public float moveUpBy = 40f;
    /// <summary>
    /// TogglePanel slides the panel in only while this is true. A new top score with no next target
    /// clears it; ActiveIt or a known next target sets it again.
    /// </summary>
    bool PanelActive = true;
    
    /// <summary>
    /// Read from and written to the "LeftRight" PlayerPrefs key, so the chosen side survives
    /// restarts.
    /// </summary>
    int posState = 0;   // posState =0 -> Left posState = 1 -> Right 
    /// <summary>
    /// Screen-space x targets that every button tween reads; they always hold one side's pair of
    /// defaults.
    /// </summary>
    float outPosition = 0f;
    float inPosition = 0f;

    Tweener diveTween;   //store reference , to kill if already running and current one is to come
    Tweener sixTween;

    // default Values of Positions
    float defOutPosRight = 0f;
    float defInPosRight = 0f;
    float defOutPosLeft = 0f;
    float defInPosLeft = 0f;
// end of hud movement control

    void Start () 
	{
        // Out position slightly out of screen , In Position slightly from the end of screen
        defOutPosLeft = - Screen.width * 0.1f;
        defInPosLeft = Screen.width * 0.15f;

        defOutPosRight = Screen.width + Screen.width * 0.1f;
        defInPosRight =  Screen.width - Screen.width * 0.15f;

        posState = PlayerPrefs.GetInt("LeftRight", 0);
        if (posState == 0)
        {
            outPosition = defOutPosLeft;
            inPosition = defInPosLeft;
        }
        else
        {
            outPosition = defOutPosRight;
            inPosition = defInPosRight;
        }

        // Start by keeping them away from vision
        diveButton.transform.position = new Vector3 (outPosition, diveButton.transform.position.y, diveButton.transform.position.z);
        sixButton.transform.position = new Vector3 (outPosition, sixButton.transform.position.y, sixButton.transform.position.z);


        // GetInt returns 0 when no high score has been stored yet, so the label reads "TOP SCORE
        // 0".
        SocialName.text = "TOP SCORE " + PlayerPrefs.GetInt("highscore");

	}
  

  /// <summary>
  /// Only turns the perfect indicator on; nothing in this class turns it off.
  /// </summary>
  public void UIperfectToggle()
  {
        PerfectUI.SetActive(true);
  }

   /// <summary>
   /// Swaps sides and snaps both buttons to the new off-screen x with no tween, so a button that
   /// was showing is hidden until its next toggle.
   /// </summary>
   public void ToggleLeftRight()
   {
        if (posState == 0)
        {
            posState = 1;
            outPosition = defOutPosRight;
            inPosition = defInPosRight;
        }
        else
        {
            posState = 0;
            outPosition = defOutPosLeft;
            inPosition = defInPosLeft;
        }

        diveButton.transform.position = new Vector3(outPosition, diveButton.transform.position.y, diveButton.transform.position.z);
        sixButton.transform.position = new Vector3(outPosition, sixButton.transform.position.y, sixButton.transform.position.z);

        PlayerPrefs.SetInt("LeftRight", posState);
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Balls left is totalBall minus currBalls, so 6 and 2 show 4. The required label shows the
	/// full target here, and UpdateScore later shows what remains.
	/// </summary>
	public void SetHUDVariables(int totalRuns, int currRuns, int totalBall, int currBalls )
	{
		// Show in hud
        totalRunsRequired=totalRuns;
        currentRuns=currRuns;
        totalBalls=totalBall;
        currentBall=currBalls ;
        OverallScore=GST.instance.GetScore();
        UpRequiredScore.text=""+ totalRunsRequired;
        currentScore.text=""+OverallScore;
        UpBallLeft.text=""+(totalBalls-currentBall);
        outPosLeft=0f;
        outPosRight = Screen.width;

        ResetUPHud();
	}

  

  /// <summary>
  /// Only stores the count; the balls-left label refreshes on the next ShowUPText.
  /// </summary>
  public void UpdateBalls(int b)
  {
      currentBall = b ;
  }

  public void UpdateScore(int n, int r)
  {
      OverallScore = n;
      currentRuns = r;
      currentScore.text = "" + OverallScore;
      // Remaining runs: 120 required with 45 scored shows 75.
      UpRequiredScore.text = "" + (totalRunsRequired - currentRuns);
  }

    public void ShowTutorial(int n)
    {
       
    }

   

   
    /// <summary>
    /// Each call builds a fresh sequence; the banner branches and UP2 share its timeline.
    /// </summary>
    public void ShowUPText()
    {
        underLine.SetActive(false);
        bool showUpText = true;
        TutorialControl.instance.ShowingUpText(ref showUpText);

        // The tutorial can clear showUpText to stop the whole up-text display.
        if(!showUpText)
        return;

        UpBallLeft.text = "" + (totalBalls - currentBall);

        // t1 is each slide's length and t2 the hold between them; with a banner, mLoc = 1 + 0.35 =
        // 1.35 s, when the slide-out starts.
        float t1 = 1f;
        float t2 = 0.7f;
        Sequence s1 = DOTween.Sequence();
        NameScore ns = SocialControl.instance.GetNextTarget();

        float mLoc = 0;

        // check this objective string 
        string[] ob = new string[0];
       
        bool haveObj = false;
        // An objective string counts only if it is longer than three characters, so blank or short
        // entries show nothing.
        if (PlayerPrefs.GetInt("Objective_starts", 0) == 1)
        {
            ob = ObjectiveScript.instance.CompleteFirstObjective();

            for (int i = 0; i < ob.Length; ++i)
            {
                if (ob[i].Length > 3)
                {
                    haveObj = true;
                    break;
                }
            }
        }
      


        // The text is built from indices 0 to 2, so this branch needs at least three objective
        // strings.
        if (ob.Length > 0 && haveObj && PlayerPrefs.GetInt("Objective_starts", 0) == 1)
        {
            ExtraBowlingTime = 2.3f;
            NextTgt.text = ((ob[0].Length>3)? (ob[0] + "\n") : "");
            NextTgt.text += ((ob[1].Length > 3) ? (ob[1] + "\n") : "");
            NextTgt.text += ((ob[2].Length > 3) ? (ob[2] + "\n") : "");
            // Starts the banner two screen widths to the right, slides its local x to 0 over t1,
            // then from mLoc slides world x to -Screen.width; NextTargetTaxt hides it at the end.
            NT.transform.position = new Vector3(Screen.width*2, NT.transform.position.y, NT.transform.position.z);
            NT.SetActive(true);
            mLoc = t1 + t2 / 2;
            underLine.SetActive(true);
            s1.Append(NT.transform.DOLocalMoveX(0, t1, false).SetEase(Ease.OutQuad));
            s1.Insert(mLoc, NT.transform.DOMoveX(-Screen.width, t1, false).SetEase(Ease.InQuad).OnComplete(this.NextTargetTaxt));
        }

        else if (ns.playerName != "none" && GST.instance.GetScore() > SocialControl.instance.GetTargetScore() && PlayerPrefs.GetInt("FirstOver", 0) == 1)
        {
            ExtraBowlingTime = 2.3f;
            NextTgt.text = " YOU BEAT " + ns.playerName.ToUpper();
            NT.transform.position = new Vector3(Screen.width*2, NT.transform.position.y, NT.transform.position.z);
            NT.SetActive(true);
            mLoc = t1 + t2 / 2;
            s1.Append(NT.transform.DOLocalMoveX(0, t1, false).SetEase(Ease.OutQuad));
            s1.Insert(mLoc, NT.transform.DOMoveX(-Screen.width, t1, false).SetEase(Ease.InQuad).OnComplete(this.NextTargetTaxt));
        }
        else
        {
            // No banner, so mLoc stays 0 and UP2 starts at once.
            ExtraBowlingTime=1f;
        }

        SocialControl.instance.CheckRankNow(GST.instance.GetScore());    // refresh rank

        // Append places the pop at the current end of the sequence. With a banner that end is 2.35
        // s, so UP2 grows from 2.35 to 2.65 s and shrinks from 3.05 s (1.35 + 1 + 0.7). Without
        // one it grows from 0 to 0.3 s and shrinks from 1.7 s.
        UP2.transform.localScale = new Vector3(0f, 0f, 0f);
        s1.Append(UP2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutQuad));
        s1.Insert(mLoc + t1 + t2, UP2.transform.DOScale(new Vector3(0f, 0f, 0f), 0.3f).SetEase(Ease.InQuad));

        // The sequence ends with ResetUPHud; NextTargetTaxt hides the overlay when its slide-out
        // ends.
        s1.OnComplete(ResetUPHud);
    }


    // compute total extra time
    public float ExtraTime()
    {
        // Returns the 1 or 2.3 set by the latest ShowUPText, or 1 if it has not run.
        return ExtraBowlingTime;
    }

    /// <summary>
    /// Runs at the end of the ShowUPText sequence and from SetHUDVariables, leaving UP2 at zero
    /// scale.
    /// </summary>
    void ResetUPHud(){
        underLine.SetActive(false);
        UP2.transform.localScale=new Vector3(0f,0f,0f);
    }

    public void ToggleSixButton(bool em)
    {
        // Killing the previous slide stops a half-finished move from fighting the new one.
        if (sixTween != null)
        {
            sixTween.Kill();
        }
        
        if(em)
        {
            sixButton.SetActive(em);
            sixButton.GetComponent<Button>().enabled = true;
            // The default is raised only while this tween is created, so it keeps running when
            // Time.timeScale is 0. It is lowered again so later tweens stay tied to game time.
            DOTween.defaultTimeScaleIndependent = true;
            sixTween = sixButton.transform.DOMoveX(inPosition, 0.5f, false);
            DOTween.defaultTimeScaleIndependent = false;
        }
        else
        {
            DOTween.defaultTimeScaleIndependent = true;
            // The Button is disabled before the slide-out, so it cannot be pressed while leaving;
            // the object is deactivated only when the slide ends.
            sixButton.GetComponent<Button>().enabled = false;
            sixTween = sixButton.transform.DOMoveX(outPosition, 0.5f, false).OnComplete(() =>
            {
                sixButton.SetActive(false);
            });
            DOTween.defaultTimeScaleIndependent = false;
        }

    }

    public void ToggleDiveButton(bool em)
    {
        // The button is on unless the setting is 0 (off), as the settings panel shows it.
        if (PlayerPrefs.GetInt("DiveButtonActive", 1) == 0)
        {
            PlayerPrefs.SetInt("DiveButtonActive", 0);
            PlayerPrefs.Save();
        }
        else
        {
            if (diveTween != null)
            {
                diveTween.Kill();
            }

            if (em)
            {
                diveButton.SetActive(em);
                diveButton.GetComponent<Button>().enabled = true;
                DOTween.defaultTimeScaleIndependent = true;

                // OutBack overshoots slightly past inPosition before settling, unlike the six
                // button's default ease.
                diveTween = diveButton.transform.DOMoveX(inPosition, 0.5f, false).SetEase(Ease.OutBack);
                DOTween.defaultTimeScaleIndependent = false;
            }
            else
            {
                DOTween.defaultTimeScaleIndependent = true;

                diveButton.GetComponent<Button>().enabled = false;
                diveTween = diveButton.transform.DOMoveX(outPosition, 0.5f, false).OnComplete(() =>
                {
                    diveButton.SetActive(false);
                });
                DOTween.defaultTimeScaleIndependent = false;
            }
        }


    }

    public void TogglePanel(bool em)
    {
       
        // Nothing moves before the FirstOver flag is set or while a tutorial runs.
        if(PlayerPrefs.GetInt("FirstOver",0)==0 ||TutorialControl.instance.IsTutorial())
        return;
        
        NameScore ns  = SocialControl.instance.GetNextTarget() ;

        bool setTop = true;
        TutorialControl.instance.ShowingUpText(ref setTop);

        if(ns.playerName != "none")
        {
            PanelActive=true;
            SocialName.text="NEXT: "+ns.playerName.ToUpper()+"  "+ ns.score;
        }

        if(!setTop)
        {
            // Hiding moves the panel to 8 percent of the screen height below 0, so 1920 gives
            // -153.6.
            panel.transform.DOMoveY(-Screen.height*0.08f,1f,false);

        return;
        }

        if(!em){
        panel.transform.DOMoveY(-Screen.height*0.08f,1f,false);
        }else{
        if(PanelActive){
        panel.transform.DOMoveY(0f,1f,false);}
        }
    }

    public void ToggleHudOn(bool em)
    {
        // The argument is ignored and the panel is always asked to hide.
        TogglePanel(false);
    }

    public void ToggleHUD(bool em)
    {
        gameObject.SetActive(em);

        bool showPause = true;
        TutorialControl.instance.TogglingHud(ref showPause);

        // The pause button shows only when the HUD is turned on and the tutorial callback leaves
        // showPause true.
        if(showPause && em)
      pausebutton.SetActive(true);
        else
            pausebutton.SetActive(false);
    }

    public void StoreHighscore(int newHighscore)
    {
        NameScore ns  = SocialControl.instance.GetNextTarget() ;
        int onlyHighScore = PlayerPrefs.GetInt("highscore", 0);
        // Every call records the previous best as "oldScore" and the given score as "GetScore",
        // whichever branch follows.
        PlayerPrefs.SetInt("oldScore",onlyHighScore) ;
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("GetScore", newHighscore);
        PlayerPrefs.Save();

        if (ns.playerName == "none")
        {
            if (newHighscore > onlyHighScore)
            {
                PlayerPrefs.SetInt("oldScore", onlyHighScore);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("highscore", newHighscore);
                PlayerPrefs.Save();
                saveHighScore = PlayerPrefs.GetInt("highscore");
                TopScore1.text = "NEW TOP " + saveHighScore;
                SocialName.text = "NEW TOP SCORE " + saveHighScore;
                PanelActive = false;

                // A score of 50 or more already passes the first test, so the event is sent for
                // every new top score from 50 up.
                if (newHighscore >= 50 || newHighscore >= 100 || newHighscore >= 150 ||
                    newHighscore >= 200 || newHighscore >= 250 || newHighscore >= 300 ||
                    newHighscore >= 350 || newHighscore >= 400 || newHighscore >= 450 ||
                    newHighscore >= 500)
                {
                    Analytics.instance.SendEvent(AnalKeys.HighScore, newHighscore);
                }
            }

            else
            {
                PanelActive = true;
                saveHighScore = PlayerPrefs.GetInt("highscore");
                TopScore1.text = "TOP " + saveHighScore;
                SocialName.text = "TOP SCORE " + saveHighScore;

                // The bands are 26 to 49, 51 to 99 and 101 up. Exactly 50 or 100 matches none, and
                // the else-if chain sets at most one flag per call. Each flag is set once and
                // resets CheckSignIn to 0.
                if (PlayerPrefs.GetInt("above25", 0) == 0 && saveHighScore >= 26 && saveHighScore < 50)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("above25", 1);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("above50", 0) == 0 && saveHighScore >= 51 && saveHighScore < 100)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("above50", 1);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("above100", 0) == 0 && saveHighScore >= 101)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("above100", 1);
                    PlayerPrefs.Save();
                }
            }

        }
        else
        {
            // With a named next target, the stored best is still raised but the label shows that
            // target.
            if (newHighscore > onlyHighScore)
            {
                PlayerPrefs.SetInt("highscore", newHighscore);
                PlayerPrefs.Save();
            }

            TopScore1.text = "NEXT: " + ns.playerName + "  " + ns.score;
        }
    }

    /// <summary>
    /// Runs when the banner's slide-out ends.
    /// </summary>
    void NextTargetTaxt()
    {
        NT.SetActive(false);
    }

    public void ActiveIt()
    {
        PanelActive = true;
    }

    public void OnOffDiveButton()
    {
        // A missing key counts as 1, so the first call turns the dive button off.
        if(PlayerPrefs.GetInt("DiveButtonActive",1)==0)
        {
            PlayerPrefs.SetInt("DiveButtonActive",1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("DiveButtonActive",0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Hides the button at once without a tween or disabling its Button.
    /// </summary>
    void hc(){
        sixButton.SetActive(false);
    }

    void hd(){
        diveButton.SetActive(false);
    }
}
