/*
 * Runs the game-over sequence. SetState(1) resets the screen and starts a coroutine that counts
 * the loss, reveals the lose banner and score panels one after another, and then picks at most one
 * follow-up: a store push, feedback prompt, share screen or interstitial ad. The choice is based
 * on counters kept in PlayerPrefs. KillAllTap, SetWaitTime and StreakUpdate do nothing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Soomla.Store;

public class GameOverGUIControl : MonoBehaviour, IOverGUIControl, ILevelGUIControl
{
	public GameObject Over1, Over2, Streak, Score, TopScore, YouLose, ActualScore;
	public Text UpText, DownText;
	public GameObject ShareScreen, StorePushScreen;
	public FeedBackControl Feedback;
	public TextMesh vs;
	public float youLoseTime;
	public TextMesh WinStreak;
	public int checkit, RateState;
	public float waitTime = 0.2f, ScaleTime = 0.1f;
	int ratePromptCount;

	public void KillAllTap () {}

	public void StreakUpdate(){

	}

	public void SetWaitTime(float wt){}

	void Awake()
	{
		// ratekro rises by one on each wake while it is 4 or less, so it stops at 5; for example,
		// 0 becomes 1 on the first run.
		ratePromptCount = PlayerPrefs.GetInt("ratekro", 0);
		if (ratePromptCount <= 4)
		{
			PlayerPrefs.SetInt("ratekro", ratePromptCount + 1);
			PlayerPrefs.Save();
		}
		PlayerPrefs.SetInt("JustStarted", 1);
		// Session is reset on every wake, so the Session-gated share prompts can appear once again
		// after each load.
		PlayerPrefs.SetInt("Session", 0);
		PlayerPrefs.Save();
	}

	void FeedbackEnable()
	{
		// An unset GlobalRate reads as 4, so the first call stores 1. Any other stored value is
		// left alone.
		if (PlayerPrefs.GetInt("GlobalRate", 4) == 4)
		{
			PlayerPrefs.SetInt("GlobalRate", 1);
			PlayerPrefs.Save();
		}
	}

	public void SetState(int n)
	{
		gameObject.SetActive(true);
		// Stopping coroutines cancels a running sequence, so a second SetState(1) restarts it from
		// the beginning with all panels hidden.
		StopAllCoroutines();
		ToggleActive(false);
		switch (n)
		{
		case 1:
			StartCoroutine(FirstState(true));
			break;
		case -1:
			gameObject.SetActive(false);
			break;
		default:
			break;
		}
	}

	public void SetFieldName(string st)
	{
		vs.text = st;
	}

	public void SetScore(int n)
	{
		ActualScore.GetComponent<TextMesh>().text = string.Empty + n;
	}

	void ToggleActive(bool em)
	{
		Over1.SetActive(em);
		Over2.SetActive(em);
		Score.SetActive(em);
		TopScore.SetActive(em);
		Streak.SetActive(em);
		YouLose.SetActive(em);
		StorePushScreen.SetActive(em);
	}

	/// <summary>
	/// Reveal timing is youLoseTime, then three waitTime steps, then 0.6 s. With the default
	/// waitTime of 0.2, the follow-up comes youLoseTime + 1.2 s after the start.
	/// </summary>
	IEnumerator FirstState(bool em)
	{
		int loseCount = PlayerPrefs.GetInt("LoseCount", 0);
		PlayerPrefs.SetInt("LoseCount", ++loseCount);
		PlayerPrefs.Save();
		if (StoreInventory.GetItemBalance(STI.GetTeamID(TeamID.RemoveAds)) > 0 && PlayerPrefs.GetInt("IsRemoveAds", 0) == 0)
		{
			PlayerPrefs.SetInt("IsRemoveAds", 1);
			PlayerPrefs.Save();
		}
		FeedbackEnable();
		WinStreak.text = string.Empty + GST.instance.GetStreak();
		YouLose.SetActive(em);
		SoundControl.instance.PlayClip(SoundList.Out);
		yield return new WaitForSeconds(youLoseTime);
		// Read after the wait, so the values include Awake's increment and FeedbackEnable's
		// change.
		int ratePromptCount = PlayerPrefs.GetInt("ratekro", 0);
		int globalRate = PlayerPrefs.GetInt("GlobalRate", 0);
		DownText.text = string.Empty + PlayerPrefs.GetInt("GetScore") + " RUNS!";
		YouLose.SetActive(!em);
		Over1.SetActive(em);
		Over1.transform.DOScaleX(0f, ScaleTime).From();
		yield return new WaitForSeconds(waitTime);
		Score.SetActive(em);
		TopScore.GetComponent<TextMesh>().text = "TOP " + PlayerPrefs.GetInt("highscore");
		TopScore.SetActive(em);
		yield return new WaitForSeconds(waitTime);
		Over2.SetActive(em);
		Over2.transform.DOScaleX(0f, ScaleTime).From();
		yield return new WaitForSeconds(waitTime);
		Streak.SetActive(em);
		yield return new WaitForSeconds(0.6f);
		// The game-over screen is up: the back key plays again, unless a follow-up below takes it.
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;

		// Any pushed item other than RemoveAds shows the store push and blocks the other
		// follow-ups, while the back key state stays GAME_OVER.
		if (StorePushScreen.GetComponent<StorePushControl>().TeamNumber() != TeamID.RemoveAds)
			StorePushScreen.SetActive(true);
		else if (ratePromptCount >= 4 && globalRate == 1)
		{
			AndroidBackButton.instance.CurrentState = AndroidBackButton.FEEDBACK;
			Feedback.SetState(1);
			PlayerPrefs.SetInt("ratekro", 0);
		}
		else if (GST.instance.GetScore() > 50 && PlayerPrefs.GetInt("plus30", 0) == 0)
		{
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
			DownText.text = string.Empty + PlayerPrefs.GetInt("GetScore") + " RUNS!";
			UpText.text = "TOP SCORE";
			ShareScreen.SetActive(true);
			PlayerPrefs.SetInt("plus30", 1);
			PlayerPrefs.Save();
		}
		else if (PlayerPrefs.GetInt("highscore") >= 150 && GST.instance.GetScore() > PlayerPrefs.GetInt("oldScore") - 20 && GST.instance.GetScore() <= PlayerPrefs.GetInt("oldScore") && PlayerPrefs.GetInt("Session", 0) == 0)
		{
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
			UpText.text = "GREAT SCORE";
			ShareScreen.SetActive(true);
			PlayerPrefs.SetInt("Session", 1);
			PlayerPrefs.Save();
		}
		else if (PlayerPrefs.GetInt("highscore") > 50 && GST.instance.GetScore() > PlayerPrefs.GetInt("oldScore") && PlayerPrefs.GetInt("Session", 0) == 0)
		{
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
			UpText.text = "TOP SCORE";
			DownText.text = string.Empty + GST.instance.GetScore() + " RUNS!";
			ShareScreen.SetActive(true);
			PlayerPrefs.SetInt("Session", 1);
			PlayerPrefs.Save();
		}
		else if (PlayerPrefs.GetInt("SessionCount") > 5 && PlayerPrefs.GetInt("SessionCount") % 2 == 0 && PlayerPrefs.GetInt("CountPush", 0) == 0 && loseCount % PlayerPrefs.GetInt("Scram", 2) == 0 && StorePushScreen.GetComponent<StorePushControl>().TeamNumber() == TeamID.RemoveAds)
		{
			if (PlayerPrefs.GetInt("Scram", 2) == 2)
			{
				PlayerPrefs.SetInt("Scram", 4);
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetInt("Scram", 2);
				PlayerPrefs.Save();
			}
			PlayerPrefs.SetInt("CountPush", 1);
			PlayerPrefs.Save();

			AndroidBackButton.instance.CurrentState = AndroidBackButton.STORE_PUSH;
			StorePushScreen.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("SessionCount") > 1 && PlayerPrefs.GetInt("IsRemoveAds", 0) == 0)
			AdControl.instance.showInterStitial();
	}
}
