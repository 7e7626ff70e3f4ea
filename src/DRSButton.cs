/*
 * Swaps the button's sprite and tweens its label to 45% of screen height when pressed and 47% when
 * released, each over 0.03 s, so the label dips while held.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DRSbutton : MonoBehaviour {

    public Sprite buttonUnpressed;
    public Sprite buttonPressed;
    public GameObject TextObject;

	public void Pressed()
    {
        transform.GetComponent<Image>().sprite = buttonPressed;
        TextObject.transform.DOMoveY(Screen.height * 0.45f, 0.03f, false);
        
    }

    public void UnPressed()
    {
        transform.GetComponent<Image>().sprite = buttonUnpressed;
        TextObject.transform.DOMoveY(Screen.height * 0.47f, 0.03f, false);
    }
}
