/*
 * Holds a sprite name string that other code reads and replaces through a getter and a setter.
 */
using UnityEngine;

public class AnimatorBatsman : MonoBehaviour {

    public string currentSprite;

    public string GetCurrentSprite()
    {
        return currentSprite;
    }

    public void SetSprite(string s)
    {
        currentSprite = s;
    }
}
