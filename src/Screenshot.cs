using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScreenShot : MonoBehaviour, IScreenShotControl{

	public GameObject Frame;

	public void SetState(int n){

		gameObject.SetActive(true);
		// Stopping earlier coroutines keeps two captures from overlapping.
		StopAllCoroutines ();

		switch(n){

		case 1:
			StartCoroutine (TakeScreenShot ());
			break;

		case 2:
			break;
		case 3:
			break;

		case -1:
			break;

		default:
			break;
		}

	}
	IEnumerator TakeScreenShot(){
		

			// The frame is shown during the capture so it appears in the screenshot, then hidden.
			Frame.SetActive (true);

		Texture2D im = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		im.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		im.Apply ();
		// The capture is shown on this object's Image for two seconds, then the object is hidden.
		transform.GetComponent<Image> ().sprite = Sprite.Create (im, new Rect (0,0, Screen.width, Screen.height), new Vector2 (0.5f,0.5f));

			Frame.SetActive (false);
		transform.gameObject.SetActive (true);


		yield return new WaitForSeconds (2.0f);
		transform.gameObject.SetActive (false);
	}
}
