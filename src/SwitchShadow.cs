/*
 * Makes this object's renderer receive shadows once, at start.
 */
using UnityEngine;

public class SwitchShadow : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Renderer>().receiveShadows = true;
    }
}
