/*
 * Each time the object is enabled, shows one of three assigned sprites, picked at random, on its
 * Image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SixSiddhu : MonoBehaviour {

	public Sprite cheerleader1;
	public Sprite cheerleader2;
	public Sprite cheerleader3;

	private Sprite currentSprite;

	void OnEnable() {

		// Integer Range excludes its upper bound, so a is 1, 2 or 3.
		int a = Random.Range (1, 4);
		switch (a) {
		case 1:
			currentSprite = cheerleader1;
			break;
		case 2:
			currentSprite = cheerleader2;
			break;
		case 3:
			currentSprite = cheerleader3;
			break;
		}
			
		GetComponent<Image> ().sprite = currentSprite;
	}

}
