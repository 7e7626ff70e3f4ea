/*
 * Shows three objectives on a panel, each with a text line and a progress bar, and reads their
 * text, progress and completion flags from PlayerPrefs each time the panel is enabled. Awake
 * caches five child transforms for each objective and the original sprite of its number icon.
 * OnEnable then resets every row to full opacity with an empty bar, fills in the text, and either
 * sizes each bar or marks the objective done. Every later method uses the cached arrays, so they
 * depend on Awake running before OnEnable, which is Unity's call order.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class pauseObjective : MonoBehaviour {

	public Sprite tickImage;
	/// <summary>
	/// The original number sprites are captured in Awake so that Reset can restore them after a
	/// tick has replaced them.
	/// </summary>
	Sprite _objective1Image;
	Sprite _objective2Image;
	Sprite _objective3Image;
	
	Text _timeLeftText;

	/// <summary>
	/// For each objective, index 0 is the row, 1 the number icon, 2 the text, 3 the green bar and 4
	/// the black bar; every method indexes the arrays this way.
	/// </summary>
	Transform[] _objective1;
	Transform[] _objective2;
	Transform[] _objective3;

	void Awake () {
	
		// FindChild searches direct children by name only, so a renamed child returns null and the
		// GetComponent calls that follow throw.
		_timeLeftText = transform.FindChild ("time").GetComponent <Text> ();

		_objective1 = new Transform[5];
		_objective1[0] = transform.FindChild("objective1");
		_objective1[1] = transform.FindChild("objective1").FindChild("num");
		_objective1Image = _objective1[1].GetComponent<Image>().sprite;
		_objective1[2] = transform.FindChild("objective1").FindChild("text");
		_objective1[3] = transform.FindChild("objective1").FindChild("greenBar");
		_objective1[4] = transform.FindChild("objective1").FindChild("blackBar");

		_objective2 = new Transform[5];
		_objective2[0] = transform.FindChild("objective2");
		_objective2[1] = transform.FindChild("objective2").FindChild("num");
		_objective2Image = _objective2[1].GetComponent<Image>().sprite;
		_objective2[2] = transform.FindChild("objective2").FindChild("text");
		_objective2[3] = transform.FindChild("objective2").FindChild("greenBar");
		_objective2[4] = transform.FindChild("objective2").FindChild("blackBar");

		_objective3 = new Transform[5];
		_objective3[0] = transform.FindChild("objective3");
		_objective3[1] = transform.FindChild("objective3").FindChild("num");
		_objective3Image = _objective3[1].GetComponent<Image>().sprite;
		_objective3[2] = transform.FindChild("objective3").FindChild("text");
		_objective3[3] = transform.FindChild("objective3").FindChild("greenBar");
		_objective3[4] = transform.FindChild("objective3").FindChild("blackBar");
	
	}

	/// <summary>
	/// Resetting first means a row left looking complete from an earlier enable loses its tick and
	/// fade before the current state is applied.
	/// </summary>
	void OnEnable () {

		UI_ObjectiveReset();
		UpdateUI();
		UpdateMeter ();

	}

	void UpdateUI () {
	
		// A missing key leaves the text empty.
		_objective1[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective1_String",String.Empty);
		_objective2[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective2_String",String.Empty);
		_objective3[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective3_String",String.Empty);

	}

	/// <summary>
	/// Marks one row as done: the row, icon, text and green bar drop to half opacity, the icon
	/// shows the tick, the green bar is forced to full width, and the black bar gets zero alpha.
	/// </summary>
	void OnObjectiveCompletion (Transform[] obj) {
	
		FadeImage (obj[0],0.5f);
		FadeImage (obj[1],0.5f);
		obj[1].GetComponent<Image>().sprite = tickImage;
		Color c = obj[2].GetComponent<Text>().color;
		c = new Color(c.r,c.g,c.b, 0.5f);
		obj[2].GetComponent<Text>().color = c;
		obj[3].transform.localScale = new Vector3(1f,1f,1f);
		FadeImage (obj[3],0.5f);
		FadeImage (obj[4],0f);

	}

	void UI_ObjectiveReset () {

		Reset (_objective1, _objective1Image);
		Reset (_objective2, _objective2Image);
		Reset (_objective3, _objective3Image);

	}

	/// <summary>
	/// Each fill is stored progress divided by stored target, and a missing or zero target is
	/// replaced by 1. For example, data 3 with target 4 gives 0.75, while data 3 with target 0
	/// gives 3.
	/// </summary>
	void UpdateMeter () {

		float fill1 = (float)PlayerPrefs.GetInt("Objective1_Data",0)/((PlayerPrefs.GetInt("Objective1_Details",0) != 0) ? PlayerPrefs.GetInt("Objective1_Details",0) : 1);
		float fill2 = (float)PlayerPrefs.GetInt("Objective2_Data",0)/((PlayerPrefs.GetInt("Objective2_Details",0) != 0) ? PlayerPrefs.GetInt("Objective2_Details",0) : 1);
		float fill3 = (float)PlayerPrefs.GetInt("Objective3_Data",0)/((PlayerPrefs.GetInt("Objective3_Details",0) != 0) ? PlayerPrefs.GetInt("Objective3_Details",0) : 1);

		// A row counts as done when its fill reaches 1 or its Complete flag is nonzero. Otherwise
		// the green bar's x scale shows the fraction, so 0.75 draws it at three quarters width.
		if(fill1 < 1 && PlayerPrefs.GetInt("Objective1_Complete",0) == 0){ 
			_objective1[3].transform.localScale = new Vector3(fill1,1f,1f);
		}
		else{
			OnObjectiveCompletion(_objective1);
		}

		if(fill2 < 1 && PlayerPrefs.GetInt("Objective2_Complete",0) == 0){
			_objective2[3].transform.localScale = new Vector3(fill2,1f,1f);
		}
		else{
			OnObjectiveCompletion(_objective2);
		}

		if(fill3 < 1 && PlayerPrefs.GetInt("Objective3_Complete",0) == 0){
			_objective3[3].transform.localScale = new Vector3(fill3,1f,1f);
		}
		else{
			OnObjectiveCompletion(_objective3);
		}
	
	
	}

	/// <summary>
	/// Puts a row back to its unfinished look: full opacity throughout, the original number sprite,
	/// and a green bar of zero width.
	/// </summary>
	void Reset(Transform[] obj, Sprite objNum){
		
		FadeImage (obj[0],1f);
		FadeImage (obj[1],1f);
		obj[1].GetComponent<Image>().sprite = objNum;
		Color c = obj[2].GetComponent<Text>().color;
		c = new Color(c.r,c.g,c.b, 1f);
		obj[2].GetComponent<Text>().color = c;
		obj[3].transform.localScale = new Vector3(0f,1f,1f);
		FadeImage (obj[3],1f);
		FadeImage (obj[4],1f);

	}

	/// <summary>
	/// Changes only the alpha of the Image color, so the transform must carry an Image.
	/// </summary>
	void FadeImage (Transform objBg, float alpha) {
	
		Color c = objBg.GetComponent<Image>().color;
		c = new Color(c.r,c.g,c.b, alpha);
		objBg.GetComponent<Image>().color = c;

	}

	/// <summary>
	/// Hides this panel before calling ObjectiveReward on the shared ObjectiveScript instance.
	/// </summary>
	public void ObjectiveRewardButton () {

		gameObject.SetActive (false);
		ObjectiveScript.instance.ObjectiveReward ();

	}

}
