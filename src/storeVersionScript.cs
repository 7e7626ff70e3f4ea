/*
 * Each button press moves one step through three display objects: version, then code version, then
 * store version, then back to version. Disabling the component shows version again.
 */
using UnityEngine;

public class storeVersionScript : MonoBehaviour {

	public GameObject version;
	public GameObject storeVersion;
	public GameObject codeVersion;

	public void Button () {

		// If none of the three is active in the hierarchy, a press does nothing.
		if (version.activeInHierarchy) {
			DeactiveAll();
			codeVersion.SetActive(true);
		}else if(codeVersion.activeInHierarchy){
			DeactiveAll();
			storeVersion.SetActive(true);
		}else if(storeVersion.activeInHierarchy){
			DeactiveAll();
			version.SetActive(true);
		}

	}

	void DeactiveAll () {
	
		version.SetActive (false);
		storeVersion.SetActive (false);
		codeVersion.SetActive (false);

	}

	void OnDisable () {
	
		version.SetActive (true);
		storeVersion.SetActive (false);
		codeVersion.SetActive (false);
	
	}

}
