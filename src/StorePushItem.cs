/*
 * Shows the reward panel after a team purchase; its Play button makes the bought team, taken from
 * StorePushControl.NewItem, the batting team, turns the particles off and hands over to GST's
 * panel.
 */
using UnityEngine;

public class StorePushItem : MonoBehaviour
{
    public GameObject Panel;

    public StorePushControl pushControl;

    private void OnEnable()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.Victory);
        Panel.SetActive(true);
    }

    public void PlayButton()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
        TeamHandler.instance.SelectBatsmenTeam(pushControl.NewItem());
        TimeControl.instance.ParticleToggle(false);
        GST.instance.ShowPanel();
        Panel.SetActive(false);
        gameObject.SetActive(false);
    }
}
