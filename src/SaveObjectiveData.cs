/*
 * Tracks objective counters in savedData and mirrors them into PlayerPrefs under names that
 * SetDataName copies from dataName by index. Awake names the entries and zeroes the per-game
 * counters. Each Update method adds to one slot or to a per-day and per-game pair; SetUpdatedData
 * then writes every counter, reads them back and lets SetFinalData copy the three counters picked
 * by Objective1_Number to Objective3_Number into Objective1_Data to Objective3_Data. The Update
 * methods index up to 21 and SetDataName reads dataName by savedData's index, so savedData needs
 * exactly 22 entries.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// With ExecuteInEditMode, Awake also runs in the editor, so the reset there writes PlayerPrefs
/// too.
/// </summary>
[ExecuteInEditMode]
public class SaveObjectiveData : MonoBehaviour {

	public DataInformation[] savedData = new DataInformation[0];

	/// <summary>
	/// Indices of the counters zeroed at each Awake; for example, 6 is winConsecutiveMatches and 18
	/// is playDotBallsPerGame.
	/// </summary>
	int[] resetData = new int[]{1, 3, 5, 6, 9, 11,18, 21};
	string[] dataName = new string[]{"scorePerDay", "scorePerGame",  "sixPerDay", "sixPerGame",  "perfectPerDay", "perfectPerGame",  "winConsecutiveMatches", "winMatchesPerDay",  "overthrowsRunPerDay", "overthrowsRunPerGame",  "runFourRunPerDay", "runFourRunPerGame", "rightHandBatsmanSixesPerDay", "leftHandBatsmanSixesPerDay",  "rightHandBatsmanRunsPerDay", "leftHandBatsmanRunsPerDay", "winMatchWithoutSlowRunsPerDay", "playDotBallsPerDay", "playDotBallsPerGame",  "beatHighScorePerDay", "shortRunsPerDay","shortRunsPerGame"};

	public static SaveObjectiveData instance {get; set;}

	// Use this for initialization
	void Awake () {
		
		instance = this;

		SetDataName();

		ResetPerGameData();

	}

	public void SetFinalData(){
		// An unset objective number reads as 0, so that objective follows scorePerDay.
		PlayerPrefs.SetInt("Objective1_Data", PlayerPrefs.GetInt(savedData[PlayerPrefs.GetInt("Objective1_Number", 0)].dataName, 0));
		PlayerPrefs.SetInt("Objective2_Data", PlayerPrefs.GetInt(savedData[PlayerPrefs.GetInt("Objective2_Number", 0)].dataName, 0));
		PlayerPrefs.SetInt("Objective3_Data", PlayerPrefs.GetInt(savedData[PlayerPrefs.GetInt("Objective3_Number", 0)].dataName, 0));
	}

	public void ResetPerGameData(){
		for(int i = 0; i<resetData.Length; i++){
			PlayerPrefs.SetInt(savedData[resetData[i]].dataName, 0);
			PlayerPrefs.Save();
		}
		GetUpdatedData();
	}

	public void ResetAllGameData(){
		for(int i = 0; i<savedData.Length; i++){
			PlayerPrefs.SetInt(savedData[i].dataName, 0);
			PlayerPrefs.Save();
		}
		GetUpdatedData();
	}

	void GetUpdatedData(){
		 for(int i = 0; i<savedData.Length; i++){
		 	// Reloading from PlayerPrefs makes the stored values authoritative after every write.
		 	savedData[i].data = PlayerPrefs.GetInt(savedData[i].dataName, 0);
		 }
		 SetFinalData();
	}

	void SetUpdatedData(){
		 for(int i = 0; i<savedData.Length; i++){
		 	PlayerPrefs.SetInt(savedData[i].dataName, savedData[i].data);
		 	PlayerPrefs.Save();
		 }
		 GetUpdatedData();
	}

	void SetDataName(){
		for(int i=0; i<savedData.Length; i++){
			savedData[i].dataName = dataName[i];
		}
	}

	//All Runs Gathered Per Day And Per Game
	public void UpdateRuns(int n){

		// This method saves nothing itself; UpdateBeatScore also adds n to slot 19 and then saves
		// all slots.
		savedData[0].data += n;
		savedData[1].data += n;

		UpdateBeatScore(n);

	}


	public void UpdateSixes(int n){

		savedData[2].data += n;
		savedData[3].data += n;
		SetUpdatedData();

	}

	public void UpdatePerfectRuns(int n){

		savedData[4].data += n;
		savedData[5].data += n;
		SetUpdatedData();	

	}


	public void UpdateWinMatches(int n){

		savedData[6].data += n;
		savedData[7].data += n;
		SetUpdatedData();	

	}




	public void UpdateOverthrowRuns(int n){

		savedData[8].data += n;
		savedData[9].data += n;
		SetUpdatedData();	

	}



	public void UpdateFourRuns(int n){

		savedData[10].data += n;
		savedData[11].data += n;
		SetUpdatedData();	

	}


	public void UpdateRighthandBatsmenSix(int n){

		savedData[12].data += n;

		SetUpdatedData();	

	}

	public void UpdateLefthandBatsmenSix(int n){

		savedData[13].data += n;
		SetUpdatedData();	

	}


	public void UpdateRighthandRuns(int n){

		savedData[14].data += n;

		SetUpdatedData();	

	}

	public void UpdateLefthandRuns(int n){

		savedData[15].data += n;
		SetUpdatedData();	

	}


	public void UpdateWinMatchesWithoutSlowRuns(int n){

		savedData[16].data += n;
		SetUpdatedData();	

	}

	public void UpdateDotBalls(int n){

		savedData[17].data += n;
		savedData[18].data += n;
		SetUpdatedData();	

	}

	public void UpdateBeatScore(int n){

		savedData[19].data += n;
		SetUpdatedData();	

	}

	public void UpdateTakeShortRuns(int n){

		savedData[20].data += n;
		savedData[21].data += n;

		SetUpdatedData();	

	}


}
