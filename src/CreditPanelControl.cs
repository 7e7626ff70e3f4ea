using UnityEngine;

/*! This class is used to the manage credits displayed on the CreditPanel panel. 
 * It also contains links to social networking websites where more information about the game can be found.
 */
public class CreditPanelControl : MonoBehaviour, ICreditPanelControl
{
    public GameObject Start_BackButton;
    public GameObject Over_BackButton;

    private void OnEnable()
    {
        // Both back buttons start hidden, and at most one is shown depending on where the panel
        // was opened from.
        Start_BackButton.SetActive(false);
        Over_BackButton.SetActive(false);
        if (AndroidBackButton.instance.CurrentState == AndroidBackButton.SETTING_PLAY)
        {
            Start_BackButton.SetActive(true);
            // The back-button state records that the credits are open, so the Android back button
            // returns to the screen the credits came from.
            AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY_CREDITS;
        }
        else if (AndroidBackButton.instance.CurrentState == AndroidBackButton.SETTING_OVER)
        {
            Over_BackButton.SetActive(true);
            AndroidBackButton.instance.CurrentState = AndroidBackButton.CREDITS;
        }
    }
    /// Called when the CreditPanel panel needs to be shown.
    /** \param em if em is true the panel gets enabled or if em is false panel gets closed. */
    public void ShowPanel(bool em)
    {
        // Showing the panel runs OnEnable, which picks which back button to show.
        gameObject.SetActive(em);
    }

    /// Called whenever the player wants to visit our page on Twitter. 
    /** \note You should be connected to the internet for this to work. */
    public void OpenTwitter()
    {
        Application.OpenURL("http://twitter.com/jalritiagames");
    }
}
