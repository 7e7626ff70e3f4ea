/*
 * Pressed and released handlers for a button: each swaps its sprite and moves the label's Y to 17%
 * or 19% of screen height in 0.03 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class VAbutton : MonoBehaviour {
	public Sprite buttonUnpressed;
	public Sprite buttonPressed;
	public GameObject TextObject;

	public void Pressed(){
		transform.GetComponent<Image> ().sprite = buttonPressed;
		TextObject.transform.DOMoveY (Screen.height * 0.17f, 0.03f);
	}

	public void UnPressed(){
		transform.GetComponent<Image> ().sprite = buttonUnpressed;
		TextObject.transform.DOMoveY (Screen.height * 0.19f, 0.03f);
	}
}
