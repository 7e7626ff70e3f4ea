/*
 * Drives the objectives panel: on enable it either shows three objective rows with progress bars
 * read from PlayerPrefs, or, past level 20, hides them and shows a trophy. Awake caches every
 * child it later touches under SharePanel/Body. Each row is a five-slot array of row background,
 * number icon, label, green bar and black bar, and Reset, OnObjectiveCompletion and
 * ToggleComponents rely on that slot order. The reward button closes the panel and hands off to
 * ObjectiveScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIObjectiveScript : MonoBehaviour
{
    public Sprite tickImage;
    public GameObject tapButton;
    public GameObject settingButton;
    public GameObject storeButton;
    public GameObject leaderButton;
    public GameObject objectiveButton;

    /// <summary>
    /// Original number icons captured in Awake, so Reset can put them back after
    /// OnObjectiveCompletion swapped in the tick.
    /// </summary>
    Sprite objective1Image;
    Sprite objective2Image;
    Sprite objective3Image;
    Transform body;
    
  

    Text todayMissionText;
    Text timeLeftText;
    Transform[] objective1;
    Transform[] objective2;
    Transform[] objective3;
    Transform rewardButton;
    Transform trophy;
    Text trophyTopText;
    Text trophyTopText1;
    Text trophyDownText;
    Text rewardText;



    /// <summary>
    /// Lookups by child name; every name used below must exist under Body or the chained calls
    /// fail.
    /// </summary>
    void Awake()
    {
        body = transform.FindChild("SharePanel").FindChild("Body");
        todayMissionText = body.transform.FindChild("topText").GetComponent<Text>();
        timeLeftText = body.transform.FindChild("time").GetComponent<Text>();

        // Slot order is row, num, text, greenBar, blackBar; slot 2 is read as Text, the others as
        // Image.
        objective1 = new Transform[5];
        objective1[0] = body.transform.FindChild("objective1");
        objective1[1] = body.transform.FindChild("objective1").FindChild("num");
        objective1Image = objective1[1].GetComponent<Image>().sprite;
        objective1[2] = body.transform.FindChild("objective1").FindChild("text");
        objective1[3] = body.transform.FindChild("objective1").FindChild("greenBar");
        objective1[4] = body.transform.FindChild("objective1").FindChild("blackBar");

        objective2 = new Transform[5];
        objective2[0] = body.transform.FindChild("objective2");
        objective2[1] = body.transform.FindChild("objective2").FindChild("num");
        objective2Image = objective2[1].GetComponent<Image>().sprite;
        objective2[2] = body.transform.FindChild("objective2").FindChild("text");
        objective2[3] = body.transform.FindChild("objective2").FindChild("greenBar");
        objective2[4] = body.transform.FindChild("objective2").FindChild("blackBar");

        objective3 = new Transform[5];
        objective3[0] = body.transform.FindChild("objective3");
        objective3[1] = body.transform.FindChild("objective3").FindChild("num");
        objective3Image = objective3[1].GetComponent<Image>().sprite;
        objective3[2] = body.transform.FindChild("objective3").FindChild("text");
        objective3[3] = body.transform.FindChild("objective3").FindChild("greenBar");
        objective3[4] = body.transform.FindChild("objective3").FindChild("blackBar");

        rewardButton = body.transform.FindChild("rewardButton");
        rewardText = body.transform.FindChild("rewardText").GetComponent<Text>();


        trophy = body.transform.FindChild("trophy");
        trophyTopText = body.transform.FindChild("trophyTopText").GetComponent<Text>();
        trophyTopText1 = body.transform.FindChild("trophyTopText1").GetComponent<Text>();
        trophyDownText = body.transform.FindChild("trophyDownText").GetComponent<Text>();

        
    }

    /// <summary>
    /// Shows or hides the five main-menu buttons together; the open and close handlers flip them
    /// opposite to the panel.
    /// </summary>
    public void ToggleButtons(bool em)
    {
        tapButton.SetActive(em);
        settingButton.SetActive(em);
        storeButton.SetActive(em);
        leaderButton.SetActive(em);
        objectiveButton.SetActive(em);
    }

    public void ToggleComponents(bool em)
    {
        timeLeftText.enabled = em;
        todayMissionText.enabled = em;
        // Loops over objective1.Length, so all three arrays must keep the same five slots.
        for (int count = 0; count < objective1.Length; count++)
        {           
            if (count != 2)
            {
                objective1[count].transform.GetComponent<Image>().enabled = em;
                objective2[count].transform.GetComponent<Image>().enabled = em;
                objective3[count].transform.GetComponent<Image>().enabled = em;

            }
            else
            {
                objective1[count].transform.GetComponent<Text>().enabled = em;
                objective2[count].transform.GetComponent<Text>().enabled = em;
                objective3[count].transform.GetComponent<Text>().enabled = em;
            }
        }
        rewardButton.transform.GetComponent<Image>().enabled = em;
        rewardText.enabled = em;

        // Trophy parts get the inverse flag, so the trophy shows only while the objective parts
        // are hidden, and the other way round.
        trophy.transform.GetComponent<Image>().enabled = !em;
        trophyTopText.enabled = !em;
        trophyTopText1.enabled = !em;
        trophyDownText.enabled = !em;
    }

    /// <summary>
    /// Activation runs OnEnable, which rebuilds the panel from PlayerPrefs.
    /// </summary>
    public void ObjectiveOpenButton()
    {
        ToggleButtons(false);
        gameObject.SetActive(true);
    }

    public void ObjectiveCloseButton()
    {
        gameObject.SetActive(false);
        ToggleButtons(true);
    }

    void OnEnable()
    {
        // Level is read with default 1; levels up to 20 show objectives, anything higher shows
        // only the trophy.
        if (PlayerPrefs.GetInt("Objective_currentLevel", 1) <= 20)
        {
            ToggleComponents(true);
            // Reset runs before UpdateMeter so rows dimmed and ticked on an earlier opening start
            // clean, and only objectives still complete get the completed look again.
            UI_ObjectiveReset();
            UpdateUI();
            UpdateMeter();

        }
        else
        {
            ToggleComponents(false);
        }

    }

    void UpdateUI()
    {
        // Missing strings leave the labels blank; the reward label falls back to "UNLOCK REWARD".
        objective1[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective1_String", string.Empty);
        objective2[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective2_String", string.Empty);
        objective3[2].GetComponent<Text>().text = PlayerPrefs.GetString("Objective3_String", string.Empty);
        rewardText.text = PlayerPrefs.GetString("Objective_GiveGiftName", "UNLOCK REWARD");
    }

    /// <summary>
    /// Marks a finished row: row, icon, label and green bar drop to half alpha, the icon becomes
    /// the tick, the bar is set to full width and the black bar goes fully transparent.
    /// </summary>
    void OnObjectiveCompletion(Transform [] parts)
    {
        FadeImage(parts[0], 0.5f);
        FadeImage(parts[1], 0.5f);
        parts[1].GetComponent<Image>().sprite = tickImage;
        Color temp = parts[2].GetComponent<Text>().color;
        temp = new Color(temp.r, temp.g, temp.b, 0.5f);
        parts[2].GetComponent<Text>().color = temp;
        parts[3].transform.localScale = new Vector3(1f, 1f, 1f);
        FadeImage(parts[3], 0.5f);
        FadeImage(parts[4], 0f);
    }

    void UI_ObjectiveReset()
    {
        Reset(objective1, objective1Image);
        Reset(objective2, objective2Image);
        Reset(objective3, objective3Image);

        // Reward button starts dim and unclickable; UpdateMeter enables it only when all three
        // objectives are done.
        FadeImage(rewardButton, 0.5f);
        rewardButton.GetComponent<Button>().enabled = false;
    }

    void UpdateMeter()
    {
       
        // Read as ints but stored as floats so the divisions below are not integer divisions.
        float progress1 = PlayerPrefs.GetInt("Objective1_Data", 0);
        float progress2 = PlayerPrefs.GetInt("Objective2_Data", 0);
        float progress3 = PlayerPrefs.GetInt("Objective3_Data", 0);
        
        // Fill is progress over target, with a zero or missing target treated as 1: progress 3 of
        // target 10 gives 0.3; progress 1 with target 0 gives 1 and counts as complete.
        float fill1 = progress1 / (PlayerPrefs.GetInt("Objective1_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective1_Details", 0) : 1);
        float fill2 = progress2 / (PlayerPrefs.GetInt("Objective2_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective2_Details", 0) : 1);
        float fill3 = progress3 / (PlayerPrefs.GetInt("Objective3_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective3_Details", 0) : 1);

        // Fill becomes the green bar's X scale. Once a Complete flag is 1 the row stays complete
        // even if progress later drops, since nothing here clears the flag.
        if( fill1 < 1 && PlayerPrefs.GetInt( "Objective1_Complete", 0 ) == 0 )
        {
            objective1[3].transform.localScale = new Vector3(fill1, 1f, 1f);
        }
        else
        {
            PlayerPrefs.SetInt( "Objective1_Complete", 1 );
            OnObjectiveCompletion(objective1);
        }

        if (fill2 < 1 && PlayerPrefs.GetInt("Objective2_Complete", 0) == 0)
        {
            objective2[3].transform.localScale = new Vector3(fill2, 1f, 1f);
        }
        else
        {
            PlayerPrefs.SetInt("Objective2_Complete", 1);
            OnObjectiveCompletion(objective2);
        }

        if (fill3 < 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 0)
        {
            objective3[3].transform.localScale = new Vector3(fill3, 1f, 1f);
        }
        else
        {
            PlayerPrefs.SetInt("Objective3_Complete", 1);
            OnObjectiveCompletion(objective3);
        }

        // Reward is offered once all three flags are set and Objective_GiveGift is still 0;
        // ObjectiveRewardButton sets that key to 1, so while it stays 1 the button stays dim.
        if (PlayerPrefs.GetInt( "Objective1_Complete", 0 ) == 1 && 
            PlayerPrefs.GetInt( "Objective2_Complete", 0 ) == 1 && 
            PlayerPrefs.GetInt( "Objective3_Complete", 0 ) == 1 &&
            PlayerPrefs.GetInt("Objective_GiveGift", 0) == 0)
        {
            PlayerPrefs.SetInt("Objective_starts", 0);
            FadeImage(rewardButton, 1);
            rewardButton.GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Restores a row to its unstarted look: full alpha, its original number icon and an empty
    /// green bar with X scale 0.
    /// </summary>
    void Reset ( Transform[] parts, Sprite numSprite )
    {
        FadeImage(parts[0], 1);
        FadeImage(parts[1], 1);
        parts[1].GetComponent<Image>().sprite = numSprite;
        Color temp = parts[2].GetComponent<Text>().color;
        temp = new Color(temp.r, temp.g, temp.b, 1);
        parts[2].GetComponent<Text>().color = temp;
        parts[3].transform.localScale = new Vector3(0f, 1f, 1f);
        FadeImage(parts[3], 1);
        FadeImage(parts[4], 1);
    }

    /// <summary>
    /// Changes only the Image's alpha and keeps its RGB; the Transform must carry an Image.
    /// </summary>
    void FadeImage(Transform objBg, float alpha)
    {
        Color temp = objBg.GetComponent<Image>().color;
        temp = new Color(temp.r, temp.g, temp.b, alpha);
        objBg.GetComponent<Image>().color = temp;
    }

    /// <summary>
    /// The gift flag is written before deactivating, so UpdateMeter's reward check fails while the
    /// key stays 1.
    /// </summary>
    public void ObjectiveRewardButton()
    {
        PlayerPrefs.SetInt("Objective_GiveGift", 1);
        gameObject.SetActive(false);
        ObjectiveScript.instance.ObjectiveReward();
    }



}
