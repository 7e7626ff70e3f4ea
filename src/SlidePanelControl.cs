/*
 * Shows or hides this panel together with its game-over menu.
 */
using UnityEngine;

public class SlidePanelControl : MonoBehaviour , ISlidePanelControl
{
	public GameObject GameOverMenu;

	public void ToggleActive(bool em)
	{
		gameObject.SetActive (em);

		GameOverMenu.SetActive (em);
	}


}
