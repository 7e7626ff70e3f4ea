/*
 * Plays the third umpire replay and its decision. SetState hides every panel first, then states 1
 * and 2 run the replay ending out or not out, state 3 runs the review and -1 hides the object.
 * After an out, ShowOut offers the DRS panel once when the prefs allow it, otherwise it goes to
 * game over. Either DRS button calls redrawOver, hides the panel and moves to state 3, which shows
 * not out and returns to the game.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Soomla.Store;


public class ThirdUmpireControl : MonoBehaviour, IThirdUmpireControl {
	public GameObject ThirdUmpire;
	public GameObject DecisionPending;
	public GameObject Review;
	public GameObject Out;
	public GameObject NotOut;
	public GameObject ThirdUmpireAnim;
	public GameObject Stump;
	public GameObject Bat;
	public GameObject Bowl;
	public GameObject BowlShadow;
	public Sprite brokenStump;
	public Sprite NormalStump;
	/// <summary>
	/// Both are killed with completion at the start of each replay, so earlier tweens jump to their
	/// end before new From tweens start.
	/// </summary>
	private Sequence seq;
	private Sequence batSeq;
	public GameObject ThirdUmpireDRS;

	private void ToggleActive(bool em)
	{

		ThirdUmpire.SetActive (em);
		ThirdUmpireAnim.SetActive (em);
		DecisionPending.SetActive (em);
		Out.SetActive (em);
		NotOut.SetActive (em);
		Review.SetActive (em);
	}
	//1- Show Decision Pending
	//-1- Not show desicion pending
	public void SetState(int n)
	{
		// Stops a running replay or review; a pending DrsPanelActive Invoke is not cancelled.
		StopAllCoroutines ();
		gameObject.SetActive (true);
		ToggleActive (false);
		switch (n)
		{
		// State 1 passes false, a replay ending out; state 2 passes true, ending not out.
		case 1:
			StartCoroutine (ShowDescisionPending(false));
			break;
		case 2:
			StartCoroutine (ShowDescisionPending(true));
			break;
		case 3:
			StartCoroutine(DecisionReview());
			break;
		case -1:
			gameObject.SetActive(false);
			break;
			
		}
	}

	private IEnumerator ShowDescisionPending(bool notOut)
	{
		// The replay: the ball and the bat come in from either side, the bat first when not out;
		// on an out the stump breaks, then the decision shows.
		seq.Kill (true);
		batSeq.Kill (true);
		Stump.transform.GetComponent<Image>().sprite = NormalStump;
		ThirdUmpire.SetActive (true);
		ThirdUmpireAnim.SetActive (true);
		DecisionPending.SetActive (true);
		SoundControl.instance.PlayClip (SoundList.ThirdUmpireTickTock);
		// Ball 1.3 s and bat 1.0 s when not out, ball 1.0 s and bat 1.3 s when out, as the bat
		// gets 2.3 less the ball time.
		float ballTime = notOut ? 1.3f : 1f;
		seq = DOTween.Sequence ();
		// From() moves the ball in from x = Screen.width to where it stands.
		seq.Join (Bowl.transform.DOMoveX (Screen.width, ballTime).From ());
		seq.Join (BowlShadow.transform.DOMoveX (Screen.width, ballTime).From ());
		batSeq = DOTween.Sequence ();
		batSeq.Append (Bat.transform.DOMoveX (0, 2.3f - ballTime).From ());
		yield return new WaitForSeconds (ballTime);
		if (!notOut) {
			BreakStump ();
		}
		// The decision shows 2 s after the ball lands: 3.3 s in when not out, 3 s when out.
		yield return new WaitForSeconds (2f);
		if (notOut) {
			ShowNotOut ();
		} else {
			ShowOut ();
		}
	}

	private void BreakStump()
	{
		SoundControl.instance.PlayClip (SoundList.StumpsBreak);
		Stump.transform.GetComponent<Image>().sprite = brokenStump;

	}

	private void ShowOut()
	{
		SoundControl.instance.PlayClip (SoundList.Out);
		ThirdUmpire.SetActive (false);
		ThirdUmpireAnim.SetActive (false);
		transform.GetComponent<MeshRenderer> ().enabled = true;
		DecisionPending.SetActive (false);
		Out.SetActive (true);
		Out.transform.DOScale (new Vector3 (0, 0, 0), 1).SetEase (Ease.OutBounce).From ();

		// DRS is offered only with both flags at 1 and drsOneTime at 0; drsOneTime then blocks a
		// second offer, and the game-over branch clears both.
		if(PlayerPrefs.GetInt("DrsCount",0)==1 && PlayerPrefs.GetInt("drsDecision",0)==1 && PlayerPrefs.GetInt("drsOneTime",0)==0)
		{
			PlayerPrefs.SetInt("drsOneTime",1);
			Invoke("DrsPanelActive",2.5f);
		}
		else
		{
			GST.instance.GoToGameOver ();
			PlayerPrefs.SetInt("drsOneTime",0);
			PlayerPrefs.SetInt("drsDecision",0);
		}
	}

	private void ShowNotOut()
	{
		ThirdUmpire.SetActive (false);
		SoundControl.instance.PlayClip (SoundList.NotOut);
		ThirdUmpireAnim.SetActive (false);
		transform.GetComponent<MeshRenderer> ().enabled = true;
		DecisionPending.SetActive (false);
		NotOut.SetActive (true);
		// Green, RGB 31, 158, 58 out of 255.
		GetComponent<Renderer> ().material.color = new Color (31f/255f, 158f/255f, 58f/255f);
		NotOut.transform.DOScale (new Vector3 (0, 0, 0), 1).SetEase (Ease.OutBounce).From ();
	}

	private IEnumerator DecisionReview()
	{
		Out.SetActive (false);
		Review.SetActive (true);
		SoundControl.instance.PlayClip (SoundList.ThirdUmpireTickTock);
		seq = DOTween.Sequence ();
		seq.Append(Review.transform.DOScale(new Vector3(0.22f, 0.22f,1f), 0.5f));
		seq.Append(Review.transform.DOScale(new Vector3(0.2f, 0.2f, 1f), 0.5f));
		// Two 0.5 s steps looped three times last 3 s, matching the wait below.
		seq.SetLoops (3);
		yield return new WaitForSeconds(3f);
		Review.SetActive (false);
		SoundControl.instance.PlayClip (SoundList.NotOut);
		NotOut.SetActive (true);
		GetComponent<Renderer> ().material.color = new Color (31f/255f, 158f/255f, 58f/255f);
		NotOut.transform.DOScale (new Vector3 (0, 0, 0), 1).SetEase (Ease.OutBounce).From ();
		yield return new WaitForSeconds(1f);
		GST.instance.GoBackToGame ();
	}







	public void DRSCoinButton()
	{
		bool redraw = false;
		LevelGenerator.instance.redrawOver (ref redraw);
		// Soomla's StoreInventory.TakeItem removes 100 of the item with id gold_coin.
		StoreInventory.TakeItem ("gold_coin", 100);
		ThirdUmpireDRS.SetActive(false);
		SetState (3);
	}

	private void DrsPanelActive()
	{
		ThirdUmpireDRS.SetActive(true);
		// Tells AndroidBackButton that the DRS panel is now the open screen.
		AndroidBackButton.instance.CurrentState = AndroidBackButton.THIRD_UMPIRE;
	}
	public void DRSViewAdButton()
	{
		bool redraw = false;
		LevelGenerator.instance.redrawOver (ref redraw);
		ThirdUmpireDRS.SetActive(false);
		SetState (3);
	}
}
