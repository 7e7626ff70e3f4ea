/*
 * Shows the tutorial's panels and the Siddhu object, one state at a time, chosen by SetState's
 * number. SetState hides every panel, stops running coroutines and starts one show or hide
 * coroutine. A show parks the previous panel off screen and raises Siddhu, then a frame later
 * fades and slides the next panel in. Every tween is made with DOTween's time-scale independence
 * on, so the UI animates while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;



public partial class TutorialUIControl : MonoBehaviour {
	
	/// <summary>
	/// ToggleActivate hides all fourteen of these together on each SetState.
	/// </summary>
	public GameObject Siddhu, Tutorial0, Tutorial1, Tutorial2, Tutorial3, Tutorial4, Tutorial5, Tutorial6, Tutorial7, Tutorial8, Tapbutton, TapTap, Swipe, BG;
	
	public GameObject PauseQuad;
	public GameObject Hud;
	public GameObject cd;
	public GameObject Play;
	
	/// <summary>
	/// Seconds: delay is the wait before a panel slides, inTime is the time for Siddhu's rise, and
	/// inTimeText is the time for a panel's fade and slide.
	/// </summary>
	public float delay=0.5f, inTime=0.75f, inTimeText=0.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void ToggleActivate(bool em)
	{
		Siddhu.SetActive(em); Tutorial0.SetActive(em); Tutorial1.SetActive(em); Tutorial2.SetActive(em); Tutorial3.SetActive(em); Tutorial4.SetActive(em); Tutorial5.SetActive(em); Tutorial6.SetActive(em); Tutorial7.SetActive(em); Tutorial8.SetActive(em); Tapbutton.SetActive(em);TapTap.SetActive(em);Swipe.SetActive(em); BG.SetActive(em);
	}
	
	/// <summary>
	/// Codes 0 to 18 and 21 to 24 have cases; any other number, 19 and 20 included, leaves
	/// everything hidden. StopAllCoroutines cancels a pending timed hide from SeventhEnd or Sid,
	/// but tweens already started keep running. Cases 23 and 24 switch the pause screen and HUD,
	/// which ToggleActivate does not touch.
	/// </summary>
	public void SetState(int n)
	{
		ToggleActivate(false);
		StopAllCoroutines();
		
		switch(n)
		{
			case 0: TapTap.SetActive(true); break;
			case 1: {StartCoroutine(FirstStart());break;}
			case 2: {StartCoroutine(FirstEnd());break;}
			case 3: {StartCoroutine(SecStart());break;}
			case 4: {StartCoroutine(SecEnd());break;}
			case 5: {StartCoroutine(ThirdStart()); break;}
			case 6: {StartCoroutine(ThirdEnd()); break;}
			case 7: {StartCoroutine(ForthStart()); break;}
			case 8: {StartCoroutine(ForthEnd()); break;}
			case 9: {StartCoroutine(FifthStart()); break;}
			case 10: {StartCoroutine(FifthEnd()); break;}
			case 11: {StartCoroutine(SixthStart()); break;}
			case 12: {StartCoroutine(SixthEnd()); break;}
			case 13: {StartCoroutine(ZeroStart()); break;}
			case 14: {StartCoroutine(ZeroEnd()); break;}
			case 15: {StartCoroutine(SeventhStart()); break;}
			case 16: {StartCoroutine(SeventhEnd()); break;}
			case 17: {StartCoroutine(BeforeFifthStart()); break;}
			case 18: {StartCoroutine(BeforeFifthEnd()); break;}
			
			
			
			case 21: {StartCoroutine(Sid()); break;}
			
			case 22:{Swipe.SetActive(true); break;}
			
			case 23: {PauseQuad.SetActive(true); Play.SetActive(true); Hud.SetActive(false); cd.SetActive(false); break;}
			case 24: {PauseQuad.SetActive(false); Play.SetActive(false); Hud.SetActive(true); cd.SetActive(true); break;}
		}
	
	}
	
	
	IEnumerator ZeroStart()
	{
		SiddhuIn();
		// The panel starts one frame after Siddhu begins to rise.
		yield return null;
		TutorialStart(ref Tutorial0, true);
		Tapbutton.SetActive(true);
	}
	
	IEnumerator ZeroEnd()
	{
		TutorialEnd(ref Tutorial0);
		yield return null;
		SiddhuOut();
		Tapbutton.SetActive(false);
	}
	
	IEnumerator FirstStart()
	{
		// Parks the previous panel past the right edge at 1.4 screen widths (1512 on a 1080-wide
		// screen), at Tutorial1's height.
		Tutorial0.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		TutorialStart(ref Tutorial1, true);
	}
	
	IEnumerator FirstEnd()
	{
		TutorialEnd(ref Tutorial1);
		yield return null;
		SiddhuOut();
	}
	
	IEnumerator SecStart()
	{
		Tutorial1.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		TutorialStart(ref Tutorial2, true);
	}
	
	IEnumerator SecEnd()
	{
		TutorialEnd(ref Tutorial2);
		yield return null;
		BG.SetActive(false);
		SiddhuOut();
	}
	
	IEnumerator ThirdStart()
	{
		Tutorial2.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		TutorialStart(ref Tutorial3, true);
	}
	
	IEnumerator ThirdEnd()
	{
		TutorialEnd(ref Tutorial3);
		yield return null;
	}
	
	IEnumerator ForthStart()
	{
		Tutorial3.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		TutorialStart(ref Tutorial4, true);
		Tapbutton.SetActive(true);
	}
	
	IEnumerator ForthEnd()
	{
		TutorialEnd(ref Tutorial4);
		yield return null;
		SiddhuOut();	
	}
	
	IEnumerator BeforeFifthStart()
	{
		Tutorial4.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		Tapbutton.SetActive(true);
		TutorialStart(ref Tutorial8, true);
	}
	
	IEnumerator BeforeFifthEnd()
	{
		TutorialEnd(ref Tutorial8);
		yield return null;
		Tapbutton.SetActive(false);
	}
	
	IEnumerator FifthStart()
	{
		// Siddhu and BG appear without the rising tween that SiddhuIn plays.
		Siddhu.SetActive(true);
		BG.SetActive(true);
		Tutorial8.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		yield return null;
		Tapbutton.SetActive(true);
		TutorialStart(ref Tutorial5, true);
	}
	
	IEnumerator FifthEnd()
	{
		TutorialEnd(ref Tutorial5);
		yield return null;
		Tapbutton.SetActive(false);
	}
	
	IEnumerator SixthStart()
	{
		Siddhu.SetActive(true);
		BG.SetActive(true);
		Tutorial5.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		yield return null;
		TutorialStart(ref Tutorial6, true);
		Tapbutton.SetActive(true);
	}
	
	IEnumerator SixthEnd()
	{
		TutorialEnd(ref Tutorial6);
		yield return null;
		SiddhuOut();	
	}
	
	IEnumerator SeventhStart()
	{
		Tutorial6.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);
		SiddhuIn();
		yield return null;
		TutorialStart(ref Tutorial7, true);
		// Runs as its own coroutine, so a SetState within two seconds cancels this timed fade-out.
		StartCoroutine(SeventhEnd());
		
		
	}
	
	IEnumerator SeventhEnd()
	{
		// Real time, so this goes on while timeScale is 0, as the guide's tweens do.
		yield return new WaitForSecondsRealtime(2);
		TutorialEnd(ref Tutorial7);
		SiddhuOut();	
	}
	
	/// <summary>
	/// Shows Tutorial8 in place, without the slide, for two real seconds.
	/// </summary>
	IEnumerator Sid()
	{
		SiddhuIn();
		TutorialStart(ref Tutorial8, false);
		yield return new WaitForSecondsRealtime(2);
		TutorialEnd(ref Tutorial8);
		SiddhuOut();
	}
	
	void SiddhuIn()
	{
		BG.SetActive(true);
		Siddhu.SetActive(true);
		DOTween.defaultTimeScaleIndependent = true;
		Siddhu.transform.DOMoveY(0, inTime).SetEase(Ease.OutQuad);
		DOTween.defaultTimeScaleIndependent = false;
	}
	
	/// <summary>
	/// Siddhu stays active so that its slide down to -0.4 screen heights can be seen.
	/// </summary>
	void SiddhuOut()
	{
		BG.SetActive(false);
		Siddhu.SetActive(true);
		DOTween.defaultTimeScaleIndependent = true;
		Siddhu.transform.DOMoveY(-Screen.height*0.4f,0.5f);
		DOTween.defaultTimeScaleIndependent = false;
		Tapbutton.SetActive(false);
		BG.SetActive(false);
	}
	
	/// <summary>
	/// Counterpart of TutorialEnd: fades the panel in over real time; with em it also slides in to
	/// the centre of the screen after delay.
	/// </summary>
	void TutorialStart(ref GameObject panel, bool em)
	{
		panel.SetActive(true);
		DOTween.defaultTimeScaleIndependent = true;
		panel.GetComponent<Image>().DOFade(1, inTimeText);
		// Without em the panel only fades in and stays where it was.
		if (em)
		{
			Sequence s = DOTween.Sequence();
			s.AppendInterval(delay);
			s.Append(panel.transform.DOMoveX(Screen.width / 2, inTimeText).SetEase(Ease.OutQuad));
		}
		DOTween.defaultTimeScaleIndependent = false;
	}
	
	/// <summary>
	/// Keeps the panel active so its one-second fade to transparent can be seen; Reset runs when
	/// the fade ends.
	/// </summary>
	void TutorialEnd(ref GameObject panel)
	{
		panel.SetActive(true);
		DOTween.defaultTimeScaleIndependent = true;
		panel.GetComponent<Image>().DOFade(0,1).OnComplete(Reset);
		DOTween.defaultTimeScaleIndependent = false;
	}
	
	/// <summary>
	/// Whichever panel faded out, this parks Tutorial7 off the right edge, ready to slide in again.
	/// </summary>
	public void Reset()
	{
		Tutorial7.transform.position = new Vector3(Screen.width+ Screen.width*0.4f, Tutorial1.transform.position.y, 0);	
	}
}
