/*
 * Maps the Android back key, which Unity reports as Escape, to the action that leaves the screen
 * now shown. The screen is tracked as an integer state that other code sets through CurrentState.
 * Each frame Update checks for the key and passes the stored state to SwitchState. SwitchState
 * calls the matching GUI or controller method and, for most states, sets the screen to return to,
 * so later presses walk further back, for example credits to settings-over to game over to main
 * menu. Awake needs an object tagged "GUI" that carries a GUIControl.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour {

    /// <summary>
    /// Starts at zero, which matches no case, so Escape does nothing until CurrentState is first
    /// assigned.
    /// </summary>
    int currentState;
    public const int MAIN_MENU = 1;
    public const int STORE = 2;
    public const int SETTING_PLAY = 3;
    public const int GAME_PLAY = 4;
    public const int GAME_OVER = 5;
    public const int SETTING_OVER = 6;
    public const int CREDITS = 7;
    public const int SETTING_FEEDBACK = 8;
    public const int COIN_TOSS = 9;
    public const int FREE_GIFT = 10;
    public const int TEMP = 11;
    public const int FEEDBACK = 12;
    public const int SHARE_SCORE = 13;
    public const int STORE_PUSH = 14;
    public const int THIRD_UMPIRE = 15;
    public const int GAME_PLAY_CREDITS = 16;

    public GameObject SharePanel;
    public GameObject DRS;
    GUIControl gui;

    public int CurrentState
    {
        set { currentState = value; }
        get { return currentState;}
    }

    public static AndroidBackButton instance { get; private set; }

    void Awake()
    {
        // The last instance to run Awake replaces any earlier one in the static property.
        instance = this;
        gui = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIControl>();
    }

    void SwitchState(int curr)
    {
        switch (curr)
        {
            case MAIN_MENU:
                // On the main menu the activity is sent to the background through Android's
                // UnityPlayer class instead of quitting the app.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                bool ifBack = activity.Call<bool>("moveTaskToBack", true);
                break;
            case STORE:
                gui.StoreBackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = MAIN_MENU;
                break;
            case SETTING_PLAY:
                gui.SettingPlay();
                SoundControl.instance.VolumeNormal();
                CurrentState = MAIN_MENU;
                break;
			case GAME_PLAY:
				// The state stays at GAME_PLAY, so each further press toggles the pause again.
				TutorialControl.instance.TogglePause ();
				break;
            case GAME_OVER:
                GST.instance.CurrentState = GST.GAME_START;
                GST.instance.StreakToZero();
	            GST.instance.GameOverScreenDone();
                gui.AndroidBackButton_OnPlayButton();
                gui.EarnDisable();
                CurrentState = MAIN_MENU;
                break;
            case SETTING_OVER:
                gui.BackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case CREDITS:
                gui.UI_CreditBackButton();
                CurrentState = SETTING_OVER;
                break;
            case COIN_TOSS:
                gui.WinPrizeBackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case FREE_GIFT:
                gui.PlayGiftButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case FEEDBACK:
                gui.FeedBackNo();
                break;
            case SHARE_SCORE:
                SharePanel.SetActive(false);
                CurrentState = GAME_OVER;
                break;
            case STORE_PUSH:
                StorePushControl.instance.Closebutton();
                CurrentState = GAME_OVER;
                break;
            case THIRD_UMPIRE:
                DRS.GetComponent<DRSControl>().CloseButton();
                // TEMP has no case, so after the review panel closes, presses do nothing until the
                // state is set again.
                CurrentState = TEMP;
                break;
            case GAME_PLAY_CREDITS:
                gui.UI_CreditBackButton();
                CurrentState = SETTING_PLAY;
                break;
           // TEMP, SETTING_FEEDBACK and any unlisted value land here and ignore the key.
           default:
                break;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SwitchState(currentState);
        }
    }
}
