/*
 * Shows or hides a celebration panel for a newly unlocked item. Change fills in the item image and
 * caption. SetState picks the mode: 1 opens the panel with sound and a pop-in tween while hiding
 * the store, leaderboard, ticker and tap buttons; 2 and 3 close it and bring those buttons back.
 */
using DG.Tweening;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemControl : MonoBehaviour, IStoreItemControl
{
    public GameObject Panel;

    public GameObject Item;

    public GameObject StoreButton;

    public GameObject LeaderButton;

    public GameObject TapButton;

    public GameObject Ticker;

    public Text TeamName;

    public TeamID n;
    public TeamGen teamGen;

    private void Start()
    {
    }

    /// <summary>
    /// Also renames Item after the sprite just assigned, so the object's name follows the shown
    /// image.
    /// </summary>
    public void Change(Sprite name, string nm)
    {
        TeamName.text = nm;
        Item.GetComponent<Image>().sprite = name;
        Item.name = Item.GetComponent<Image>().sprite.name;
    }

    /// <summary>
    /// Any value other than 1, 2 or 3 changes nothing.
    /// </summary>
    public void SetState(int n)
    {
        switch (n)
        {
            case 1:
                ToggleObject(true);
                SoundControl.instance.PlayClip(SoundList.Victory);
                Twn();
                break;
            case 2:
                ToggleObject(false);
                break;
            case 3:
                ToggleObject1(false);
                break;
        }
    }

    private void Twn()
    {
        Ticker.SetActive(false);
        TapButton.SetActive(false);
        // Starts at 0.2 scale and springs to 0.75 over half a second; z stays 1.
        Item.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
        Item.transform.DOScale(new Vector3(0.75f, 0.75f, 1f), 0.5f).SetEase(Ease.OutElastic);
    }

    private void ToggleObject(bool em)
    {
        gameObject.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        StoreButton.SetActive(!em);
        LeaderButton.SetActive(!em);
        Panel.SetActive(em);
        Ticker.SetActive(!em);
        TapButton.SetActive(!em);
    }

    private void ToggleObject1(bool em)
    {
        Ticker.SetActive(!em);
        gameObject.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        StoreButton.SetActive(!em);
        LeaderButton.SetActive(!em);
        Panel.SetActive(em);
        TapButton.SetActive(!em);
    }
}
