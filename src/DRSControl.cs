/*
 * Writes a message for the ad or coin button and shows it in a text panel. The panel slides up to
 * mid-screen, waits half a second, slides back to Y zero and hides itself, and a new press kills
 * any running slide first. CloseButton sends the game to game over and hides this object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DRSControl : MonoBehaviour {

    public GameObject AdObject;
    public GameObject CoinObject;

    public GameObject UpDownTextPanel;
    public Text UpdownText;

    Sequence Seq1;
    Sequence Seq3;


    public void AdButton()
    {
        UpdownText.text = "PLEASE TRY AGAIN LATER";
        UpDownFun();

    }

    public void CoinButton()
    {
        // Shows how many coins are left to reach 100, for example a balance of 40 gives "60 COINS
        // TO GO".
        UpdownText.text = 100 - Soomla.Store.StoreInventory.GetItemBalance("gold_coin") + " COINS TO GO";
        UpDownFun();
    }

    public void UpDownFun()
    {
        UpDownTextPanel.SetActive(true);

        if (Seq3 != null)
            Seq3.Kill();

        Seq3 = DOTween.Sequence();
        Seq3.Append(UpDownTextPanel.transform.DOMoveY(Screen.height *0.5f, 0.5f, false).SetEase(Ease.InOutCubic));
        Seq3.AppendInterval(0.5f);
        Seq3.Append(UpDownTextPanel.transform.DOMoveY(0, 0.5f, false).SetEase(Ease.InOutCubic));
        Seq3.OnComplete(new TweenCallback(DeActive));
    }

    void DeActive()
    {
        UpDownTextPanel.SetActive(false);
    }

    void OnDisable()
    {
        if (Seq1 != null)
            Seq1.Kill();

        if (Seq3 != null)
            Seq3.Kill();
    }

    public void CloseButton()
    {
        GST.instance.GoToGameOver();
        gameObject.SetActive(false);
    }
}
