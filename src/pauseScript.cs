/*
 * When enabled, shows the objective panel and tweens the centre element to local y 0, but only if
 * Objective_GameOn is nonzero and Objective_AllComplete is not 1. Otherwise it hides the panel and
 * tweens centre to y 170. Every path zeroes centre's size delta.
 */
using UnityEngine;
using DG.Tweening;

public class pauseScript : MonoBehaviour {

	public GameObject centre;
	public GameObject ObjectivePanel;

	void OnEnable () {
	
		if(PlayerPrefs.GetInt("Objective_GameOn",0) == 0){
			centre.GetComponent<RectTransform>().transform.DOLocalMoveY(170f,0.1f);
			centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
			ObjectivePanel.SetActive(false);
		}
		else{
			centre.GetComponent<RectTransform>().transform.DOLocalMoveY(0f,0.1f);
			centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
			ObjectivePanel.SetActive(true);

			if(PlayerPrefs.GetInt("Objective_AllComplete", 0) == 1){
				centre.GetComponent<RectTransform>().transform.DOLocalMoveY(170f,0.1f);
				centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
				ObjectivePanel.SetActive(false);
			}
		}
	
	}

}
