/*
 * Drives a step-by-step tutorial overlay: a coach figure, a tip image whose sprite changes per
 * step, tap and swipe hints and a tap button. SetState(n) hides every hint, stops any step still
 * running, then starts that step's coroutine; most steps slide the coach in, slide a tip sprite in
 * after a short delay and then show the tap button, while a few close themselves by calling
 * SetState(0) after a few seconds. Slides use DOTween with its time-scale-independent default
 * switched on only while each slide is created, so they play even when game time is paused.
 * Showing the coach or a tip hands the Android back button to the main menu; hiding a tip hands it
 * back according to the sprite it showed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class TutGUI : MonoBehaviour {

    public GameObject Panel,TapTap, Perfect_UI_animation, Meter_UI_animation, TapIcon, SwipeIcon;
    public GameObject PausePanel, Hud, Cd,SixMeterUI;
    public GameObject Siddhu;
    /// <summary>
    /// Rest position of the coach; a slide out ends by snapping back to it.
    /// </summary>
    Vector3 oldSiddhuPos;
    Tweener SidduTween;

    public GameObject tutTexts;
    /// <summary>
    /// Current tip slide, killed before the next one so two slides never move the tip at once.
    /// </summary>
    Tweener tutTweener;
    public float waitTime=2;
    /// <summary>
    /// Rest position of the tip image, restored before each slide in and after each slide out.
    /// </summary>
    Vector3 oldTextPos;
    public GameObject tutOverText,welcomeText;

    public Sprite outHoGaya;
    public Sprite tutText1;
    public Sprite tutText2;
    public Sprite tutText3;
    public Sprite tutText4;
    public Sprite tutText5;
    public Sprite tutText6;
    public Sprite tutText7;
    public Sprite tutText8;
    public Sprite tutText9;
    public Sprite tutText10;
    public Sprite tutText11;
    public Sprite tutText12;
    public Sprite tutText13;
    public Sprite tutText14;
    public Sprite tutText4_5;
    public Sprite tutText15;
    public Sprite objectiveReward;

    public GameObject tapButton;

    callback bc;

	// Use this for initialization
	void Start () {
        // Start must run before the first ToggleSiddhu or ToggleTutText, since both return the
        // objects to these positions.
        oldSiddhuPos = Siddhu.transform.position;

        oldTextPos = tutTexts.transform.position;

        TapIcon.SetActive(false);
       
	}
	   
    /// <summary>
    /// Pausing shows the pause panel and hides the HUD, Cd and SixMeterUI; unpausing does the
    /// reverse.
    /// </summary>
    public void TogglePause(bool em)
    {
        PausePanel.SetActive(em);
        Hud.SetActive(!em);
        Cd.SetActive(!em);
        SixMeterUI.SetActive(!em);
    }

 


    /// <summary>
    /// Showing turns the panel on unless showPanel is false, then slides the coach up from y = 0 to
    /// its rest spot; hiding slides it down to y = 0, turns it off, puts it back at rest and hides
    /// the panel at once.
    /// </summary>
    public void ToggleSiddhu(bool em,bool showPanel=true)
    {
        // A slide still running is finished first, so a slide out puts the coach back in place.
        if (SidduTween != null)
            SidduTween.Kill(true);

        if (em)
        {

            if(showPanel)
            Panel.SetActive(true);

            Siddhu.SetActive(true);

            // Only tweens created while this flag is true ignore Time.timeScale, so it goes back
            // to false right after to leave other tweens on scaled time.
            DOTween.defaultTimeScaleIndependent = true;
            SidduTween = Siddhu.GetComponent<RectTransform>().DOMoveY(0, 0.5f).From();
            DOTween.defaultTimeScaleIndependent = false;


            AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;
        }
        else
        {
            DOTween.defaultTimeScaleIndependent = true;
            SidduTween = Siddhu.GetComponent<RectTransform>().DOMoveY(0, 0.5f).OnComplete(()=> { Siddhu.transform.position = oldSiddhuPos; Siddhu.SetActive(false); });
            DOTween.defaultTimeScaleIndependent = false;
            Panel.SetActive(false);
        }
    }
    void ToggleTutOver(bool em)
    {
        tutOverText.SetActive(em);
    }

    /// <summary>
    /// Game over replaces the coach and tip with the tutorial-over text; hiding only removes that
    /// text.
    /// </summary>
    public void ToggleGameOver(bool em)
    {
       
        if (em)
        {
            ToggleSiddhu(false);
            ToggleTutText(false);
            ToggleTutOver(true);
           
        }
        else
        {
            ToggleTutOver(false);
        }
    }

    void ToggleSwipe(bool em)
    {
        SwipeIcon.SetActive(em);
    }
    /// <summary>
    /// Shows the welcome text at once but hides it two seconds later in scaled time, because this
    /// sequence is made while the independent default is false; a game paused at time scale zero
    /// delays the hide.
    /// </summary>
    public void ToggleWelcomeText(bool em)
    {
        if (em)
        {
            welcomeText.SetActive(true);
        }
        else
        {
            Sequence s = DOTween.Sequence();
            s.AppendInterval(2f)
                .AppendCallback(() =>
                {

                    welcomeText.SetActive(false);
                });
        }
    }
    /// <summary>
    /// Clearing every overlay and stopping all coroutines first means a step still waiting,
    /// including one about to call SetState(0), never shows its tip or button over the new step. 0
    /// only slides the coach out; a number outside -3 to 19 leaves the overlays hidden and the
    /// coach as it was.
    /// </summary>
    public void SetState(int n)
    {
        HideEverything(false);
        StopAllCoroutines();

        switch (n)
        {
            case -1:
                { StartCoroutine(State_N1()); break; }
            case 0:
                { ToggleSiddhu(false); break; }
            case 1:
                { StartCoroutine(State_1()); break; }
            case 2:
                { StartCoroutine(State_2()); break; }
            case 3:
                { StartCoroutine(State_3()); break; }
            case 4:
                { StartCoroutine(State_4()); break; }
            case 5:
                { StartCoroutine(State_5()); break; }
            case 6:
                { StartCoroutine(State_6()); break; }
            case 7:
                { StartCoroutine(State_7()); break; }
            case 8:
                { StartCoroutine(State_8()); break; }
            case 9:
                { StartCoroutine(State_9()); break; }
            case 10:
                { StartCoroutine(State_10()); break; }
            case 11:
                { StartCoroutine(State_11()); break; }
            case 12:
                { StartCoroutine(State_12()); break; }
            case 13:
                { StartCoroutine(State_13()); break; }
            case 14:
                { StartCoroutine(State_14()); break; }
            case 15:
                { StartCoroutine(State_15()); break; }
            case 16:
                { StartCoroutine(State_16()); break; }
            case 17:
                { StartCoroutine(State_17()); break; }
            case 18:
                { StartCoroutine(State_18()); break; }
            case 19:
                { StartCoroutine(State_19()); break; }
          
            case -2:
                {
                    StartCoroutine(State_N2()); break;
                    
                }
            case -3:
                {
                    StartCoroutine(State_N3()); break;

                }
        }
    }

    /// <summary>
    /// Shows only the swipe hint, which stays until the next SetState.
    /// </summary>
    IEnumerator State_N3()
    {
        ToggleSwipe(true);
        yield return new WaitForSeconds(0.5f);
      
    }

    /// <summary>
    /// Shows tip 12 with the coach but no panel, then after two seconds of scaled time closes
    /// itself with SetState(0).
    /// </summary>
    IEnumerator State_N2()
    {
        
        ToggleSiddhu(true,false);
        ToggleTutText(true, tutText12);
        yield return new WaitForSeconds(2);
        SetState(0);

       
    }

    /// <summary>
    /// Waits, brings in the coach and tip 15, hides TapTap for 3 seconds, then closes with
    /// SetState(0) and shows TapTap again; all waits use scaled time, so a paused game stalls it.
    /// </summary>
    IEnumerator State_18()
    {
    

        yield return new WaitForSeconds(0.5f);

        ToggleSiddhu(true);
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, tutText15);

        yield return new WaitForSeconds(0.7f);


        TapTap.SetActive(false);
        yield return new WaitForSeconds(3f);


        SetState(0);
        TapTap.SetActive(true);

   
    }

    /// <summary>
    /// Starts like State_18 but with tip 11, and ends by offering the tap button instead of closing
    /// itself.
    /// </summary>
    IEnumerator State_17()
    {
     

        yield return new WaitForSeconds(1f);

        ToggleSiddhu(true);
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, tutText11);

        yield return new WaitForSeconds(1f);
        ToggleButton(true);
    }

    /// <summary>
    /// Steps 10, 12, 15 and 16 show their tip and the button at once and leave the coach as the
    /// previous step left it, since SetState never hides the coach.
    /// </summary>
    IEnumerator State_16()
    {
        ToggleTutText(true, tutText14);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator State_15()
    {
        ToggleTutText(true, tutText13);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Like State_15 and State_16 but brings the coach in too, with tip 12.
    /// </summary>
    IEnumerator State_14()
    {
        ToggleSiddhu(true);
        ToggleTutText(true, tutText12);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Steps 1 to 9 and 13 wait through CoroutineUtil in real time, so they advance while
    /// Time.timeScale is zero, unlike the steps that use WaitForSeconds.
    /// </summary>
    IEnumerator State_13()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        ToggleTutText(true, tutText8);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));

        ToggleButton(true);
        
    }

    public void ToggleTapIconPublic(bool em)
    {
        ToggleTapIcon(em);
    }
    
    /// <summary>
    /// Shows the tap button and tap icon with no tip or coach.
    /// </summary>
    IEnumerator State_N1()
    {
        tapButton.SetActive(true);
        ToggleTapIcon(true);
        yield return new WaitForSeconds(0.04f);
        
    }


    IEnumerator State_12()
    {
        ToggleTutText(true, tutText10);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Same timeline as State_18, with tip 11.
    /// </summary>
    IEnumerator State_11()
    {

        yield return new WaitForSeconds(0.5f);

        ToggleSiddhu(true);
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, tutText11);

        yield return new WaitForSeconds(0.7f);
        TapTap.SetActive(false);
        yield return new WaitForSeconds(3f);

        SetState(0);
        TapTap.SetActive(true);
      
    }

    /// <summary>
    /// Same timeline as State_18, with the objective reward sprite, which also makes the slide out
    /// return the back button to the main menu.
    /// </summary>
    IEnumerator State_19()
    {
      
        yield return new WaitForSeconds(0.5f);

        ToggleSiddhu(true);
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, objectiveReward);

        yield return new WaitForSeconds(0.7f);
      
        TapTap.SetActive(false);
        yield return new WaitForSeconds(3f);

        SetState(0);
        TapTap.SetActive(true);

    }

    IEnumerator State_10()
    {
        ToggleTutText(true, tutText10);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// The meter animation turned on here stays on until the next SetState hides it.
    /// </summary>
    IEnumerator State_9()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        ToggleTutText(true, tutText9);
        Meter_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_8()
    {
        ToggleTutText(true, tutText8);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_7()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        ToggleTutText(true, tutText7);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    /// <summary>
    /// Same as State_7 with tip 6, but the button comes after 0.25 real seconds instead of 1.
    /// </summary>
    IEnumerator State_6()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        ToggleTutText(true, tutText6);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleButton(true);
    }

    

    IEnumerator State_5()
    {
        ToggleTutText(true, tutText5);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    /// <summary>
    /// Steps 3 and 4 share this timeline and the perfect-hit animation, differing only in the tip
    /// sprite.
    /// </summary>
    IEnumerator State_4()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        
        ToggleTutText(true, tutText4);
        Perfect_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_3()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
       
        ToggleTutText(true, tutText3);
        Perfect_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    /// <summary>
    /// Steps 2, 5 and 8 change only the tip, without bringing the coach, and offer the button after
    /// one real second.
    /// </summary>
    IEnumerator State_2()
    {
        ToggleTutText(true, tutText2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    /// <summary>
    /// Coach in, tip 1 after 0.25 real seconds, then the button after one more.
    /// </summary>
    IEnumerator State_1()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));

        ToggleTutText(true, tutText1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }


    void ToggleTapIcon(bool em)
    {
        TapIcon.SetActive(em);
    }

    /// <summary>
    /// Sets the tap button, tip, tap icon, swipe icon and both animations to the same visibility;
    /// SetState passes false, which also starts the tip slide out.
    /// </summary>
    public void HideEverything(bool em)
    {
        ToggleButton(em);
        ToggleTutText(em);
        ToggleTapIcon(em);
        ToggleSwipe(em);
        Perfect_UI_animation.SetActive(em);
        Meter_UI_animation.SetActive(em);
    }

    void ToggleButton(bool em)
    {
        tapButton.SetActive(em);
    }

    /// <summary>
    /// Shows a sprite by sliding it in from x = Screen.width to its rest spot at the sprite's
    /// native size, or slides the tip out. The previous slide is killed without completing, so
    /// showing first resets the position.
    /// </summary>
    void ToggleTutText(bool em, Sprite sprite = null)
    {
        if (tutTweener != null)
            tutTweener.Kill();

        if (em)
        {
            tutTexts.transform.position =oldTextPos;
            tutTexts.GetComponent<Image>().sprite = sprite;
            tutTexts.GetComponent<Image>().SetNativeSize();

            tutTexts.SetActive(true);

            DOTween.defaultTimeScaleIndependent = true;
            tutTweener = tutTexts.transform.DOMoveX(Screen.width, 0.5f).From();
            DOTween.defaultTimeScaleIndependent = false;
            AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;
        }
        else
        {
            DOTween.defaultTimeScaleIndependent = true;
            // Slides out to 1.5 screen widths, then hides and resets. The back-button mode depends
            // on which sprite was last shown: the level screen's tips (11, the objective reward) give
            // it back to the main menu, the others to play.
            tutTweener = tutTexts.transform.DOMoveX(Screen.width + Screen.width * 0.5f, 0.5f).OnComplete(()=> {tutTexts.SetActive(false);
            tutTexts.transform.position = oldTextPos;

            if (tutTexts.GetComponent<Image>().sprite == tutText11 || tutTexts.GetComponent<Image>().sprite == objectiveReward)
                AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;
            else
                AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY;
               });
            DOTween.defaultTimeScaleIndependent = false;
        }
    }
}
