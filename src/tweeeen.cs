using UnityEngine;
using DG.Tweening;

public class tweeeen : MonoBehaviour {

	public GameObject centre;

	/// <summary>
	/// Same checks as pauseScript, but hides this object itself, once its activation is over: the
	/// engine refuses to deactivate an object while it is being activated.
	/// </summary>
	void OnEnable () {

		if(PlayerPrefs.GetInt("Objective_GameOn",0) == 0){
			centre.GetComponent<RectTransform>().transform.DOLocalMoveY(170f,0.1f);
			centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
			Invoke("Hide", 0f);
		}
		else{
			centre.GetComponent<RectTransform>().transform.DOLocalMoveY(0f,0.1f);
			centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
			gameObject.SetActive(true);

			if(PlayerPrefs.GetInt("Objective_AllComplete", 0) == 1){
				centre.GetComponent<RectTransform>().transform.DOLocalMoveY(170f,0.1f);
				centre.GetComponent<RectTransform>().sizeDelta = new Vector2(0f,0f);
				Invoke("Hide", 0f);
			}
		}
	}

	void Hide () {
		gameObject.SetActive(false);
	}

}
