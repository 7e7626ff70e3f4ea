using UnityEngine;
using UnityEngine.UI;

/*! This class is used to control the feedback menu of the game.
 * Various features like Rating the game, viewing the feedback etc have been included in it. 
 */ 

public class FeedBackControl : MonoBehaviour, IFeedBackControl
{
    /// FeedBack textline.
    public GameObject textline;
    /// Main FeedBackControl panel.
    public GameObject Panel;
    /// Slide Image. Used while toggling the Feedback control panel.
    public GameObject Slide;
    /// Current step of the feedback flow.
    public int currentStep ;

    /*! \brief Called when the FeedBackcontrol needs to be toggled using the Screen.Slide UI.
	\param em when em is true the feedback control gets enabled.
	*/
    public void Set(bool em)
    {
        if (em)
        {

            // currentStep 1 asks whether the player likes the game, 2
            // asks for a rating, and 3 asks for feedback.
            if (currentStep == 1)
            {
                SetState(2);
            }
            else if (currentStep == 2)
            {//Force Rate
                // Sets GlobalRate to 0 before opening the store or mail link.
                PlayerPrefs.SetInt("GlobalRate", 0);
                PlayerPrefs.Save();
                Application.OpenURL("market://details?id=com.jalritia.omar");
                Analytics.instance.SendEvent(AnalKeys.Feedback, 1);
                SetState(-1);
            }
            else if (currentStep == 3)
            {
                PlayerPrefs.SetInt("GlobalRate", 0);
                PlayerPrefs.Save();
                Application.OpenURL("mailto:support@jalritiagames.com");
                Analytics.instance.SendEvent(AnalKeys.Feedback, 1);
                SetState(-1);
            }
        }
        else
        {
            if (currentStep == 1)
            {
                SetState(3);
            }
            else if (currentStep == 2)
            {
                SetState(4);
                // State 4 sends the "no" analytics event, and -1 then closes the panel.
                SetState(-1);
            }
            else if (currentStep == 3)
            {
                SetState(4);
                SetState(-1);
            }

        }
    }

    /*! \brief Sets the feedback state.
	\param n state number of the Feedback control panel. 
	*/
    public void SetState(int n)
    {
        currentStep = n;
        gameObject.SetActive(true);
        Panel.SetActive(false);
        // Any coroutines still running are stopped on every change of state.
        StopAllCoroutines();
        switch (n)
        {
            case 1:
                {
                    FirstState();
                    break;
                }
            case 2:
                {
                    SecState();
                    break;
                }
            case 3:
                {
                    ThirdState();
                    break;
                }
            case 4:
                {
                    Analytics.instance.SendEvent(AnalKeys.Feedback, 2 /*NO */);
                    break;
                }
            case -1: //Close
                {
                    AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
                    int rateCount = PlayerPrefs.GetInt("rate", 0);
                    PlayerPrefs.SetInt("rate", rateCount + 1);
                    PlayerPrefs.Save();
                    // The counter is read before it is increased, so GlobalRate is cleared
                    // starting on the fifth close.
                    if (rateCount > 3)
                    {
                        PlayerPrefs.SetInt("GlobalRate", 0);
                    }
                    PlayerPrefs.Save();
                    SoundControl.instance.VolumeNormal();
                    Panel.SetActive(false);
                    Slide.gameObject.SetActive(true);
                    GST.instance.ShowPanel();
                    currentStep = 0;
                    // The panel deactivates itself last; SetState turns it back on the next time
                    // it is called.
                    gameObject.SetActive(false);
                    
                    break;
                }
        }
    }

    private void FirstState()
    {
        textline.GetComponent<Text>().text = "DO YOU LIKE ONE MORE RUN?";
    }

    // Second State.
    private void SecState()
    {
        textline.GetComponent<Text>().text = "WOULD YOU LIKE TO RATE US?";
    }

    // Third State.
    private void ThirdState()
    {
        textline.GetComponent<Text>().text = "WOULD YOU LIKE TO GIVE US FEEDBACK?";
    }

}
