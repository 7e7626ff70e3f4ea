/*
 * Runs the free-gift popup. State 1 drops the gift box and banner to mid-screen and starts a
 * bounce loop. State 2 shakes the box, plays its open animation, rolls and credits a weighted coin
 * reward, then slides in the reward card and a next-gift panel. State 2 stops the bounce loop that
 * Jump creates, so it expects state 1 to have run first. ToggleActivate shares both loop
 * sequences: on hide it kills them and parks the panels off screen, so the next state 1 can tween
 * them back in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GiftControl : MonoBehaviour, IGiftControl {

    /// <summary>
    /// FreeGift, Motm, CoinGift and NextGift are placed through transform.position using
    /// Screen.width and Screen.height, so their rest points and tween targets are fractions of the
    /// screen size.
    /// </summary>
    public GameObject FreeGift;
    public GameObject Motm;
    public GameObject CoinGift;
    public GameObject GetGiftButton;
    public GameObject GetGiftButton2;
    public GameObject NextGift;
    public GameObject GiftPlayButton;
    public GameObject GiftPlayButton2;

    public Text CoinText;

    private Sequence mySequence;
    private Sequence mySequence2;
    /// <summary>
    /// SecState reads this table by index; the last three entries are the rare rolls, and the
    /// common roll only reaches indexes 0 to 6.
    /// </summary>
    private int[] coinList = {40, 65, 70, 75, 80, 90, 100, 120, 150, 200};

    /// <summary>
    /// Hiding parks every panel off screen so the next show can tween it back in; each loop that has
    /// been created is killed.
    /// </summary>
    public void ToggleActivate(bool em) {
        this.gameObject.SetActive(em);
        if(!em) {
            FreeGift.transform.position = new Vector3(Screen.width/2, Screen.height);
            Motm.transform.position = new Vector3(Screen.width/2, 0);
            NextGift.transform.position = new Vector3(Screen.width, NextGift.transform.position.y);
            CoinGift.transform.position = new Vector3(Screen.width + Screen.width/2, Screen.height/2);
            if(mySequence != null || mySequence2 != null) {
                mySequence.Kill();
                mySequence2.Kill();
            }
        }
    }

	public void SetState(int n)
    {
        // Any SecState still running is stopped first, so its delayed steps cannot act on top of
        // the new state.
        StopAllCoroutines();
        this.gameObject.SetActive(true);
        switch(n) {
            case 1: FirstState();
                    break;
            case 2: StartCoroutine(SecState());
                    break;
            // The object is activated and then deactivated, so state -1 still runs OnDisable and
            // switches the coin particles off.
            case-1: this.gameObject.SetActive(false);
                    break;
        }
    }

    void FirstState()
    {
        // Records and saves that the gift was tapped, and hides the play buttons until the
        // next-gift panel has arrived.
        PlayerPrefs.SetInt("TapFirstTime", 1);
        PlayerPrefs.Save();
        GiftPlayButton.SetActive(false);
        GiftPlayButton2.SetActive(false);

        // Both panels start off screen, the gift above and the banner below, and meet at
        // mid-height over one second; only the gift's tween chains into the bounce loop.
        FreeGift.transform.DOMoveY(Screen.height/2, 1).OnComplete(Jump);
        Motm.transform.DOMoveY(Screen.height/2, 1);
    }

    void Jump()
    {
        mySequence = DOTween.Sequence();
        // Each loop lifts the gift by 15% of the screen width in half a second and bounces it back
        // over one second; on a 1080-wide screen it rises 162 units.
        mySequence.Append(FreeGift.transform.DOMoveY(Screen.height/2 + (Screen.width*0.15f), 0.5f));
        mySequence.Append(FreeGift.transform.DOMoveY(Screen.height/2, 1f).SetEase(Ease.OutBounce));
        mySequence.SetLoops(-1);

        // The claim buttons appear only after the gift has landed.
        GetGiftButton.SetActive(true);
        GetGiftButton2.SetActive(true);
    }

    IEnumerator SecState()
    {   
        float rand;
        int coin = 10;
        int rnd;
        GetGiftButton.SetActive(false);
        GetGiftButton2.SetActive(false);
        // The bounce loop is replaced by a scale pulse between 90% and full size, 0.2 seconds per
        // cycle, which runs for 1.2 seconds.
        mySequence.Kill();
        SoundControl.instance.PlayClip(SoundList.GiftBounce);
        mySequence2 = DOTween.Sequence();
        mySequence2.Append(FreeGift.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.1f));
        mySequence2.Append(FreeGift.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
        mySequence2.SetLoops(-1);
        yield return new WaitForSeconds(1.2f);

        mySequence2.Kill();
        // The open animation gets one second before the reward is shown.
        FreeGift.transform.GetComponent<Animator>().SetBool("play", true);

        yield return new WaitForSeconds(1.0f);

        TimeControl.instance.CoinParticle(true);
        SoundControl.instance.PlayClip(SoundList.WinGift);
        // With int bounds Random.Range gives a whole number from 0 to 99. The bands are 1% for 200
        // coins (0), 3% for 150 (1 to 3) and 2% for 120 (4 and 5). The other 94% pick evenly among
        // the first seven entries, 40 to 100.
        rand = Random.Range(0, 100);
        if (rand < 1)
            coin = coinList[9];
        else if (rand < 3.5f)
            coin = coinList[8];
        else if (rand < 6)
            coin = coinList[7];
        else
        {
            rnd = Random.Range(0, 7);
            coin = coinList[rnd];
        }
        int c = coin;
        // The roll is passed by reference, so the amount shown and credited is whatever
        // TutorialControl leaves in c.
        TutorialControl.instance.ManOfTheMatchCoins(ref c);
        // Concatenating onto an empty string turns the int into text.
        CoinText.text = string.Empty + c;
        // add motm coins to balance
        Soomla.Store.StoreInventory.GiveItem("gold_coin", c);

        Analytics.instance.SendEvent(AnalKeys.ManOfTheMatch, -10f);

        // After two seconds on the reward, the card slides to 15% of the screen width left of
        // centre while the gift and banner leave to the left; the card's arrival triggers the
        // next-gift panel.
        yield return new WaitForSeconds(2.0f);

        CoinGift.transform.DOMoveX(Screen.width/2 - (Screen.width*0.15f), .5f).OnComplete(() => NextGiftIn());
        FreeGift.transform.DOMoveX(-Screen.width, .5f);
        Motm.transform.DOMoveX(-Screen.width, .5f);
        AndroidBackButton.instance.CurrentState = AndroidBackButton.FREE_GIFT;
    }

    void NextGiftIn()
    {
        // The flag is saved before the next-gift panel slides in from the right edge to x 0.
        PlayerPrefs.SetInt("JustSeenAd", 1);
        PlayerPrefs.Save();
        TimeControl.instance.GetGiftButton();
        NextGift.transform.DOMoveX(0, .5f).OnComplete(() => {
            // The play buttons hidden by FirstState come back only once the panel has fully
            // arrived.
            GiftPlayButton.SetActive(true);
            GiftPlayButton2.SetActive(true);
            AndroidBackButton.instance.CurrentState = AndroidBackButton.FREE_GIFT;
        });
    }

    void OnDisable()
    {
        TimeControl.instance.CoinParticle(false);
    }
}
