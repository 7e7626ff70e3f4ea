/*
 * Animates a menu panel with DOTween: icons bounce to hint at available actions, and a message
 * banner slides up and back down. A video icon bounces while a video ad can be shown and
 * "SeenAVideo" is 0, a team icon while the gold_coin balance is at least 100, and a prize icon
 * while TimeControl.Check() is false. The Vide, Team and Prize handlers set the banner text and
 * then call UpDownFun. Disabling the panel hides its children, and 0.7 s later DoThis collapses
 * the panel, kills the running sequences and resets the banner layout.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {
	public GameObject MainMenu;
	public GameObject VideoButton,TeamButton,PrizeButton;
	public GameObject VideoImage,TeamImage,PrizeImage;
	public GameObject UpDown;
	public Text UpDownText;
	public GameObject Tap1,Tap2;
	public Text VideoText,TeamText;
	private Sequence Seq1,Seq2,Seq3,Seq4;
	float	time = 1f;
	void OnDisable()
	{
		Invoke("DoThis",0.7f);
		Tap1.SetActive (false);
		Tap2.SetActive (false);
		UpDown.SetActive (false);
		MainMenu.SetActive (false);
	}
	/// <summary>
	/// ImageTween and RepeatImageTween start each other when they finish, so the bounce repeats. Each pass
	/// checks the conditions again, so an icon starts or stops bouncing as the state changes. Icons
	/// bounce one after another, 0.8 s each.
	/// </summary>
	void ImageTween()
	{
		Seq2 = DOTween.Sequence ();
		if (AdControl.instance.CanShowVideoAd () && PlayerPrefs.GetInt ("SeenAVideo", 0) == 0) {
			Seq2.Append (VideoImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (VideoImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}
		if (StoreInventory.GetItemBalance("gold_coin") >= 100) {
			Seq2.Append (TeamImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (TeamImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}
		if (TimeControl.instance.Check () == false) {
			Seq2.Append (PrizeImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (PrizeImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}

		Seq2.OnComplete (RepeatImageTween);
	}
	void RepeatImageTween()
	{
		Seq2 = DOTween.Sequence ();
		if (AdControl.instance.CanShowVideoAd () && PlayerPrefs.GetInt ("SeenAVideo", 0) == 0) {
			Seq2.Append (VideoImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (VideoImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}
		if (StoreInventory.GetItemBalance("gold_coin") >= 100) {
			Seq2.Append (TeamImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (TeamImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}
		if (TimeControl.instance.Check () == false) {
			Seq2.Append (PrizeImage.transform.DOMoveY (Screen.height * 0.32f, 0.4f, false).SetEase (Ease.Linear));
			Seq2.Append (PrizeImage.transform.DOMoveY (Screen.height * 0.31f, 0.4f, false).SetEase (Ease.Linear));
		}
		Seq2.OnComplete (ImageTween);
	}
	public void Vide()
	{
		UpDownText.text = "PLEASE TRY AGAIN LATER";
		UpDownFun ();
	}
	public void Team()
	{
		// The subtraction is evaluated before the string concatenation; for example, a balance of
		// 40 gives "60 COINS TO GO".
		UpDownText.text = 100 - StoreInventory.GetItemBalance("gold_coin") + " COINS TO GO";
		UpDownFun ();
	}
	public void Prize()
	{
		UpDownText.text = "NEXT PRIZE IN " + TimeControl.instance.TimeLeft ();
		UpDownFun ();
	}
	public void UpDownFun()
	{
		UpDown.SetActive (true);
		// Killing the previous sequence lets a repeated tap restart the slide instead of two
		// tweens driving the same transform; Kill(false) does not complete the old sequence, so
		// its DeActive callback does not run.
		if (Seq3 != null)
			Seq3.Kill (false);
		Seq3 = DOTween.Sequence ();
		// The banner rises to 30% of screen height in 0.5 s, holds for 0.5 s, then drops to y 0 in
		// 0.5 s, for 1.5 s in total before it is hidden.
		Seq3.Append (UpDown.transform.DOMoveY (Screen.height * 0.3f, 0.5f, false).SetEase (Ease.Linear));
		Seq3.AppendInterval (0.5f);
		Seq3.Append (UpDown.transform.DOMoveY (0f, 0.5f, false).SetEase (Ease.Linear));
		Seq3.OnComplete (DeActive);
	}
	IEnumerator MainMenuTween()
	{
		yield return new WaitForSeconds (time);
		if (Seq4 != null)
			Seq4.Kill (false);
		MainMenu.SetActive (true);
		// From() makes the menu start 20% of the screen height below the bottom edge and animate
		// back to its current position over 0.7 s.
		MainMenu.transform.DOMoveY (-Screen.height * 0.2f, 0.7f, false).From ();
	}
	void DeActive()
	{
		UpDown.SetActive (false);
	}
	void DoThis()
	{
		// A y scale of 0 collapses the panel visually while leaving its x and z scale unchanged.
		this.transform.localScale = new Vector3 (1, 0, 1);
		if (Seq1 != null)
			Seq1.Kill (false);
		if (Seq2 != null)
			Seq2.Kill (false);
		if (Seq3 != null)
			Seq3.Kill (false);

		// Returns the banner's rect to fixed offsets and a 50-unit height, so the next slide
		// starts from the same layout.
		UpDown.GetComponent<RectTransform> ().offsetMax = new Vector2 (0f, -195f);
		UpDown.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0f, 50f);
		// Cancels any other Invokes still pending on this component.
		CancelInvoke ();
	}
}
