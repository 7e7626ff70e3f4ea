/*
 * Pulses the share button in a loop while the panel is enabled, and closes the panel back to the
 * game-over state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SharePanelControl : MonoBehaviour {

	public GameObject ShareButton;
	Sequence seq;

	void OnEnable(){

		seq = DOTween.Sequence();
		seq.Append (ShareButton.transform.DOScale(new Vector3(.8f, .8f, .8f), .2f));
		seq.Append (ShareButton.transform.DOScale(new Vector3(.7f, .7f, .7f), .2f));
		seq.AppendInterval (1f);
		// A loop count of -1 repeats the 0.8/0.7 pulse and 1 s pause with no end, so OnDisable
		// must kill the sequence or loops would stack up over repeated enables.
		seq.SetLoops (-1);
	}

	void OnDisable (){
		seq.Kill (false);
	}

	public void CloseButton(){
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
		gameObject.SetActive (false);
	}
}
