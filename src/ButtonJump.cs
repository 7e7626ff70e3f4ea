/*
 * While enabled, loops forever: a 2-unit interval, then this object and leaderButton each rise to
 * a screen-height fraction and ease back; the prepended interval repeats each loop. OnDisable
 * kills the sequence.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonJump : MonoBehaviour {

	public GameObject leaderButton;

	Sequence seq;

	void OnEnable(){

		seq = DOTween.Sequence ();

		seq.Append (transform.DOMoveY (Screen.height * 0.09f, 0.3f));
		seq.Append (transform.DOMoveY (Screen.height * 0.07f, 0.5f).SetEase (Ease.InOutQuad));
		seq.Append (leaderButton.transform.DOMoveY (Screen.height * 0.19f, 0.3f));
		seq.Append (leaderButton.transform.DOMoveY (Screen.height * 0.17f, 0.5f).SetEase (Ease.InOutQuad));
		seq.PrependInterval (2);
		seq.SetLoops (-1);

	}

	void OnDisable(){
		seq.Kill();
	}

}
