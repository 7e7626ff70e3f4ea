/*
 * Runs the level intro and win screens as numbered states. SetState stops running coroutines, then
 * either hides the intro controls and starts the coroutine for state 1 to 4, or schedules
 * switchingOff for -1. FirstState and SecState slide the menu buttons off screen and hand over to
 * Common, which pops in the banners and builds seq1, whose completion either starts play or shows
 * the tap button. ThirdState plays the win and streak animation and sets win, so the next Common
 * run starts the game by itself instead of showing the menu. seq1 can be paused by the sign-in
 * prompt and is resumed by ResumeSequence or SignInHere.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class LevelGUIControl : MonoBehaviour , ILevelGUIControl
{
	public GameObject Quad2;
	public GameObject GetReady;
	public GameObject One;
	public GameObject Level1;
	public GameObject TeamQuad;
	public GameObject YouWon;
	public GameObject TapButton;
	public GameObject StoreButton;
	public GameObject LeaderButton;
	public GameObject Ticker;
	public GameObject SignIn;
	public GameObject WinStreaktext;
	public GameObject BonusPoint;
	public GameObject BonusCoin;
	public GameObject SettingPlay;
	public GameObject ObjectiveButton;
	public GameObject FingerPoint;
	public GameObject nextMatch;
	public TextMesh WinNum;

	/// <summary>
	/// Built anew by each Common run; PauseSeq stops it at the sign-in prompt and ResumeSequence
	/// plays it on.
	/// </summary>
	private Sequence seq1;
	/// <summary>
	/// Holds the win bounce, then the streak pop that replaces it in OnComplete; switchingOff kills
	/// whichever is current.
	/// </summary>
	private Sequence sequOn;
	/// <summary>
	/// Overwritten in seq1's completion as 2 plus TimeControl's TimeToGo before it is used.
	/// </summary>
	private float startDelay =3f; 
	public float ScaleTime = 0.2f;
	public float waitTime = 0.15f;
	public float TapwaitTime = 0.4f;
	public float gameWinTime = 1f;
	/// <summary>
	/// Seconds switchingOff waits before hiding everything; set only through SetWaitTime and zero
	/// until then.
	/// </summary>
	private float wT;
	public TextMesh vs;

	/// <summary>
	/// Set by ThirdState and read and cleared by the next seq1 completion in Common.
	/// </summary>
	private bool win;
	/// <summary>
	/// Common sets this back to true before it builds seq1, so KillAllTap hides the tap button only
	/// if it is called after that point.
	/// </summary>
	private bool showTap = true;
	// Use this for initialization
	void Start () {
	}
	public void SetScore(int n)
	{
		
	}

	public void SetFieldName(string st)
	{
		vs.text = st;
	}

	public void SetWaitTime(float wt)
	{
		wT = wt;
	}

	public void KillAllTap()
	{
		showTap = false;
	}

	public void SetState(int n)
	{
		// Cancels the coroutines of any earlier state, so their later steps cannot overwrite this
		// one; tweens already running and a pending StartGame Invoke are not stopped.
		StopAllCoroutines ();
		// The object must be active first, as Unity cannot start a coroutine on an inactive
		// object.
		gameObject.SetActive (true);
		switch (n)
		{
		case 1:
			ToggleActivate (false);
			StartCoroutine (FirstState (true));
			break;
		case 2:
			ToggleActivate (false);
			StartCoroutine (SecState (true));
			break;
		case 3:
			ToggleActivate (false);
			StartCoroutine (ThirdState (true));
			break;
		case 4:
			ToggleActivate (false);
			StartCoroutine (FourthState (true));
			break;
		// Unlike states 1 to 4, this hides only the tap button at once and leaves the rest visible
		// for wT seconds.
		case -1:
			StartCoroutine (switchingOff());
			break;
		}
	}
	private IEnumerator switchingOff()
	{
		TapButton.SetActive (false);
		yield return new WaitForSeconds(wT);
		sequOn.Kill ();
		Quad2.SetActive (false);
		nextMatch.SetActive (false);
		BonusPoint.SetActive (false);
		BonusCoin.SetActive (false);
		WinStreaktext.SetActive (false);
		YouWon.SetActive (false);
		Ticker.SetActive (false);
		gameObject.SetActive (false);
		// Turns off the particles that ThirdState turned on.
		TimeControl.instance.ParticleToggle (false);
		ToggleActivate (false);
			
	}
	/// <summary>
	/// Covers the intro and menu controls only; the win objects, Ticker and nextMatch are hidden by
	/// switchingOff.
	/// </summary>
	private void ToggleActivate(bool em)
	{
		GetReady.SetActive (em);
		One.SetActive (em);
		Level1.SetActive (em);
		TeamQuad.SetActive (em);
		TapButton.SetActive (em);
		StoreButton.SetActive (em);
		LeaderButton.SetActive (em);
		SettingPlay.SetActive (em);
		ObjectiveButton.SetActive (em);
		FingerPoint.SetActive (em);
	}

	public void ResumeSequence()
	{
		PlayerPrefs.SetInt ("CheckSignIn", 1);
		PlayerPrefs.Save ();
		SignIn.SetActive(false);
		if(seq1!=null)
		{
			seq1.Play();
		}

	}
	public void SignInHere()
	{
		PlayerPrefs.SetInt ("CheckSignIn", 1);
		PlayerPrefs.Save ();
		ResumeSequence ();
		SocialControl.instance.DoSignIn ();
	}

	private IEnumerator FourthState(bool em)
	{
		yield return new WaitForSeconds(waitTime);
	}
	
	private IEnumerator FirstState(bool em)
	{

		// Sends the right-side buttons to 1.2 screen widths and settings to -0.2; at width 1080
		// that is 1296 and -216, and Common slides them back to 972 and 108.
		StoreButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);
		LeaderButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);
		SettingPlay.transform.DOMoveX(-Screen.width*0.2f, waitTime);
		if(PlayerPrefs.GetInt("Objective_ShowButton",0)==1)
			ObjectiveButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);

		Ticker.SetActive (true);
		yield return new WaitForSeconds(0f);
		GetReady.SetActive (em);
		One.SetActive (em);
		Sequence seq = DOTween.Sequence ();
		// Bounce up to 1.1 and back, 0.3 s in all.
		seq.Append(One.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
		seq.Append(One.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f));

		StartCoroutine (Common (em));
	}
	
	private IEnumerator SecState(bool em)
	{	StoreButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);
		LeaderButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);
		SettingPlay.transform.DOMoveX(-Screen.width*0.2f, waitTime);
		if(PlayerPrefs.GetInt("Objective_ShowButton",0)==1)
			ObjectiveButton.transform.DOMoveX(Screen.width + Screen.width*0.2f,waitTime);
		yield return new WaitForSeconds(0f);
		StartCoroutine (Common (em));
	}

	/// <summary>
	/// Does not call Common; the win flag it sets makes the next state 1 or 2 run start play
	/// without the menu.
	/// </summary>
	private IEnumerator ThirdState(bool em)
	{
		win = true;
		TimeControl.instance.ParticleToggle (em);
		yield return new WaitForSeconds(0f);
		SoundControl.instance.PlayClip (SoundList.Victory);
		Quad2.SetActive (em);
		// From() makes the quad grow from zero width to its set width.
		Quad2.transform.DOScaleX (0, ScaleTime).From();
		yield return new WaitForSeconds(waitTime);
		YouWon.SetActive (em);
		sequOn = DOTween.Sequence ();
		sequOn.Append(YouWon.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
		sequOn.Append(YouWon.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f));
		// The streak text is added inside OnComplete, so it appears only after the bounce of
		// YouWon and a pause of waitTime; its pop is a new sequence, as the ended one takes no
		// more tweens.
		sequOn.AppendInterval (waitTime).OnComplete( () => {
			WinNum.text = ""+GST.instance.GetStreak();
			WinStreaktext.SetActive (em);
			sequOn = DOTween.Sequence ();
			sequOn.Append(WinStreaktext.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f));
			sequOn.Append(WinStreaktext.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f));
		});
	}

	private void PauseSeq()
	{
		if(seq1!=null)
			seq1.Pause ();

	}

	/// <summary>
	/// With the default 0.15 s steps, the team banner appears after 0.15 s, the level banner after
	/// 0.3 s and seq1 starts after 0.45 s.
	/// </summary>
	private IEnumerator Common(bool em)
	{	
		yield return new WaitForSeconds(waitTime);
		TeamQuad.SetActive (em);
		TeamQuad.transform.DOScaleX (0, ScaleTime).From();
		yield return new WaitForSeconds(waitTime);
		showTap = true;
		Level1.SetActive (em);
		nextMatch.SetActive (true);
		Sequence seq = DOTween.Sequence ();
		seq.Append (GetReady.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.15f));
		seq.Append (GetReady.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.15f));
		yield return new WaitForSeconds(waitTime);
		// Killing without completing keeps the old seq1's OnComplete from firing.
		if(seq1!=null)
			seq1.Kill (false);
		seq1 = DOTween.Sequence ();

		// The prompt shows only if it was never answered, after no win, when signed out, once more
		// than two matches have counted up and fewer than three prompts were made; currPlay 0
		// becomes 1 here, so three prompts at most.
		if (PlayerPrefs.GetInt ("CheckSignIn", 0) == 0 && !win && !SocialControl.instance.IsSignedIn () && PlayerPrefs.GetInt("currentFirstMatchs",0)>2 && PlayerPrefs.GetInt("currPlay",0)<3 )
		{
			PlayerPrefs.SetInt ("currentFirstMatchs", 0);
			int promptCount = PlayerPrefs.GetInt ("currPlay", 0);
			PlayerPrefs.SetInt ("currPlay", ++promptCount);
			PlayerPrefs.Save ();
			SignIn.SetActive(true);
			SignIn.transform.localScale = new Vector3(1,0,1);
			seq1.Append(SignIn.transform.DOScaleY(1,0.02f).SetEase(Ease.OutElastic));
			// Pauses seq1 here, so the buttons and the completion wait until ResumeSequence plays
			// it; one more second follows after that.
			seq1.AppendCallback(PauseSeq);
			seq1.AppendInterval(1);

		}
		if (!win) {
			StoreButton.SetActive (em);
			LeaderButton.SetActive (em);
			SettingPlay.SetActive (em);
			if(PlayerPrefs.GetInt("Objective_ShowButton",0)==1)
				ObjectiveButton.SetActive (em);
			// Buttons move in one after another, each over waitTime, so four buttons take 0.6 s by
			// default.
			seq1.Append (StoreButton.transform.DOMoveX (Screen.width * 0.9f, waitTime).SetEase (Ease.OutBack));
			seq1.Append (LeaderButton.transform.DOMoveX (Screen.width * 0.9f, waitTime).SetEase (Ease.OutBack));
			seq1.Append (SettingPlay.transform.DOMoveX (Screen.width * 0.1f, waitTime).SetEase (Ease.OutBack));
			if(PlayerPrefs.GetInt("Objective_ShowButton",0)==1)
				seq1.Append (ObjectiveButton.transform.DOMoveX (Screen.width * 0.9f, waitTime).SetEase (Ease.OutBack));
		}
		seq1.OnComplete (() => {
			if(GST.instance.GetStreak()>0)
			{
				BonusCoin.SetActive(true);
				BonusPoint.SetActive(true);
				TimeControl.instance.SetBounce();
			}
			if(win)
			{
				// For example, TimeToGo 3 gives a 5 s wait before StartGame.
				startDelay = 2f + TimeControl.instance.TimeToGo;
				Invoke ("StartGame", startDelay);
			}
			else
			{
				if(showTap)
				{
					TapButton.SetActive (true);
				}
				if(PlayerPrefs.GetInt("Objective_finger",0)==1 && PlayerPrefs.GetInt("Objective_ShowButton",0)==1)
				{
					FingerPoint.SetActive(true);
					PlayerPrefs.SetInt("Objective_finger",0);
				}
			}
			// Cleared so a later Common run without a new win shows the menu again.
			win = false;

		});
	}

	private void StartGame()
	{
		GST.instance.SetState (GST.GAME_PLAY);
		// Also clears any other pending Invoke on this component, such as a second StartGame.
		CancelInvoke ();

	}
}
