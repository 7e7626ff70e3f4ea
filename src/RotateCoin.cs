/*
 * Runs a coin-toss prize screen: a random team and a random dive item slide in beside the coin,
 * the player pays 100 gold_coin to toss, and the winning side's prize is granted through
 * StoreInventory. SetState is the entry point; it hides every element, stops coroutines and kills
 * both tweens, then runs one state. FirstState picks the prizes and animates them in, SecState
 * tosses and awards, and ThirdState chains the two. The prize picks, the toss result and the two
 * DOTween sequences are fields shared across these steps, so SecState uses the prizes chosen by
 * the last FirstState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

public class RotateCoin : MonoBehaviour {
    public GameObject HeadH;

    public GameObject TailT;
    public GameObject TossButton;
    public GameObject PlayButton;

    public GameObject Prize1;
    public GameObject Prize2;

    public GameObject Shadow;

    public GameObject CoinButton;

    public GameObject ShareButton;
    public GameObject Txt1;
    public GameObject Txt2;

    public GameObject BackButton;

    public Text IDText;
    public Text TryOrNew;
    public Sprite sprite1;
    public Sprite sprite2;
    Sprite teamPrizeSprite;
    Sprite divePrizeSprite;


    /// <summary>
    /// tossSeq holds the spin animation; mainSeq holds the slide-in and later the winner's move,
    /// and is rebuilt each time, so both are killed before a new state starts.
    /// </summary>
    Sequence tossSeq;
    Sequence mainSeq;

    /// <summary>
    /// Set in SecState and read later in its OnComplete callback; true means the team prize in
    /// Prize1 wins, false the dive prize in Prize2.
    /// </summary>
    bool Head = false;

    /// <summary>
    /// Chosen by ChooseCurrentPrizes and used when granting and naming the prize.
    /// </summary>
    TeamID currentTeam;
    RetardedDiveID currentDive;

    /// <summary>
    /// Shows or hides every element at once, including the particles through TimeControl; SetState
    /// calls it with false so each state starts from a blank screen and turns on only what it
    /// needs.
    /// </summary>
    void ToggleActivate(bool em)
    {
        HeadH.SetActive(em);
        TailT.SetActive(em);
        TossButton.SetActive(em);
        PlayButton.SetActive(em);
        Prize1.SetActive(em);
        Prize2.SetActive(em);
        Shadow.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        CoinButton.SetActive(em);
        ShareButton.SetActive(em);
        Txt1.SetActive(em);
        Txt2.SetActive(em);
        BackButton.SetActive(em);
    }

    /// <summary>
    /// Picks new prizes and resets both prize images to sprite1 and sprite2, because SecState
    /// replaces the winner's image with the prize sprite.
    /// </summary>
    void FirstState()
    {
        ChooseCurrentPrizes();
        Prize1.GetComponent<Image>().sprite = sprite1;
        Prize2.GetComponent<Image>().sprite = sprite2;
        Shadow.SetActive(true);
        TossButton.SetActive(true);
        Prize1.SetActive(true);
        Prize2.SetActive(true);
        HeadH.SetActive(true);
        TailT.SetActive(true);
        transform.rotation = Quaternion.Euler(0,0,0);
        mainSeq = DOTween.Sequence();
        Shadow.transform.position = new Vector3(Shadow.transform.position.x, 12f, Shadow.transform.position.z);
        // Prizes start two screen widths off each side and slide to 15% and 85% of the width; on a
        // 1080-pixel-wide screen Prize1 moves from -2160 to 162 and Prize2 from 3240 to 918.
        Prize1.transform.position = new Vector3(-Screen.width * 2, Screen.height * 0.35f, 1);
         Prize2.transform.position = new Vector3(Screen.width+Screen.width * 2, Screen.height * 0.35f, 1);

        mainSeq.Join(Prize1.transform.DOMoveX(Screen.width * 0.15f,0.5f));
        mainSeq.Join(Prize2.transform.DOMoveX(Screen.width * 0.85f, 0.5f));

        mainSeq.Join(HeadH.transform.DOMoveX(Screen.width * 0.15f, 0.5f));
        mainSeq.Join(TailT.transform.DOMoveX(Screen.width * 0.85f, 0.5f));

        // Every tween here is joined, so they all run together and the slide-in lasts 0.5 s in
        // total.
        mainSeq.Join(transform.DOMoveY(6, 0.5f));
        mainSeq.Join(Shadow.transform.DOMoveY(5.75f, 0.5f));
        mainSeq.Join(TossButton.transform.DOMoveY(Screen.height * 0.1f, 0.5f));
        
    }

    /// <summary>
    /// Charges the toss, picks the outcome, plays the spin, waits for it, then moves the winning
    /// prize to the screen centre and grants it when that move completes.
    /// </summary>
    IEnumerator SecState()
    {

        // The toss costs 100 gold_coin, the same amount checked before the coin button is shown
        // again at the end.
        StoreInventory.TakeItem("gold_coin", 100);
        Prize1.SetActive(true);
        Prize2.SetActive(true);
        HeadH.SetActive(true);
        TailT.SetActive(true);
        Shadow.SetActive(true);
        TossButton.SetActive(false);
        // Gives 0 to 99, so values below 50 mean heads at even odds unless TutorialControl changes
        // the value through the ref argument.
        int HeadOrTail = Random.Range(0, 100);
        TutorialControl.instance.WinningTeam(ref HeadOrTail);
        Head = HeadOrTail < 50;
        int finalvalOfYrotation;
        int finalvalOfZRotation;
        int finalvalOfZRotation2;
        // The two outcomes differ only in the last angle, 1079 versus 899 degrees, which leaves
        // the coin 180 degrees apart so it rests on opposite faces.
        if (Head)
        {
            finalvalOfYrotation = 1079;
            finalvalOfZRotation = 719;
            finalvalOfZRotation2 = 1079;
        }
        else
        {
            finalvalOfYrotation = 1079;
            finalvalOfZRotation = 719;
            finalvalOfZRotation2 = 899;
        }
        // Stops the FirstState slide-in in case it is still running before the new sequence is
        // built.
        mainSeq.Kill();
        SoundControl.instance.PlayClip(SoundList.CoinToss);
        tossSeq = DOTween.Sequence();
        tossSeq.Join(transform.DORotate(new Vector3(finalvalOfYrotation, 0, 0), 1.5f).SetEase(Ease.OutCirc));

        tossSeq.Join(Shadow.transform.DOScale(new Vector3(0.62f, 0.56f, 1), 1.5f));
        tossSeq.Join(Shadow.transform.DOMoveY(4.8f, 1.5f));
        tossSeq.Join(Prize1.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 1.5f));
        tossSeq.Join(Prize2.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 1.5f));
        tossSeq.Join(transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 1.5f));
        tossSeq.Append(transform.DORotate(new Vector3(finalvalOfZRotation, 0, 0), 1.5f).SetEase(Ease.InCirc));
        tossSeq.Append(transform.DORotate(new Vector3(finalvalOfZRotation2, 0, 0), 0.5f).SetEase(Ease.InCirc));
        tossSeq.Join(transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f));
        tossSeq.Join(Shadow.transform.DOScale(new Vector3(1.25f, 1.12f, 1), 0.5f));
        tossSeq.Join(Shadow.transform.DOMoveY(5.75f, 0.5f));
        tossSeq.Join(Prize1.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.InCubic));
        tossSeq.Join(Prize2.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.InCubic));
        // The spin lasts 1.5 + 1.5 + 0.5 = 3.5 s, so waiting 4 s lets it finish before the coin is
        // hidden.
        yield return new WaitForSeconds(4);
        Shadow.SetActive(false);
        HeadH.SetActive(false);
        TailT.SetActive(false);
        // Moves the coin far above the view to hide it; deactivating this object instead would
        // stop this coroutine.
        gameObject.transform.position = new Vector3(0, 100, 14.5f);
        mainSeq = DOTween.Sequence();
        // The winning prize moves to the centre over 1 s and takes its prize sprite, while the
        // losing prize is hidden.
        if (Head)
        {
            mainSeq.Append(Prize1.transform.DOMove(new Vector3(Screen.width / 2, Screen.height / 2, 0), 1f).SetEase(Ease.InOutSine));
            Prize1.GetComponent<Image>().sprite = teamPrizeSprite;
            Prize2.SetActive(false);
        }
        else
        {
            mainSeq.Join(Prize2.transform.DOMove(new Vector3(Screen.width / 2, Screen.height / 2, 0), 1f).SetEase(Ease.InOutSine));
            Prize2.GetComponent<Image>().sprite = divePrizeSprite;
            Prize1.SetActive(false);
        }
        TimeControl.instance.ParticleToggle(true);
        Analytics.instance.SendEvent(AnalKeys.CoinTossed, -10);
        // Runs only if mainSeq finishes; SetState kills the sequence first, and a killed tween
        // does not call OnComplete, so a restarted screen grants nothing from the earlier toss.
        mainSeq.OnComplete(delegate ()
        {
            if (Head)
            {
                // A team already owned is not given again and the label reads TRY AGAIN? instead
                // of NEW ITEM, though the team is still selected for batting below.
                if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam)) < 1)
                {
                    StoreInventory.GiveItem(STI.GetTeamID(currentTeam), 1);
                    // The unlockedFirstTeam flag is written only while it is still 0, and saved at
                    // once.
                    if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0)
                    {
                        PlayerPrefs.SetInt("unlockedFirstTeam", 1);
                        PlayerPrefs.Save();
                    }
                    
                    Analytics.instance.SendTeamUnlockedEvent(TeamHandler.instance.GetTeamStoreName( currentTeam ) );
                    TryOrNew.text = "NEW ITEM";
                }
                else { TryOrNew.text = "TRY AGAIN?"; }
                IDText.text = GetTeamName(currentTeam);
                TeamHandler.instance.SelectBatsmenTeam(currentTeam);
            }
            else
            {
                // The dive prize is always granted, so this branch always shows NEW ITEM.
                TryOrNew.text = "NEW ITEM";
                StoreInventory.GiveItem(STI.GetRetardedDiveID(currentDive), 1);
                IDText.text = GetDiveName(currentDive);
            }
            SoundControl.instance.PlayClip(SoundList.NotOut);
            AndroidBackButton.instance.CurrentState = AndroidBackButton.COIN_TOSS;
            PlayButton.SetActive(true);
            ShareButton.SetActive(true);
            BackButton.SetActive(true);
            Txt1.SetActive(true);
            Txt2.SetActive(true);
            // The toss-again button appears only while at least 100 gold_coin remain, matching the
            // cost taken at the start of SecState.
            if (StoreInventory.GetItemBalance("gold_coin") >= 100)
            {
                CoinButton.SetActive(true);
            }
        });
    }

    IEnumerator ThirdState()//Plays the first and second state very rapidly
    {
        FirstState();
        TossButton.SetActive(false);
        // Waits 1.5 s, longer than the 0.5 s slide-in; the toss button stays hidden because the
        // toss then starts on its own.
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(SecState());
    }

    /// <summary>
    /// Maps each TeamID to the label shown after a team win; any value without a case, such as
    /// RemoveAds, falls to INDIA.
    /// </summary>
    public string GetTeamName(TeamID t)
    {
        switch (t)
        {
            case TeamID.Afghanistan: return "AFGHANISTAN";
            case TeamID.Australia: return "AUSTRALIA";
            case TeamID.Bangladesh: return "BANGLADESH";
            case TeamID.CSK: return "CHENNAI";
            case TeamID.DD: return "DELHI";
            case TeamID.England: return "ENGLAND";
            case TeamID.India: return "INDIA";
            case TeamID.Ireland: return "IRELAND";
            case TeamID.KKR: return "KOLKATA";
            case TeamID.KXIP: return "PUNJAB";
            case TeamID.MI: return "MUMBAI";
            case TeamID.NewZealand: return "NEW ZEALAND";
            case TeamID.Pakistan: return "PAKISTAN";
            case TeamID.RCB: return "BANGALORE";
            case TeamID.RR: return "RAJASTHAN";
            case TeamID.Scotland: return "SCOTLAND";
            case TeamID.SouthAfrica: return "SOUTH AFRICA";
            case TeamID.SRH: return "HYDERABAD";
            case TeamID.SriLanka: return "SRI LANKA";
            case TeamID.UAE: return "U.A.E.";
            case TeamID.WestIndies: return "WEST INDIES";
            case TeamID.Zimbabwe: return "ZIMBABWE";
            case TeamID.HongKong: return "HONG KONG";
            case TeamID.Oman: return "OMAN";
            case TeamID.BMU: return "BERMUDA";
            case TeamID.CAN: return "CANADA";
            case TeamID.KEN: return "KENYA";
            case TeamID.NAM: return "NAMIBIA";
            case TeamID.NLD: return "NETHERLANDS";
            case TeamID.USA: return "USA";
            case TeamID.Australia_Ashes: return "AUSTRALIA (ASHES)";
            case TeamID.England_Ashes: return "ENGLAND (ASHES)";
            case TeamID.AS: return "ADELAIDE";
            case TeamID.BH: return "BRISBANE";
            case TeamID.HH: return "HOBART";
            case TeamID.MR: return "MELBOURNE REN";
            case TeamID.MS: return "MELBOURNE ST";
            case TeamID.PS: return "PERTH";
            case TeamID.SS: return "SYDNEY 6";
            case TeamID.ST: return "SYDNEY TH";
            case TeamID.AA: return "AUCKLAND";
            case TeamID.CW: return "CANTERBURY";
            case TeamID.CDS: return "CENTRAL DISTRICT";
            case TeamID.NK: return "KNIGHTS";
            case TeamID.OV: return "OTAGO";
            case TeamID.WF: return "WELLINGTON";
            case TeamID.DF: return "DERBYSHIRE";
            case TeamID.DJ: return "DURHAM";
            case TeamID.EE: return "ESSEX";

            case TeamID.G: return "GLAMORGAN";
            case TeamID.GG: return "GLOUCESTERSHIRE";
            case TeamID.H: return "HAMPSHIRE";
            case TeamID.KS: return "KENT";

            case TeamID.LF: return "LEICESTERSHIRE";
            case TeamID.LL: return "LANCASHIRE";
            case TeamID.MP: return "MIDDLESEX";
            case TeamID.NO: return "NOTTINGHAMSHIRE";
            case TeamID.NS: return "NORTHAMPTONSHIRE";
            case TeamID.SOM: return "SOMERSET";
            case TeamID.SUSS: return "SUSSEX";
            case TeamID.SUR: return "SURREY";
            case TeamID.WS: return "WORCESTERSHIRE";
            case TeamID.YV: return "YORKSHIRE";
            case TeamID.BB: return "BIRMINGHAM";
            case TeamID.DEF: return "YOU";
            default: return "INDIA";

        }
    }

    /// <summary>
    /// Label for the won dive item; unmatched values show 2 DIVE.
    /// </summary>
    public string GetDiveName(RetardedDiveID t)
    {
        switch (t)
        {
            case RetardedDiveID.DIVE2: return "2 DIVE";
            case RetardedDiveID.DIVE3: return "3 DIVES";
            case RetardedDiveID.DIVE5: return "5 DIVES";
            default: return "2 DIVE";
        }
    }

    /// <summary>
    /// Gives the sprite name that ChooseCurrentPrizes looks up in the store sprite list; unmatched
    /// values use the x2 sprite.
    /// </summary>
    private string GetRetartedDiveSpriteName(RetardedDiveID t)
    {
        switch (t)
        {
            case RetardedDiveID.DIVE2: return "storeDive_x2";
            case RetardedDiveID.DIVE3: return "storeDive_x3";
            case RetardedDiveID.DIVE5: return "storeDive_x5";
            default: return "storeDive_x2";
        }
    }

    //STATES

    //First state just moves the prizes on screen
    //Second state tosses coin
    //Third state does them rapidly

    public void SetState(int n)
    {
        // Activates the object first so the coroutines below can start, then clears all elements,
        // coroutines and tweens left by any earlier state.
        gameObject.SetActive(true);
        ToggleActivate(false);
        StopAllCoroutines();
        KillAllSequences();
        switch (n)
        {
            case 1: FirstState(); break;
            case 2: StartCoroutine(SecState()); break;
            case 3: StartCoroutine(ThirdState()); break;
            // -1 closes the screen; any other unlisted number leaves it active but blank.
            case -1: gameObject.SetActive(false); break;
            default: break;
        }
    }

    /// <summary>
    /// The null checks cover the first call, before any sequence has been built.
    /// </summary>
    private void KillAllSequences()
    {
        if (tossSeq != null)
            tossSeq.Kill();
        if (mainSeq != null)
            mainSeq.Kill();

    }

    /// <summary>
    /// Picks the team and dive prize for the next toss and finds their sprites by name in
    /// GUIControl.storeSprites.
    /// </summary>
    private void ChooseCurrentPrizes()
    {
        System.Array teamValues = System.Enum.GetValues(typeof(TeamID));
        TeamID item = (TeamID)teamValues.GetValue(Random.Range(0, teamValues.Length));
        // Rerolls until the pick is neither DEF nor RemoveAds, so those two values are never
        // offered.
        while(item == TeamID.DEF || item == TeamID.RemoveAds)
        {
            item = (TeamID)teamValues.GetValue(Random.Range(0, teamValues.Length));
        }
        currentTeam = item;
        string teamSpriteName = TeamHandler.instance.GetTeamShortName(item);
        
        List<Sprite> spriteList = GUIControl.storeSprites;
        for (int i = 0; i<spriteList.Count;i++)
        {
            // If no sprite name matches, teamPrizeSprite keeps whatever it held before.
            if (spriteList[i].name == teamSpriteName)
            {
                
                teamPrizeSprite = spriteList[i];
                break;
            }
        }

        System.Array diveValues = System.Enum.GetValues(typeof(RetardedDiveID));
        // Every RetardedDiveID value can be chosen, with equal odds.
        RetardedDiveID dive = (RetardedDiveID)diveValues.GetValue(Random.Range(0, diveValues.Length));

        currentDive = dive;
        string diveSpriteName = GetRetartedDiveSpriteName(dive);

        for (int i = 0; i < spriteList.Count; i++)
        {
            if (spriteList[i].name == diveSpriteName)
            {
                divePrizeSprite = spriteList[i];
                break;
            }
        }

    }
}
