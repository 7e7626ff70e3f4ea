/*
 * Prompt button handlers: Yes saves NeedNotificationForObjectives as 0, No saves it as 1, and then
 * each hides askingObject.
 */
using UnityEngine;

public class AskNotification : MonoBehaviour
{
    public GameObject askingObject;

		public void YesButton () {
			PlayerPrefs.SetInt("NeedNotificationForObjectives", 0);
			PlayerPrefs.Save();

			askingObject.SetActive(false);
		}

		public void NoButton () {
			PlayerPrefs.SetInt("NeedNotificationForObjectives", 1);		
			PlayerPrefs.Save();
			
			askingObject.SetActive(false);
		}
}
