/*
 * Runs the settings panel. It shows the back button for the screen it was opened from and reads
 * saved options from PlayerPrefs into paired ON/OFF objects. Mute and shake choices are written
 * back whenever they change. It can also hide the menu controls while the panel is shown.
 */
using UnityEngine;

public class SettingPanelControl : MonoBehaviour, ISettingControl{

	public GameObject MuteON;
	public GameObject MuteOFF;
	public GameObject DiveON;
	public GameObject DiveOFF;
	public GameObject ShakeON;
	public GameObject ShakeOFF;
	public GameObject ToggleON;
	public GameObject ToggleOFF;
	public GameObject BackOver;
	public GameObject BackPlay;
	public GameObject Hud;
	public GameObject StoreButton;
	public GameObject LeaderButton;
	int shakeState;
	int swipeState;
	public GameObject Cd;
	public GameObject SettingButton;
	public GameObject TapTap;
	public GameObject Panel;
	public GameObject Ticker;
	public GameObject ObjectiveButton;

	/// <summary>
	/// Runs on every enable, before Start on the first one. MAIN_MENU or GAME_PLAY_CREDITS shows
	/// BackPlay and sets the state to SETTING_PLAY. GAME_OVER or CREDITS shows BackOver and sets
	/// SETTING_OVER. Any other state leaves both buttons hidden and the state unchanged.
	/// </summary>
	void OnEnable(){
		BackOver.SetActive (false);
		BackPlay.SetActive (false);
		if (AndroidBackButton.instance.CurrentState == AndroidBackButton.MAIN_MENU || AndroidBackButton.instance.CurrentState == AndroidBackButton.GAME_PLAY_CREDITS) {
			BackPlay.SetActive (true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_PLAY;
		}
		else if (AndroidBackButton.instance.CurrentState == AndroidBackButton.GAME_OVER || AndroidBackButton.instance.CurrentState == AndroidBackButton.CREDITS) {
			BackOver.SetActive (true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_OVER;
		}
	}


	// Use this for initialization
	void Start () {

		// Button Setting
		int buttonState = (PlayerPrefs.GetInt ("LeftRight", 0)); // if left == 0 else 1
		if (buttonState == 0) {
			ToggleButton (true);	
		} else {
			ToggleButton (false);
		}
		shakeState = (PlayerPrefs.GetInt ("ShakeOn", 0)); // if  == 0 : shake on
		if (shakeState == 0) {
			ToggleShake (true);	
		} else {
			ToggleShake (false);
		}
		// Stored 1, which is also the default, shows the DiveOFF object; ToggleDive never writes
		// this key, so only other code changes it.
		swipeState = (PlayerPrefs.GetInt ("DiveButtonActive", 1)); // if  == 0 : swipe on

		if (swipeState == 1) {
			ToggleDive (true);
		} else {
			ToggleDive (false);
		}

		// Loading calls ToggleMute and ToggleShake, which save the value they just read, so the
		// stored mute and shake keys are rewritten on every Start.
		if (PlayerPrefs.GetInt ("MuteCheckPrefs",0) == 0) {
			ToggleMute (false);
		}
		else ToggleMute (true);
	}
	public void ShowSetting(bool em){
		gameObject.SetActive (em);
	}
	/// <summary>
	/// Every menu object is set to the opposite of the panel, so true shows the panel and hides Cd,
	/// StoreButton, LeaderButton, SettingButton, ObjectiveButton, TapTap and Ticker.
	/// </summary>
	public void PlaySetting(bool em){
		Cd.SetActive (!em);
		StoreButton.SetActive (!em);
		LeaderButton.SetActive (!em);
		SettingButton.SetActive (!em);
		ObjectiveButton.SetActive (!em);
		TapTap.SetActive (!em);
		Ticker.SetActive (!em);
		Panel.SetActive (em);
		gameObject.SetActive (em);
	}



	//---------TOGGLE BUTTON FOR SETTING -----------------//


	public void ToggleMute(bool em){
		// Stores 1 when em is true, which Start reads back as ToggleMute(true), so the choice
		// round-trips.
		int n;
		if (em) {
			MuteON.SetActive (false);
			MuteOFF.SetActive (true);
			n = 1;
		}
		else{
			MuteOFF.SetActive (false);
			MuteON.SetActive (true);
			n = 0;
		}
		PlayerPrefs.SetInt ("MuteCheckPrefs", n);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// True is saved as 0, matching Start, where a stored 0, the default, calls ToggleShake(true).
	/// </summary>
	public void ToggleShake(bool em){
		if (em){
			ShakeON.SetActive (false);
			ShakeOFF.SetActive (true);
			shakeState = 0;
		}
		else{
			ShakeOFF.SetActive (false);
			ShakeON.SetActive (true);
			shakeState = 1;
		}
		PlayerPrefs.SetInt ("ShakeOn", shakeState);
		PlayerPrefs.Save ();
	}
	public void ToggleDive(bool em){
		if (em){
			DiveON.SetActive (false);
			DiveOFF.SetActive (true);
		}
		else{
			DiveOFF.SetActive (false);
			DiveON.SetActive (true);
		}
	}
	/// <summary>
	/// Only swaps the visible objects; the LeftRight preference Start reads is not written here.
	/// </summary>
	public void ToggleButton(bool em){
		if (em){
			ToggleON.SetActive (false);
			ToggleOFF.SetActive (true);
		}
		else {
			ToggleOFF.SetActive (false);
			ToggleON.SetActive (true);
		}
	}
}
