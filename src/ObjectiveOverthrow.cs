/*
 * Swaps between the main menu and an objective reward panel. ToggleObjects(true) shows the menu
 * buttons, ticker and countdown canvas and hides the panel and this object; false does the
 * reverse. The reward path also turns particles on and plays the victory clip, and the back path
 * turns particles off.
 */
using UnityEngine;

public class ObjectiveOverthrow : MonoBehaviour
{
    public GameObject tapButton;

    public GameObject settingButton;

    public GameObject storeButton;

    public GameObject leaderButton;

    public GameObject objectiveButton;

    public GameObject panel;

    public GameObject ticker;

    public GameObject canvas_cdUI;

    private void ToggleObjects(bool em)
    {
        tapButton.SetActive(em);
        settingButton.SetActive(em);
        storeButton.SetActive(em);
        leaderButton.SetActive(em);
        canvas_cdUI.SetActive(em);
        objectiveButton.SetActive(em);
        ticker.SetActive(em);
        panel.SetActive(!em);
        base.gameObject.SetActive(!em);
    }

    public void ObjectiveBackButton()
    {
        TimeControl.instance.ParticleToggle(false);
        ToggleObjects(true);
    }

    public void OnRewarButtonPressed()
    {
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.Victory);
        ToggleObjects(false);
    }
}
