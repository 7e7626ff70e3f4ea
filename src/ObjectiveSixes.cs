/*
 * Does the same menu and reward panel swap as the other objective screens, plus a one-time
 * notification. The first reward press stores a flag and shows the notification and back button
 * after 3 seconds. Later presses show the back button at once.
 */
using UnityEngine;

public class ObjectiveSixes : MonoBehaviour
{
    public GameObject tapButton;

    public GameObject settingButton;

    public GameObject storeButton;

    public GameObject leaderButton;

    public GameObject objectiveButton;

    public GameObject panel;

    public GameObject ticker;

    public GameObject canvas_cdUI;

    public GameObject NotificationObject;

    public GameObject BackButton;

    private void ToggleObjects(bool em)
    {
        tapButton.SetActive(em);
        settingButton.SetActive(em);
        storeButton.SetActive(em);
        leaderButton.SetActive(em);
        canvas_cdUI.SetActive(em);
        ticker.SetActive(em);
        objectiveButton.SetActive(em);
        panel.SetActive(!em);
        // This is inverted: the panel and this object are active exactly when the menu buttons are
        // hidden.
        base.gameObject.SetActive(!em);
    }

    public void ObjectiveBackButton()
    {
        TimeControl.instance.ParticleToggle(false);
        ToggleObjects(true);
    }

    public void OnRewarButtonPressed()
    {
        if (PlayerPrefs.GetInt("shownNotify", 0) == 1)
        {
            BackButton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("shownNotify", 1);
            // On this first press the back button stays hidden until the delayed notification
            // appears.
            Invoke("ShowNotification", 3f);
        }
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.Victory);
        ToggleObjects(false);
    }

    private void ShowNotification()
    {
        NotificationObject.SetActive(true);
        BackButton.SetActive(true);
    }
}
