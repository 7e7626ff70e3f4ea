/*
 * Marks a scene object with the TeamID it stands for.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolledObject : MonoBehaviour {

	public TeamID id;

}
