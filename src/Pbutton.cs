/*
 * Swaps a button's sprite between pressed and unpressed, and in 0.03 s moves its label down to 17%
 * or back up to 19% of screen height.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pbutton : MonoBehaviour
{
    public Sprite buttonUnpressed;

    public Sprite buttonPressed;

    public GameObject TextObject;

    public void Pressed()
    {
        transform.GetComponent<Image>().sprite = buttonPressed;
        TextObject.transform.DOMoveY((float)Screen.height * 0.17f, 0.03f);
    }

    public void UnPressed()
    {
        transform.GetComponent<Image>().sprite = buttonUnpressed;
        TextObject.transform.DOMoveY((float)Screen.height * 0.19f, 0.03f);
    }
}
