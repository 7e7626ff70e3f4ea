using UnityEngine;
using UnityEngine.UI;

public class Services : MonoBehaviour {

	public Sprite gpg;
	public Sprite gc;

	// Use this for initialization
	void Awake () {
		// Always uses the Google Play sprite; gc is never applied.
		GetComponent<Image>().sprite = gpg;
	}
}
