/*
 * Keeps a ready flag that SwitchToggle flips, and disables this component's per-frame updates when
 * the scene starts.
 */
using UnityEngine;

public class InfoTextNote : MonoBehaviour
{
	
    public bool isReady = true;
    public string TextInfo = "Text here... /n Press Lock when finish.";


    public void SwitchToggle()
    {
        isReady = !isReady;
    }

	// Use this for initialization
	void Start () {
        enabled = false;
    }
}
