/*
 * Switches between a scroll panel and the main-menu controls, showing one group while hiding the
 * other. It does nothing during gameplay. Helpers show or hide the settings and objective buttons
 * together, or deactivate the panel object.
 */
using UnityEngine;

public class ScrollPanelControl : MonoBehaviour, IScrollControl {
	public GameObject TapButton;
	public GameObject StoreButton;
	public GameObject LeaderButton;
	public GameObject Panel;

	public GameObject Ticker;
	public GameObject SettingButton;
	public GameObject ObjectiveButton;

	public void ToggleActivate(bool em){
		// Outside GAME_PLAY, a call with true shows this object and Panel and hides the six menu
		// objects, and a call with false reverses that.
		if (AndroidBackButton.instance.CurrentState != AndroidBackButton.GAME_PLAY) {
			gameObject.SetActive (em);
			Panel.SetActive (em);
			TapButton.SetActive (!em);
			StoreButton.SetActive (!em);
			LeaderButton.SetActive (!em);
			SettingButton.SetActive (!em);
			ObjectiveButton.SetActive (!em);
			Ticker.SetActive (!em);
		}
	}

	/// <summary>
	/// Despite its name, this shows both buttons.
	/// </summary>
	public void OffSettingButton(){
		SettingButton.SetActive (true);
		ObjectiveButton.SetActive (true);
	}

	public void Deactive_SettingButton(){
		SettingButton.SetActive (false);
		ObjectiveButton.SetActive (false);
	}
	public void DeactiveYourself(){
		gameObject.SetActive (false);
	}
}
