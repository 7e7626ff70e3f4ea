/*
 * Sets up three objectives for each objective level, one from each mode the level names, and
 * stores their text, target and index in PlayerPrefs for the rest of the game to read.
 * AssignObjectiveText runs from Awake and copies the shared display texts into every mode. While
 * AssignedDetails is 0, it also seeds each mode's flag string with one '0' per detail.
 * CurrentObjectives moves to the next level when all three objectives are complete; otherwise,
 * after an earlier round, it restores the flag strings that SaveDetails backed up. It then picks
 * new objectives and marks each chosen detail's flag so that detail is not picked again.
 * CompleteFirstObjective later checks progress against the stored targets, and ObjectiveReward
 * hands out the level's gift.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the level table. Objective1 to Objective3 name the mode each slot draws from, matched
/// against Objectives.mode, and Reward chooses the gift that ObjectiveReward gives for this level.
/// </summary>
[System.Serializable]
public class LevelObjective
{
    public string levelName;
    public Modes Objective1;
    public Modes Objective2;
    public Modes Objective3;
    public Rewards Reward;
    /// <summary>
    /// Amount written to PlayerPrefs before the overthrow or six gift runs. ObjectiveReward does
    /// not use it for NewTeams.
    /// </summary>
    public int RewardData;
}

/// <summary>
/// ExecuteInEditMode makes Awake also run in the editor, so AssignObjectiveText can write
/// PlayerPrefs outside play mode.
/// </summary>
[ExecuteInEditMode]
public class ObjectiveScript : MonoBehaviour {

    /// <summary>
    /// Taken from the same GameObject in Awake and used only by StartTimer_Objective.
    /// </summary>
    ObjectiveTimer _objectiveTimer;

    //Data save for objective
    SaveObjectiveData _objectiveData;

    //Contains all the data of title
    [Tooltip("size : total number of objective\n\nDisplay Text : Now enter objective text i.e. text to be displayed on the objective screen\n\nDetail Place : count for 1st alpha to the last alpha after which detail is to be shown")]
    public UIObjectivesDetail[] UIObjectiveTextDetails = new UIObjectivesDetail[0];

    //Contains all objetcive data for different modes
    [Tooltip("size : total number of different mode i.e. easy,medium,hard\n\nObjective : Total number of obectives\n\nHere you have to take care of following data only :\n\nLimit : After which level this objective will appear\n\nDetails : Enter details for this objective i.e. for score details just enter the size(3) and fill the details(30,40,50)")]
    public Objectives []DifficultiesMode = new Objectives[0];

    //contain all the levels data
    public LevelObjective[] Level = new LevelObjective[0];

    //Gift reference
    public GameObject canvas_teamGift;
    /// <summary>
    /// Gift components are read in Awake from the canvases set in the inspector. ObjectiveReward
    /// calls into them by reward type.
    /// </summary>
    FreeTeamGift teamGift;

    public GameObject canvas_sixGift;
    ObjectiveSixes sixGift;

    public GameObject canvas_overthrowGift;
    ObjectiveOverthrow overthrowGift;

    //Contain the string and their size of the new created objectives
    SortData[] newObjectives = new SortData[3];

    bool testTest = true;

    //contains current level
    public int currentLevelObjective;

    /// <summary>
    /// Objective indices reserved this round. The array is shared by all three slots, so no two
    /// slots get the same index, even from different modes. It starts filled with 90, the same
    /// value written back when a reservation is undone.
    /// </summary>
    int[] _hasObjectiveData;
    /// <summary>
    /// Next free position in _hasObjectiveData. checkIfCurrentObjectiveExist moves it forward, and
    /// a failed detail search moves it back by one.
    /// </summary>
    int _hasObjectiveNumber;

    /// Modes whose detail flags were backed up this round, each before its first pick.
    List<string> _backedUpModes = new List<string>();

    //Instance object
    public static ObjectiveScript instance { get; set; }


    /// <summary>
    /// Awake must run before CurrentObjectives, which relies on _objectiveData and on the objective
    /// texts copied here. The three canvas fields must be assigned, because they are read at once.
    /// </summary>
    void Awake()
    {
        instance = this;

        //Save data reference
        _objectiveData = GetComponent<SaveObjectiveData>();
        teamGift = canvas_teamGift.GetComponent<FreeTeamGift>();
        sixGift = canvas_sixGift.GetComponent<ObjectiveSixes>();
        overthrowGift = canvas_overthrowGift.GetComponent<ObjectiveOverthrow>();

        _objectiveTimer = GetComponent<ObjectiveTimer>();

        // Runs on every Awake. The texts are copied each time, but the flag strings are seeded
        // only while AssignedDetails is 0.
        AssignObjectiveText();
    }

    public void StartTimer_Objective()
    {
        _objectiveTimer.StartObjectiveTimer();
    }


    //Assign text to particular empty object
    void AssignObjectiveText()
    {
        // Each mode's objectives take their display text and detail position from
        // UIObjectiveTextDetails by index. So every mode needs at least as many objectives as
        // UIObjectiveTextDetails has entries.
        for (int f = 0; f < DifficultiesMode.Length; f++)
        {
            Objectives currentObjective = DifficultiesMode[f];
            // details is built up across all objectives of a mode and not reset for each one. The
            // stored string therefore ends with one '0' per detail of every objective: detail
            // counts 3 and 2 store "000" and then "00000". SaveDetails indexes this string by that
            // running count.
            string details=string.Empty;

            for (int h = 0; h < UIObjectiveTextDetails.Length; h++)
            {
                currentObjective.objectives[h].displayText = UIObjectiveTextDetails[h].displayText;
                currentObjective.objectives[h].detailPlace = UIObjectiveTextDetails[h].detailPlace;

                if (PlayerPrefs.GetInt("AssignedDetails", 0) == 0)
                { 
                    if (currentObjective.objectives[h].details.Length > 0)
                    {
                        for (int l = 0; l < currentObjective.objectives[h].details.Length; l++)
                        {
                            details += "0";
                        }
                    }
                    // Rewritten after each objective with a longer string. Only the last write,
                    // which covers all the mode's objectives, remains.
                    PlayerPrefs.SetString(currentObjective.modeName + "ObjectiveDetails", details);
                }
            }
        }
        // The flag is raised after the loop, so the strings are seeded once and later runs keep
        // the details already marked as used.
        if (PlayerPrefs.GetInt("AssignedDetails", 0) == 0)
        {
            PlayerPrefs.SetInt("AssignedDetails", 1);
        }
    }


    //Contains code for saving the objectives and switching current objective to next
    public void CurrentObjectives()
    {
        //Seting up default values
        _hasObjectiveData = new int[]{ 90,90,90,90};
        // Starting a new round: no index is reserved, and every mode will be backed up again
        // before its first flag change.
        _hasObjectiveNumber = 0;
        _backedUpModes.Clear();

        //get current level and set objective completion as false
        int current = PlayerPrefs.GetInt("Objective_currentLevel", 1);

        //Checks if all objectives are complete then increase the level
        if (PlayerPrefs.GetInt("Objective1_Complete", 0) == 1 && PlayerPrefs.GetInt("Objective2_Complete", 0) == 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 1)
        {
            // All three objectives are complete, so the level goes up and its analytics event is
            // due again. The flag strings are kept, so details used in the finished round stay
            // marked.
            current++;
            PlayerPrefs.SetInt("Objective_currentLevel", current);
            PlayerPrefs.SetInt("Objective_SendAnalytics", 0);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("tempObjectiveDone", 0) == 1)//revert the object if temp objective is don
        {
        // A round was set up earlier (tempObjectiveDone is written at the end of this method) but
        // not finished. Each mode of the current level gets back the string SaveDetails copied
        // before marking, so details picked in the unfinished round become available again.
        for (int c = 0; c < DifficultiesMode.Length; c++)
        {
            // Level is indexed by level number minus one, so level 1 reads Level[0].
            if (Level[current - 1].Objective1 == DifficultiesMode[c].mode)
            {
                string r = PlayerPrefs.GetString("temp" + DifficultiesMode[c].modeName + "ObjectiveDetails", string.Empty);
                PlayerPrefs.SetString(DifficultiesMode[c].modeName + "ObjectiveDetails", r);
            }
            if (Level[current - 1].Objective2 == DifficultiesMode[c].mode)
            {
                string r = PlayerPrefs.GetString("temp" + DifficultiesMode[c].modeName + "ObjectiveDetails", string.Empty);
                PlayerPrefs.SetString(DifficultiesMode[c].modeName + "ObjectiveDetails", r);
            }
            if (Level[current - 1].Objective3 == DifficultiesMode[c].mode)
            {
                string r = PlayerPrefs.GetString("temp" + DifficultiesMode[c].modeName + "ObjectiveDetails", string.Empty);
                PlayerPrefs.SetString(DifficultiesMode[c].modeName + "ObjectiveDetails", r);
            }
        }
      }

        // Sends the event once per level. Only the level-up branch above clears this flag again.
        if (PlayerPrefs.GetInt("Objective_SendAnalytics", 0) == 0)
        {
            SendAnalytics(current);
            PlayerPrefs.SetInt("Objective_SendAnalytics", 1);
        }

        //Make sure that the remaining data form previous event's are deleted
        _objectiveData.ResetAllGameData();

        // Reads the level back from PlayerPrefs, which holds the raised value if the level-up
        // branch ran.
        int currentLevel =  PlayerPrefs.GetInt("Objective_currentLevel",1);
        currentLevelObjective = currentLevel;

        // Text length of each of the three slots, used by the sort further down.
        int[] size = new int[3];
        // Only the first mode that matches Objective1 is used; the break at the end of the block
        // ends the search.
        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            if (Level[currentLevel - 1].Objective1 == DifficultiesMode[i].mode)
            {
                int hasObjective=1;

                //Initializing variables
                int hasObjectDetails=1, j =0;

                //Contains current objective data
                ObjectivesData currentObjective;

                // A random objective and detail are the starting choice if no objective is
                // introduced at this level.
                int objectiveNum = Random.Range(0, DifficultiesMode[i].objectives.Length);
                currentObjective = DifficultiesMode[i].objectives[objectiveNum];

                int objectiveDetailNum = Random.Range(0, currentObjective.details.Length);

                //Calculate teh probability for finding out the uncompleted objectives and set it.
                for (int h = 0; h < DifficultiesMode[i].objectives.Length; h++)
                {
                    if (DifficultiesMode[i].objectives[h].limit == currentLevel)
                    {
                        // Returns 2 and reserves index h if the objective is unlocked and no other
                        // slot holds that index.
                        hasObjective = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[h], currentLevel, h);
                        objectiveNum = h;
                        currentObjective = DifficultiesMode[i].objectives[h];
                        objectiveDetailNum = Random.Range(0, currentObjective.details.Length);

                        if(hasObjective == 2)
                        {
                            // SaveDetails returns 1 when the drawn detail is already marked as
                            // used. Another detail is then drawn, up to details.Length tries,
                            // counted by j.
                            while(hasObjectDetails == 1)
                            {
                                hasObjectDetails = SaveDetails(DifficultiesMode[i], objectiveNum, objectiveDetailNum);
                                if(hasObjectDetails == 1)
                                {
                                    j++;
                                    objectiveDetailNum = Random.Range(0, currentObjective.details.Length);
                                    if(j >= currentObjective.details.Length)
                                    {
                                        hasObjective = 1;
                                        hasObjectDetails = 2;
                                        // Out of tries: the reservation is undone by moving the
                                        // counter back and refilling the slot with 90, and the
                                        // objective counts as rejected.
                                        _hasObjectiveData[--_hasObjectiveNumber] = 90;
                                    }
                                }
                                else
                                {
                                    hasObjectDetails = 2;
                                }
                            }

                        }

                        // Stops at the first newly introduced objective that has a usable detail.
                        if (hasObjective == 2)
                            break;
                    }                
                }

                // Keeps drawing random objectives of the mode until one is unlocked at this level
                // and not held by another slot.
                while (hasObjective == 1)
                {
                    hasObjective = checkIfCurrentObjectiveExist(currentObjective, currentLevel,objectiveNum);
                    objectiveDetailNum = Random.Range(0, currentObjective.details.Length);
                    if(hasObjective == 2)
                    {
                        while (hasObjectDetails == 1)
                        {
                            hasObjectDetails = SaveDetails(DifficultiesMode[i], objectiveNum, objectiveDetailNum);
                            if (hasObjectDetails == 1)
                            {
                                j++;
                                objectiveDetailNum = Random.Range(0, currentObjective.details.Length);
                                if (j >= currentObjective.details.Length)
                                {
                                    hasObjective = 1;
                                    hasObjectDetails = 2;
                                    _hasObjectiveData[--_hasObjectiveNumber] = 90;
                                }
                            }
                            else
                            {
                                hasObjectDetails = 2;
                            }
                        }
                    }
                    if(hasObjective == 1)
                    {
                        // Rejected, so another objective index of the same mode is drawn.
                        objectiveNum = Random.Range(0, DifficultiesMode[i].objectives.Length);
                        currentObjective = DifficultiesMode[i].objectives[objectiveNum];
                    }
                }

                //Give the objective details
                int tempDetail = PlayerPrefs.GetInt("highscore", 0); ;
                // The target starts as the stored high score and is replaced by the drawn detail
                // when the objective has details.
                if (currentObjective.details.Length != 0)
                {
                    tempDetail = currentObjective.details[objectiveDetailNum];
                }

                // detailPlace is the character position where the target is inserted, followed by
                // a space. Text "Score runs" with detailPlace 6 and target 30 becomes "Score 30
                // runs".
                if (currentObjective.detailPlace != 0)
                {
                    newObjectives[0].tempString = currentObjective.displayText.Insert(currentObjective.detailPlace, tempDetail + " ");

                }
                else
                {
                    // With detailPlace 0 the text is shown unchanged and the target is always the
                    // high score.
                    newObjectives[0].tempString = currentObjective.displayText;
                    tempDetail = PlayerPrefs.GetInt("highscore", 0);
                }

                // This length decides where the slot ends up in the shortest-first order.
                size[0] = newObjectives[0].tempString.Length;

                //Get object number of current objective
                newObjectives[0].tempObjectiveNum = objectiveNum;

                //Get detail of current objective
                newObjectives[0].tempDetail = tempDetail;

                //Only one of the mode objective is taken
                break;
            }
             
        }

        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            // Same selection as the first slot, for the mode named by Objective2. An index
            // reserved by the first slot is rejected, because _hasObjectiveData is shared.
            if (Level[currentLevel -1].Objective2 == DifficultiesMode[i].mode)
            {
                //Initializing variables
                ObjectivesData currentObjective2;
                int hasObjectiveData2=1, hasObjectDetails2=1, j2 =0;


                int objectiveNum2 = Random.Range(0, DifficultiesMode[i].objectives.Length);
                currentObjective2 = DifficultiesMode[i].objectives[objectiveNum2];

                int objectiveDetailNum2 = Random.Range(0, currentObjective2.details.Length);

              
                // Objectives newly unlocked at this level are tried first here as well.
                for (int h = 0; h < DifficultiesMode[i].objectives.Length; h++)
                {
                    if(DifficultiesMode[i].objectives[h].limit == currentLevel)
                    {
                        hasObjectiveData2 = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[h], currentLevel, h);
                        objectiveNum2 = h;
                        currentObjective2 = DifficultiesMode[i].objectives[h];
                        objectiveDetailNum2 = Random.Range(0, currentObjective2.details.Length);

                        if (hasObjectiveData2 == 2)
                        {
                            while (hasObjectDetails2 == 1)
                            {
                                hasObjectDetails2 = SaveDetails(DifficultiesMode[i], objectiveNum2, objectiveDetailNum2);
                                if (hasObjectDetails2 == 1)
                                {
                                    j2++;
                                    objectiveDetailNum2 = Random.Range(0, currentObjective2.details.Length);
                                    if (j2 >= currentObjective2.details.Length)
                                    {
                                        hasObjectiveData2 = 1;
                                        hasObjectDetails2 = 2;
                                        // Frees the reservation made for this objective when none
                                        // of its drawn details could be used.
                                        _hasObjectiveData[--_hasObjectiveNumber] = 90;
                                    }
                                }
                                else
                                {
                                    hasObjectDetails2 = 2;
                                }
                            }
                        }

                        if (hasObjectiveData2 == 2)
                            break;
                    }
                }

                // Random draws within the mode until an objective is accepted.
                while (hasObjectiveData2 == 1)
                {
                    hasObjectiveData2 = checkIfCurrentObjectiveExist(currentObjective2, currentLevel, objectiveNum2);
                    objectiveDetailNum2 = Random.Range(0, currentObjective2.details.Length);
                    if (hasObjectiveData2 == 2)
                    {
                        while (hasObjectDetails2 == 1)
                        {
                            hasObjectDetails2 = SaveDetails(DifficultiesMode[i], objectiveNum2, objectiveDetailNum2);
                            if (hasObjectDetails2 == 1)
                            {
                                j2++;
                                objectiveDetailNum2 = Random.Range(0, currentObjective2.details.Length);
                                if (j2 >= currentObjective2.details.Length)
                                {
                                    hasObjectiveData2 = 1;
                                    hasObjectDetails2 = 2;
                                    _hasObjectiveData[--_hasObjectiveNumber] = 90;
                                }
                            }
                            else
                            {
                                hasObjectDetails2 = 2;
                            }
                        }
                    }

                    if(hasObjectiveData2 == 1)
                    {
                        objectiveNum2 = Random.Range(0, DifficultiesMode[i].objectives.Length);
                        currentObjective2 = DifficultiesMode[i].objectives[objectiveNum2];
                    }
                }

                // The target starts as the high score unless the objective has details.
                int tempDetail2 = PlayerPrefs.GetInt("highscore", 0);;
                if (currentObjective2.details.Length != 0)
                {
                    tempDetail2 = currentObjective2.details[objectiveDetailNum2];
                }

                if (currentObjective2.detailPlace != 0)
                {
                    // Inserts the target at detailPlace, as for the first slot.
                    newObjectives[1].tempString = currentObjective2.displayText.Insert(currentObjective2.detailPlace, tempDetail2 + " ");

                }
                else
                {
                    newObjectives[1].tempString = currentObjective2.displayText;
                    tempDetail2 = PlayerPrefs.GetInt("highscore", 0);
                }

                size[1] = newObjectives[1].tempString.Length;

                newObjectives[1].tempObjectiveNum = objectiveNum2;
                newObjectives[1].tempDetail = tempDetail2;

                break;
            }
        }

        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            // Same selection for Objective3. By now up to two indices are reserved, so this slot
            // gets an index that differs from both.
            if (Level[currentLevel - 1].Objective3 == DifficultiesMode[i].mode)
            {
                //Initializing variables
                int hasObjectiveData3=1;
                ObjectivesData currentObjective3;
                int hasObjectDetails3=1, j3 =0;

                int objectiveNum3 = Random.Range(0, DifficultiesMode[i].objectives.Length);
                currentObjective3 = DifficultiesMode[i].objectives[objectiveNum3];


                int objectiveDetailNum3 = Random.Range(0, currentObjective3.details.Length);

                for (int h = 0; h < DifficultiesMode[i].objectives.Length; h++)
                {
                    if (DifficultiesMode[i].objectives[h].limit == currentLevel)
                    {
                        // Reserves the newly unlocked objective if no earlier slot holds its
                        // index.
                        hasObjectiveData3 = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[h], currentLevel, h);
                        objectiveNum3 = h;
                        currentObjective3 = DifficultiesMode[i].objectives[h];
                        objectiveDetailNum3 = Random.Range(0, currentObjective3.details.Length);

                        //Check if the last selected critearia exists
                        //Save all the objetive detail which has this objective to find the not completed objective and save it 
                        if (hasObjectiveData3 == 2)
                        {
                            while (hasObjectDetails3 == 1)
                            {
                                hasObjectDetails3 = SaveDetails(DifficultiesMode[i], objectiveNum3, objectiveDetailNum3);
                                if (hasObjectDetails3 == 1)
                                {
                                    j3++;
                                    objectiveDetailNum3 = Random.Range(0, currentObjective3.details.Length);
                                    //If we dont have all the objective which has this objective then go for another objective
                                    if (j3 >= currentObjective3.details.Length)
                                    {
                                        hasObjectiveData3 = 1;
                                        hasObjectDetails3 = 2;
                                        _hasObjectiveData[--_hasObjectiveNumber] = 90;

                                    }
                                }
                                else
                                {
                                    hasObjectDetails3 = 2;
                                }
                            }
                        }

                        if (hasObjectiveData3 == 2)
                            break;
                    }
                }

                while (hasObjectiveData3 == 1)
                {
                    // Random fallback, as for the other two slots.
                    hasObjectiveData3 = checkIfCurrentObjectiveExist(currentObjective3, currentLevel, objectiveNum3);
                    objectiveDetailNum3 = Random.Range(0, currentObjective3.details.Length);
                    if (hasObjectiveData3 == 2)
                    {
                        while (hasObjectDetails3 == 1)
                        {
                            hasObjectDetails3 = SaveDetails(DifficultiesMode[i], objectiveNum3, objectiveDetailNum3);
                            if (hasObjectDetails3 == 1)
                            {
                                j3++;
                                objectiveDetailNum3 = Random.Range(0, currentObjective3.details.Length);
                                if (j3 >= currentObjective3.details.Length)
                                {
                                    hasObjectiveData3 = 1;
                                    hasObjectDetails3 = 2;
                                    _hasObjectiveData[--_hasObjectiveNumber] = 90;
                                }
                            }
                            else
                            {
                                hasObjectDetails3 = 2;
                            }
                        }
                    }
                    if(hasObjectiveData3 == 1)
                    {
                        objectiveNum3 = Random.Range(0, DifficultiesMode[i].objectives.Length);
                        currentObjective3 = DifficultiesMode[i].objectives[objectiveNum3];
                    }
                }

                // Target defaults to the high score, as in the other slots.
                int tempDetail3 = PlayerPrefs.GetInt("highscore", 0);; 
                if (currentObjective3.details.Length != 0)
                {
                    tempDetail3 = currentObjective3.details[objectiveDetailNum3];
                }

                if (currentObjective3.detailPlace != 0)
                {
                    newObjectives[2].tempString = currentObjective3.displayText.Insert(currentObjective3.detailPlace, tempDetail3 + " ");

                }
                else
                {
                    newObjectives[2].tempString = currentObjective3.displayText;
                    tempDetail3 = PlayerPrefs.GetInt("highscore", 0);
                }
                // Third length for the sort.
                size[2] = newObjectives[2].tempString.Length;

                newObjectives[2].tempObjectiveNum = objectiveNum3;
                newObjectives[2].tempDetail = tempDetail3;

                break;
            }
        }

        // Sorts the slots by text length, shortest first, and keeps newObjectives in step with it. Lengths
        // 20, 12, 15 become 12, 15, 20, so Objective1 holds the shortest text.
        for (int  i = 0; i < size.Length; i++)
        {
            // With three entries, three passes of adjacent swaps are enough to finish the order.
            for (int  j = 0; j < size.Length - 1; j++)
            {
                if(size[j] > size[j + 1])
                {
                    int x = size[j+ 1];
                    SortData x1 = newObjectives[j + 1];

                    size[j + 1] = size[j];
                    newObjectives[j + 1] = newObjectives[j];

                    size[j] = x;
                    newObjectives[j] = x1;
                }
            }
        }


        //Set PlayrerPrefs varibales
        for (int i = 1; i < newObjectives.Length + 1; i++)
        {
            // Entry i-1 of the sorted array is stored under Objective i, so Objective1_String
            // holds the shortest text. _Details is the target that CompleteFirstObjective divides
            // by, _Number is the objective index, and _Complete is cleared for the new round.
            PlayerPrefs.SetString(string.Concat("Objective", i.ToString(),"_String"), string.Empty+ newObjectives[i-1].tempString);
            PlayerPrefs.SetInt(string.Concat("Objective", i.ToString(), "_Details"), newObjectives[i - 1].tempDetail);
            PlayerPrefs.SetInt(string.Concat("Objective", i.ToString(), "_Number"), newObjectives[i - 1].tempObjectiveNum);
            PlayerPrefs.SetInt(string.Concat("Objective", i.ToString(), "_Complete"), 0);
        }

        // The gift name stays empty for any reward type not listed below.
        string giftName = string.Empty;
        //Set reward data
        if (Level[currentLevel - 1].Reward == Rewards.NewTeams)
        {
            giftName = "REWARD : NEW TEAM";
        }
        else if(Level[currentLevel - 1].Reward == Rewards.PerfectRunCount)
        {
            giftName = "REWARD : SIX METER UPGRADE";
        }
        else if(Level[currentLevel - 1].Reward == Rewards.OverthrowsPercentage)
        {
            giftName = "REWARD : INCREASE OVERTHROW CHANCES";
        }

        PlayerPrefs.SetString("Objective_GiveGiftName", giftName);

        //Make sure not to repet the gift
        PlayerPrefs.SetInt("Objective_GiveGift", 0);
        // Marks that a round is set up. The next call then restores the flag strings unless all
        // three objectives were completed.
        PlayerPrefs.SetInt("tempObjectiveDone", 1);
        PlayerPrefs.SetInt("Objective_starts", 1);
    }



    //calls the giftbox
    public void ObjectiveReward()
    {
        // The stored level only rises on the next CurrentObjectives call after all three
        // objectives are complete. So a call made before that gives the finished level's reward.
        int currentLevel = PlayerPrefs.GetInt("Objective_currentLevel", 1);

        if(Level[currentLevel -1].Reward == Rewards.NewTeams)
        {
            teamGift.OnPressedObjectiveReward();
        }
        else if(Level[currentLevel - 1].Reward == Rewards.OverthrowsPercentage)
        {
            // The amount is written to PlayerPrefs before the gift's button handler runs.
            PlayerPrefs.SetInt("ObjectiveRewad_Overthrow", Level[currentLevel - 1].RewardData);
            overthrowGift.OnRewarButtonPressed();
        }
        else if (Level[currentLevel - 1].Reward == Rewards.PerfectRunCount)
        {
            PlayerPrefs.SetInt("ObjectiveRewad_Sixes", Level[currentLevel - 1].RewardData);
            sixGift.OnRewarButtonPressed();
        }
    }

    //Completes the 1st Objective once it completes the objectives
    public string[] CompleteFirstObjective()
    {
        // Each entry stays empty unless its objective is found complete on this call.
        string[] tempString = new string[3];

        tempString[0] = string.Empty;
        tempString[1] = string.Empty;
        tempString[2] = string.Empty;

        // Progress ratio is Objective1_Data divided by the target, with a target of 0 treated as
        // 1. Data 35 against target 30 gives about 1.17, which counts as done; 29 gives about
        // 0.97.
        float o1 = PlayerPrefs.GetInt("Objective1_Data", 0) / (float)((PlayerPrefs.GetInt("Objective1_Details", 0) == 0) ? 1 : PlayerPrefs.GetInt("Objective1_Details", 0));
        float o2 = PlayerPrefs.GetInt("Objective2_Data", 0) / (float)((PlayerPrefs.GetInt("Objective2_Details", 0) == 0) ? 1 : PlayerPrefs.GetInt("Objective2_Details", 0));
        float o3 = PlayerPrefs.GetInt("Objective3_Data", 0) / (float)((PlayerPrefs.GetInt("Objective3_Details", 0) == 0) ? 1 : PlayerPrefs.GetInt("Objective3_Details", 0));

        // The _Complete check means each objective's text is returned only once, on the call that
        // first finds it done.
        if (o1 >= 1 && PlayerPrefs.GetInt("Objective1_Complete", 0) == 0)
        {
            tempString[0] = PlayerPrefs.GetString("Objective1_String", string.Empty);
            PlayerPrefs.SetInt("Objective1_Complete", 1);
        }
        if (o2 >= 1 && PlayerPrefs.GetInt("Objective2_Complete", 0) == 0)
        {
            tempString[1] = PlayerPrefs.GetString("Objective2_String", string.Empty);
            PlayerPrefs.SetInt("Objective2_Complete", 1); 
        }
        if (o3 >= 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 0)
        {
            tempString[2] = PlayerPrefs.GetString("Objective3_String", string.Empty);
            PlayerPrefs.SetInt("Objective3_Complete", 1);

        }
        // When all three targets are reached, Objective_finger is set only the first time, guarded
        // by unlockedFirstObjective.
        if (o1 >= 1 && o2 >= 1 && o3 >= 1 && PlayerPrefs.GetInt("unlockedFirstObjective",0) == 0)
        {
            PlayerPrefs.SetInt("Objective_finger", 1);
            PlayerPrefs.SetInt("unlockedFirstObjective", 1);
        }
        return tempString;
    }


    //Save Details for current objective if not exist maintain it else return 2
    int SaveDetails(Objectives currentObjective, int objectiveNum, int objectivedetailNum)
    {
        // placeNum counts the details of every objective before objectiveNum, plus details 0 to
        // objectivedetailNum of objectiveNum. This gives a 1-based position in the flag string.
        // With detail counts 3 and 2, objective 1 detail 0 gives 4, which is character index 3.
        int placeNum = 0;
        for(int i =0;i<currentObjective.objectives.Length;i++)
        {
            if (i <= objectiveNum)
            {
                for (int j = 0; j < currentObjective.objectives[i].details.Length; j++)
                {
                    if (i == objectiveNum && j > objectivedetailNum)
                    {
                        break;
                    }
                    placeNum++;
                }
            }
            else
                break;
        }

        // The flag string that AssignObjectiveText seeded, one character per detail of the mode.
        string str = PlayerPrefs.GetString(string.Concat(currentObjective.modeName, "ObjectiveDetails"));

        // A copy is kept before the round's first change, so CurrentObjectives can restore it if
        // the round is not completed.
        if (!_backedUpModes.Contains(currentObjective.modeName))
        {
            _backedUpModes.Add(currentObjective.modeName);
            PlayerPrefs.SetString(string.Concat("temp", currentObjective.modeName, "ObjectiveDetails"), str);
        }
        // An objective with no details has no flag to mark.
        if (currentObjective.objectives[objectiveNum].details.Length == 0)
        {
            return 2;
        }
        // '1' means an earlier round already used this detail, so the caller must draw again.
        if (str[placeNum - 1] == '1')
        {
            return 1;
        }
        else
        {
            // Replaces the character at placeNum - 1 with '1' and saves it. The detail stays
            // marked unless CurrentObjectives restores the backup.
            str = str.Remove(placeNum - 1, 1);
            str = str.Insert(placeNum - 1, "1");
            PlayerPrefs.SetString(string.Concat(currentObjective.modeName, "ObjectiveDetails"), str);
            return 2;
        }
    }

    //Check if the current objective exist or not.
    //Dont consider objective with same number
    int checkIfCurrentObjectiveExist(ObjectivesData data, int currentLevel, int objectiveNumber)
    {
        // Return 1 means rejected and 2 means accepted. An objective whose limit is above the
        // current level is still locked.
        if (data.limit > currentLevel)
            return 1;
        // Indices are compared whatever their mode, since all slots share _hasObjectiveData.
        for (int i = 0; i < _hasObjectiveData.Length; i++)
        {
            if (objectiveNumber == _hasObjectiveData[i])
                return 1;
        }
        // Accepting reserves the index. The caller undoes this with --_hasObjectiveNumber if no
        // detail can be saved.
        _hasObjectiveData[_hasObjectiveNumber] = objectiveNumber;
        _hasObjectiveNumber++;
        return 2;
    }


    /// <summary>
    /// Sends the ObjectiveLevel event for levels 1 to 20, each with the value -10f. Any other level
    /// sends nothing.
    /// </summary>
    void SendAnalytics(int n)
    {
        switch (n)
        {
            case 1: 
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_1, -10f);
                break;
            case 2:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_2, -10f);
                break;
            case 3: 
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_3, -10f);
                break;
            case 4: 
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_4, -10f);
                break;
            case 5:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_5, -10f);
                break;
            case 6:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_6, -10f);
                break;
            case 7:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_7, -10f);
                break;
            case 8:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_8, -10f);
                break;
            case 9:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_9, -10f);
                break;
            case 10:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_10, -10f);
                break;
            case 11:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_11, -10f);
                break;
            case 12:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_12, -10f);
                break;
            case 13:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_13, -10f);
                break;
            case 14:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_14, -10f);
                break;
            case 15:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_15, -10f);
                break;
            case 16:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_16, -10f);
                break;
            case 17:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_17, -10f);
                break;
            case 18:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_18, -10f);
                break;
            case 19:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_19, -10f);
                break;
            case 20:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_20, -10f);
                break;
            default:
                break;
        }
    }
}
