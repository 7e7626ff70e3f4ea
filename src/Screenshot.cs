using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScreenShot : MonoBehaviour, IScreenShotControl{

	public GameObject Frame;

	private Sprite shot;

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
		

			// The frame is shown during the capture so it appears in the screenshot, then hidden;
			// the pixels are read once that frame has rendered.
			Frame.SetActive (true);
		yield return new WaitForEndOfFrame ();

		Texture2D im = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		im.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		im.Apply ();
		// The capture is shown on this object's Image for two seconds, then the object is hidden;
		// it replaces the last capture, whose texture and sprite are freed.
		if (shot != null) {
			Destroy (shot.texture);
			Destroy (shot);
		}
		shot = Sprite.Create (im, new Rect (0,0, Screen.width, Screen.height), new Vector2 (0.5f,0.5f));
		transform.GetComponent<Image> ().sprite = shot;

			Frame.SetActive (false);
		transform.gameObject.SetActive (true);


		yield return new WaitForSeconds (2.0f);
		transform.gameObject.SetActive (false);
	}
}
