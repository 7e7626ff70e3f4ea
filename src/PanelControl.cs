/*
 * Shows or hides its own GameObject through the IPanelControl interface.
 */
using UnityEngine;

public class PanelControl : MonoBehaviour, IPanelControl {
	public void ShowPanel(bool em)
	{
		gameObject.SetActive (em);
	}
		
}
