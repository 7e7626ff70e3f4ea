/*
 * Runs a prize screen that cycles team badges and then awards a randomly drawn team. Showing the
 * object starts a coroutine that flips the Prize image through store sprites until an end state
 * stops it. The paid path (SetState, CoinButton) spends 100 gold coins and ends in SecState, while
 * the objective path (OnPressedObjectiveReward) costs nothing and ends in SecState_ForObjective.
 * ChooseCurrentPrizes must run before either end state, because both read the currentTeam and
 * prizeSprite it sets. Both end states grant the team only if the player does not own it yet, and
 * always make it the selected batting team.
 */
using DG.Tweening;
using Soomla.Store;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class FreeTeamGift : MonoBehaviour, IFreeTeamGift
{
    TeamID currentTeam;

    Sprite prizeSprite;

    public Image Prize;
    public Text itemText;
    public Text TeamNameText;

    public Text RandomTextObject;
    string RandomText;

    public GameObject TossButton;
    public GameObject PlayButton;
    public GameObject CoinButtonObject;
    public GameObject ShareButton;
    public GameObject Txt1;
    public GameObject Txt2;
    public GameObject Txt3;
    public GameObject BackButton;
    int i = 1;
    float time = .05f;

    public GameObject panel;
    public GameObject PrizeObject;
    public GameObject PrizeShadow;
    public GameObject ObjBackButton;

    public GameObject canvas_cdUI;
    public GameObject tapButton;
    public GameObject settingButton;
    public GameObject storeButton;
    public GameObject leaderButton;
    public GameObject objectiveButton;
    public GameObject objectiveText;
    public GameObject ticker;

    /// <summary>
    /// Each enable starts a fresh badge-cycling coroutine. Deactivating the GameObject stops it,
    /// and both end states also stop it explicitly.
    /// </summary>
    void OnEnable()
    {
        RandomText = "GET READY FOR A NEW TEAM!";
        RandomTextObject.text = RandomText;
        Txt3.SetActive(true);
        StartCoroutine(ChangeTeam());
    }

    /// <summary>
    /// Shows or hides the main-screen controls around the objective reward. objectiveText is left
    /// out here because the callers set it separately.
    /// </summary>
    private void Objective_ToggleUI(bool em)
    {
        canvas_cdUI.SetActive(em);
        tapButton.SetActive(em);
        settingButton.SetActive(em);
        storeButton.SetActive(em);
        leaderButton.SetActive(em);
        objectiveButton.SetActive(em);
        ticker.SetActive(em);
    }

    /// <summary>
    /// Activating the object first triggers OnEnable when it was hidden, so the badge cycle is
    /// already running before any state is applied. All buttons are then hidden so each state turns
    /// on only what it needs. A value of -1 hides the screen again, and any unlisted value leaves
    /// it active with everything hidden.
    /// </summary>
    public void SetState(int n)
    {
        gameObject.SetActive(true);
        ToggleActivate(false);
        switch (n)
        {       
            case 1: 
                FirstState();
                return;
            case 2: 
                SecState();
                return;
            case 3:
                ThirdState();
                return;
            case -1:
                gameObject.SetActive(false);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Particles are switched through the shared TimeControl instance together with the buttons.
    /// </summary>
    void ToggleActivate(bool em)
    {
        TossButton.SetActive(em);
        PlayButton.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        CoinButtonObject.SetActive(em);
        ShareButton.SetActive(em);
        Txt1.SetActive(em);
        Txt2.SetActive(em);
        BackButton.SetActive(em);
    }

    /// <summary>
    /// Paid toss: the back-button state stays TEMP during the animation until SecState sets
    /// COIN_TOSS. The prize grows over 3 seconds, and SecState runs when the shadow tween
    /// completes, not the prize tween.
    /// </summary>
    public void CoinButton()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
        i = 1;
        time = .05f;
        TossButton.SetActive(false);
        // The 100-coin cost matches the balance check in SecState, which shows this button only
        // when at least 100 coins remain.
        StoreInventory.TakeItem("gold_coin", 100);
        Txt3.SetActive(false);
        PrizeObject.transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 3f);
        PrizeShadow.transform.DOScale(new Vector3(0.8f, 0.7f, 1f), 3f).OnComplete(SecState);
        SoundControl.instance.PlayClip(SoundList.CoinToss);
    }

    /// <summary>
    /// Maps a team index to the name a store sprite is expected to carry. 10000 and every value
    /// outside 1 to 64 fall back to YOU.
    /// </summary>
    public string GetTeamShortName(int t)
    {
        switch (t)
        {
            case 1: return "AFG";
            case 2: return "AUS";
            case 3: return "BAN";
            case 4: return "ENG";
            case 5: return "IND";
            case 6: return "IRE";
            case 7: return "NZ";
            case 8: return "PAK";
            case 9: return "SA";
            case 10: return "SCO";
            case 11: return "SL";
            case 12: return "UAE";
            case 13: return "WI";
            case 14: return "ZIM";
            case 15: return "CHE";
            case 16: return "DEL";
            case 17: return "KOL";
            case 18: return "PUN";
            case 19: return "MUM";
            case 20: return "BLR";
            case 21: return "RAJ";
            case 22: return "HYD";
            case 23: return "BMU";
            case 24: return "CAN";
            case 25: return "KEN";
            case 26: return "NAM";
            case 27: return "NLD";
            case 28: return "USA";
            case 29: return "AUS_ASHES";
            case 30: return "ENG_ASHES";
            case 31: return "ADE";
            case 32: return "BRI";
            case 33: return "HOB";
            case 34: return "MLR";
            case 35: return "MLS";
            case 36: return "PER";
            case 37: return "SY6";
            case 38: return "SYT";
            case 39: return "AUC";
            case 40: return "CNT";
            case 41: return "CD";
            case 42: return "KNI";
            case 43: return "OTA";
            case 44: return "WEL";
            case 45: return "HK";
            case 46: return "OMN";
            case 47: return "DF";
            case 48: return "DJ";
            case 49: return "EE";
            case 50: return "G";
            case 51: return "GG";
            case 52: return "H";
            case 53: return "KS";
            case 54: return "LF";
            case 55: return "LL";
            case 56: return "MP";
            case 57: return "NO";
            case 58: return "NS";
            case 59: return "SOM";
            case 60: return "SUSS";
            case 61: return "SUR";
            case 62: return "WS";
            case 63: return "YV";
            case 64: return "BB";
            case 10000: return "YOU";
            default: return "YOU";

        } 
    }

    /// <summary>
    /// Draws until the value is neither DEF nor NONE. If no sprite name matches the team's store
    /// name, prizeSprite keeps its previous value.
    /// </summary>
    void ChooseCurrentPrizes()
    {
        // Every enum value can come up because the integer Random.Range excludes its upper bound.
        // DEF and RemoveAds are redrawn, so the loop only ends if the enum has some other value.
        System.Array teamIds = Enum.GetValues(typeof(TeamID));
        TeamID team = (TeamID)teamIds.GetValue(Random.Range(0, teamIds.Length));
        while (team == TeamID.DEF || team == TeamID.RemoveAds)
        {
            team = (TeamID)teamIds.GetValue(Random.Range(0, teamIds.Length));
        }
        currentTeam = team;
        string storeName = TeamHandler.instance.GetTeamStoreName(team);

        // Linear search by exact name, where the first sprite whose name equals the store name
        // wins.
        List<Sprite> sprites = GUIControl.storeSprites;
        for (int i = 0; i < sprites.Count; i++)
        {
            if (sprites[i].name == storeName)
            {
                prizeSprite = sprites[i];
                break;
            }
        }
    }

    /// <summary>
    /// Steps the Prize image through indices 1 to 30 every 0.2 seconds with no exit. At 30 the
    /// counter is reset to 0 and then incremented, so the sequence goes 29, 30, 1. Only
    /// StopAllCoroutines or disabling the object ends it.
    /// </summary>
    IEnumerator ChangeTeam()
    {
        int i = 1;
        while(i <= 30)
        {
            string shortName = GetTeamShortName(i);
            List<Sprite> list = GUIControl.storeSprites;
            for(int j =0;j<list.Count;j++)
            {
                // An index with no sprite of that name leaves the previous image showing for
                // another tick.
                if(list[j].name == shortName)
                {
                    Prize.sprite = list[j];
                    break;
                }
            }
            
            if(i >= 30)
            {
                i = 0;
            }


            yield return new WaitForSeconds(.2f);
            i++;
        }
    }

    /// <summary>
    /// The prize is drawn here, before any toss, so SecState finds currentTeam and prizeSprite
    /// ready when the tween finishes.
    /// </summary>
    void FirstState()
    {
        PlayerPrefs.SetInt("TapSecTime", 1);
        PlayerPrefs.Save();
        ChooseCurrentPrizes();
        TossButton.SetActive(true);
        TossButton.transform.DOMoveY(Screen.height * .1f, .5f);
    }

    /// <summary>
    /// StopAllCoroutines must come before TakePrize. Otherwise the cycle would replace the prize
    /// sprite within 0.2 seconds.
    /// </summary>
    void SecState()
    {
        StopAllCoroutines();
        TakePrize();
        PrizeObject.transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutBounce);
        PrizeShadow.transform.DOScale(new Vector3(0.6f, 0.5f, 1f), 1f).SetEase(Ease.OutBounce);
        TimeControl.instance.ParticleToggle(true);
        Analytics.instance.SendEvent(AnalKeys.CoinTossed, -10f);
        SoundControl.instance.PlayClip(SoundList.NotOut);
        AndroidBackButton.instance.CurrentState = AndroidBackButton.COIN_TOSS;
        PlayButton.SetActive(true);
        ShareButton.SetActive(true);
        BackButton.SetActive(true);
        Txt1.SetActive(true);
        Txt2.SetActive(true);
        
        // Another toss costs 100 coins, so the option appears only when the balance can pay for
        // it.
        if (StoreInventory.GetItemBalance("gold_coin") >= 100)
        {
            CoinButtonObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same finish as SecState but without analytics, back-button state or the coin option. It
    /// shows the objective back button and hides the objective prompt.
    /// </summary>
    private void SecState_ForObjective()
    {
        StopAllCoroutines();
        TakePrize_Objective();
        PrizeObject.transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 1f).SetEase(Ease.OutBounce);
        PrizeShadow.transform.DOScale(new Vector3(0.6f, 0.5f, 1f), 1f).SetEase(Ease.OutBounce);
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.NotOut);
        Txt1.SetActive(true);
        Txt2.SetActive(true);
        ObjBackButton.SetActive(true);
        objectiveText.SetActive(false);
    }

    /// <summary>
    /// Replay: restarts the badge cycle, spends coins and starts the 3-second tween, then draws the
    /// new prize and hides the toss button that FirstState just showed. The draw still lands before
    /// SecState because the tween callback fires later.
    /// </summary>
    void ThirdState()
    {
        StartCoroutine(ChangeTeam());
        CoinButton();
        FirstState();
        TossButton.SetActive(false);
    }

    void TakePrize()
    {
        Prize.sprite = prizeSprite;
        // A team already owned (balance of 1 or more) is not granted again and shows TRY AGAIN?.
        // Either way, the drawn team becomes the selected batting team.
        if(StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam, false)) < 1)
        {
            StoreInventory.GiveItem(STI.GetTeamID(currentTeam, false), 1);
            // The first-unlock flag is written once, and nothing here resets it.
            if(PlayerPrefs.GetInt("unlockedFirstTeam") == 0)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 1);
                PlayerPrefs.Save();
            }
            
            Analytics.instance.SendTeamUnlockedEvent(TeamHandler.instance.GetTeamShortName(currentTeam));
            itemText.text = "NEW ITEM";
        }
        else
        {
            itemText.text = "TRY AGAIN?";
        }
        TeamNameText.text = TeamHandler.instance.GetTeamName(currentTeam);
        TeamHandler.instance.SelectBatsmenTeam(currentTeam);

    }

    /// <summary>
    /// Mirrors TakePrize and differs only in the text shown for a team that is already owned.
    /// </summary>
    private void TakePrize_Objective()
    {
        Prize.sprite = prizeSprite;
        if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam, false)) < 1)
        {
            StoreInventory.GiveItem(STI.GetTeamID(currentTeam, false), 1);
            if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 1);
                PlayerPrefs.Save();
            }

            Analytics.instance.SendTeamUnlockedEvent(TeamHandler.instance.GetTeamShortName(currentTeam));
            itemText.text = "NEW ITEM";
        }
        else
        {
            itemText.text = "BAD LUCK !!";
        }
        TeamNameText.text = TeamHandler.instance.GetTeamName(currentTeam);
        TeamHandler.instance.SelectBatsmenTeam(currentTeam);

    }

    /// <summary>
    /// Free reward: the main UI is hidden and activating the object starts the badge cycle. The
    /// prize is drawn before the tween starts, and no coins are taken.
    /// </summary>
    public void OnPressedObjectiveReward()
    {
        Objective_ToggleUI(false);
        gameObject.SetActive(true);
        objectiveText.SetActive(true);
        panel.SetActive(true);
        ChooseCurrentPrizes();
        ObjectiveRewardButton();

    }

    public void ObjectiveRewardButton()
    {
        i = 1;
        time = .05f;        
        Txt3.SetActive(false);
        PrizeObject.transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 3f);
        PrizeShadow.transform.DOScale(new Vector3(0.8f, 0.7f, 1f), 3f).OnComplete(SecState_ForObjective);
        SoundControl.instance.PlayClip(SoundList.CoinToss);
    }

    /// <summary>
    /// Undoes OnPressedObjectiveReward. Disabling the GameObject last also stops any coroutine
    /// still running.
    /// </summary>
    public void ObjectiveBackButton()
    {
        ToggleActivate(false);
        panel.SetActive(false);
        ObjBackButton.SetActive(false);
        Objective_ToggleUI(true);
        gameObject.SetActive(false);
    }
}
