using UnityEngine;
using DG.Tweening;

/// <summary>
/// Sets the shader's "_EffectAmount" to 0 once at start; reading .material gives this renderer its
/// own material copy.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().material.SetFloat("_EffectAmount", 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
