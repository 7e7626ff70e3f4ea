/*
 * Plays an endless back-and-forth x nudge on this UI element while it is active, as a DOTween
 * sequence that is killed on disable or on explicit deactivation.
 */
using UnityEngine;
using DG.Tweening;

public class objectiveFingerMovement : MonoBehaviour {

	Sequence seq;

	void OnEnable () {

		// Killing any leftover sequence first keeps re-enabling from stacking two loops on the
		// same transform.
		if (seq != null)
			seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (transform.GetComponent<RectTransform> ().DOLocalMoveX (-150, 0.15f));
		seq.Append (transform.GetComponent<RectTransform> ().DOLocalMoveX (-130, 0.15f));
		seq.Append (transform.GetComponent<RectTransform> ().DOLocalMoveX (-150, 0.15f));
		seq.AppendInterval (0.5f);
		// A loop count of -1 repeats forever, so the sequence runs until it is killed.
		seq.SetLoops (-1);

	}

	public void DeactivateFinger () {
	
		if (seq != null)
			seq.Kill ();

		gameObject.SetActive (false);
	
	}

	void OnDisable ()
	{
		if(seq != null)
			seq.Kill();

	}
}
