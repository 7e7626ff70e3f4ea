/*
 * Runs the scrolling team store. OnEnable copies each team's ownership into PlayerPrefs, then
 * CreateStore rebuilds one image child per TeamID and shows a loader. Update, armed by
 * shouldUpdate, takes the child in the screen-centre window as currentTeam, whose setter calls
 * UpdateMain to show the large image, unlock count, price and a buy or pick button.
 * BuyOrChooseCurrentTeam selects an owned team or starts a market purchase whose three event
 * handlers each unsubscribe all three; a success rebuilds the carousel and has StoreItemControl
 * celebrate.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public partial class TeamGen : MonoBehaviour
{
    /// <summary>
    /// Store sprites are matched to entries by name, not by position.
    /// </summary>
    private List<Sprite> list;

    public Text teamName;

    public Image mainGuy;

    public GameObject mainGuyObject;

    public Text price;

    public Text TeamData;

    public Button BuyPick;

    public GameObject panel;

    public GameObject touchRect;

    public GameObject LoadingPnl;

    /// <summary>
    /// Set by OnDrag and CreateStore and cleared once Update has picked a centred entry, so the
    /// centre scan runs only after scrolling or a rebuild.
    /// </summary>
    private bool shouldUpdate = true;

    private bool StoreFirstSession = true;

    /// <summary>
    /// The centred entry; its own image is hidden while mainGuy shows the same sprite large.
    /// </summary>
    private Transform oldChild;

    public float deltaX = 20f;

    /// <summary>
    /// minX and maxX bound the centre window; CreateStore sets them to Screen.width / 2 ± deltaX.
    /// </summary>
    private float minX;

    private float maxX;

    public Sprite buyImage;

    public Sprite pickImage;

    public Sprite buyImagePressed;

    public Sprite pickImagePressed;

    /// <summary>
    /// Sprite and name of the team being bought, kept from the start of the purchase because the
    /// carousel is rebuilt before they are used.
    /// </summary>
    private Sprite temp;

    private string tempName;

    private int UnlockTeam = 1;

    private int unlockedCount = 1;

    public GameObject BlackPanel;

    public GameObject Loader;

    private Sequence loadSeq;

    public GUIControl gui;

    public StoreItemControl store;

    private int entryCount;

    public Material m;

    private TeamID selectedTeam;

    private string tryAgain = "CANNOT CONNECT, TRY LATER";

    /// <summary>
    /// Every assignment, even of the same team, redraws through UpdateMain.
    /// </summary>
    private TeamID currentTeam
    {
        get
        {
            return selectedTeam;
        }
        set
        {
            selectedTeam = value;
            UpdateMain();
        }
    }

    private void Awake()
    {
        list = GUIControl.storeSprites;
    }

    private void Start()
    {
        // Grants one DEF item when none is held, so the default team always shows as owned.
        if (StoreInventory.GetItemBalance(STI.GetTeamID(TeamID.DEF, false)) < 1)
        {
            StoreInventory.GiveItem(STI.GetTeamID(TeamID.DEF, false), 1);
        }
    }

    public void RestorePurchases()
    {
        StoreEvents.OnRestoreTransactionsFinished += RestoreFinished;
        StoreEvents.OnRestoreTransactionsStarted += RestoreStarted;
        SoomlaStore.RestoreTransactions();
    }

    private void RestoreStarted()
    {
        LoadingPnl.GetComponent<LoadingControl>().ConnectIt();
        LoadingPnl.SetActive(true);
    }

    /// <summary>
    /// Hides the loading panel on success; on failure it passes the retry text and a 2-second delay
    /// to LoadingControl.
    /// </summary>
    private void RestoreFinished(bool success)
    {
        StoreEvents.OnRestoreTransactionsFinished -= RestoreFinished;
        if (success)
        {
            LoadingPnl.SetActive(false);
        }
        else
        {
            LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2f);
        }
    }

    private void OnEnable()
    {
        CheckTeamUnlocked();
        CreateStore();
    }

    /// <summary>
    /// Returns the touch rectangle to the origin with zero size when the store closes.
    /// </summary>
    private void OnDisable()
    {
        RectTransform touchRectTransform = touchRect.GetComponent<RectTransform>();
        touchRectTransform.localPosition = new Vector3(0f, 0f, 0f);
        touchRectTransform.sizeDelta = new Vector2(0f, 0f);
    }

    public void OnDrag()
    {
        shouldUpdate = true;
    }

    private void DeactiveLoadingPanel()
    {
        if (BlackPanel.activeInHierarchy)
        {
            BlackPanel.SetActive(false);
        }
        if (Loader.activeInHierarchy)
        {
            loadSeq.Kill(false);
            Loader.SetActive(false);
        }
    }

    private void Update()
    {
        if (!shouldUpdate)
        {
            return;
        }
        // While the last pick stays inside the window nothing is rescanned, so a drag that keeps
        // the same entry centred does not redraw.
        if (oldChild != null && oldChild.position.x < maxX && oldChild.position.x > minX)
        {
            return;
        }
        foreach (Transform item in base.transform)
        {
            // Both bounds are exclusive and the first child found wins; with a 1080-pixel screen
            // and deltaX 20, for example, the window is 520 < x < 560.
            if (item.position.x > minX && item.position.x < maxX)
            {
                TeamID teamId = item.GetComponent<TeamIDScript>().GetTeamId();
                teamName.text = TeamHandler.instance.GetTeamName(teamId);
                if (oldChild != null)
                {
                    oldChild.GetComponent<Image>().enabled = true;
                }
                // oldChild must be set before currentTeam, because UpdateMain reads its sprite.
                oldChild = item;
                oldChild.GetComponent<Image>().enabled = false;
                shouldUpdate = false;
                currentTeam = teamId;
                break;
            }
        }
    }

    private void UpdateMain()
    {
        // Does nothing until Update has chosen an entry.
        if (oldChild != null)
        {
            // Pops the large image from 0.8 to full size in 0.3 s.
            mainGuy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            mainGuy.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutElastic);
            mainGuy.sprite = oldChild.GetComponent<Image>().sprite;
            // Shows progress as "unlockedCount/(entryCount-1)".
            TeamData.text = string.Empty + unlockedCount + "/" + (entryCount - 1);
            if (!mainGuyObject.activeInHierarchy)
            {
                mainGuy.gameObject.SetActive(true);
            }
            if (BlackPanel.activeInHierarchy)
            {
                BlackPanel.SetActive(false);
            }
            if (Loader.activeInHierarchy)
            {
                loadSeq.Kill(false);
                Loader.SetActive(false);
            }
            Handheld.StopActivityIndicator();
            PurchasableVirtualItem purchasableItemWithProductId = StoreInfo.GetPurchasableItemWithProductId(STI.GetTeamID(currentTeam, false));
            // The cast requires each team's item to be bought through the market.
            MarketItem marketItem = ((PurchaseWithMarket)purchasableItemWithProductId.PurchaseType).MarketItem;
            // Drops ".00" from the market price, so "$1.00" becomes "$1".
            string priceText = marketItem.MarketPriceAndCurrency.Replace(".00", string.Empty);
            // Owned teams show no price, the pick button and the default material; others show the
            // buy button and the material m.
            if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam, false)) > 0)
            {
                priceText = string.Empty;
                BuyPick.image.sprite = pickImage;
                var temp = new SpriteState();
                temp.pressedSprite = pickImagePressed;
                BuyPick.spriteState = temp;
                mainGuy.GetComponent<Image>().material = null;
            }
            else
            {
                BuyPick.image.sprite = buyImage;
                var temp = new SpriteState();
                temp.pressedSprite = buyImagePressed;
                BuyPick.spriteState = temp;
                mainGuy.GetComponent<Image>().material = m;
            }
            SoundControl.instance.PlayClip(SoundList.ButtonClick);
            price.text = priceText;
        }
    }

    private void OnApplicationPause(bool pause)
    {
    }

    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        // Dive purchases raise the same event and are ignored here.
        if (!(pvi.ItemId == STI.GetDiveID(DiveID.DIVE3)) && !(pvi.ItemId == STI.GetDiveID(DiveID.DIVE5)) && !(pvi.ItemId == STI.GetDiveID(DiveID.DIVE8)))
        {
            CreateStore();
            // CreateStore has just cleared oldChild, so the large view is redrawn when Update next
            // finds the centred entry.
            UpdateMain();
            shouldUpdate = true;
            gui.SwitchCD(-1);
            gui.ToggleScrollPanel(false);
            gui.DeActiveSettingButton();
            // Uses the sprite and name saved when the purchase started.
            store.Change(temp, tempName);
            StoreRemoveAd(temp, tempName);
            store.SetState(1);
            Analytics.instance.SendTeamUnlockedEvent(teamName.text);
            LoadingPnl.SetActive(false);
        }
    }

    private void StoreRemoveAd(Sprite m, string n)
    {
        // Sets the IsRemoveAds flag once, when the bought sprite is named "removeAds".
        if (m.name == "removeAds" && PlayerPrefs.GetInt("IsRemoveAds", 0) == 0)
        {
            PlayerPrefs.SetInt("IsRemoveAds", 1);
            PlayerPrefs.Save();
        }
    }

    public void OnMarketCancelled(PurchasableVirtualItem item)
    {
        LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2f);
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
    }

    public void OnError(int mes)
    {
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2f);
    }

    public void BuyOrChooseCurrentTeam()
    {
        if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam, false)) > 0)
        {
            TeamHandler.instance.SelectBatsmenTeam(currentTeam);
            LevelGenerator.instance.PlaceFielderStore();
            gui.SwitchCD(1);
            gui.ToggleScrollPanel(false);
            panel.SetActive(false);
            Analytics.instance.SendTeamEvent(TeamHandler.instance.GetTeamStoreName(currentTeam));
            // Sets unlockedFirstTeam to 1 the first time a team other than DEF or RemoveAds is
            // picked while the flag is still 0.
            if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0 && currentTeam != TeamID.DEF && currentTeam != TeamID.RemoveAds)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 1);
                PlayerPrefs.Save();
            }
        }
        else
        {
            // Each of the three handlers removes all three, so one purchase attempt gets one
            // outcome.
            StoreEvents.OnMarketPurchase += onMarketPurchase;
            StoreEvents.OnUnexpectedStoreError += OnError;
            StoreEvents.OnMarketPurchaseCancelled += OnMarketCancelled;
            StoreInventory.BuyItem(STI.GetTeamID(currentTeam, false));
            // The value 2 records a first purchase attempt made while the flag is still 0.
            if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0 && currentTeam != TeamID.RemoveAds)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 2);
                PlayerPrefs.Save();
            }
            temp = mainGuy.sprite;
            tempName = teamName.text;
            LoadingPnl.GetComponent<LoadingControl>().ConnectIt();
            LoadingPnl.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the carousel, one entry a TeamID in the enum's order, as DiveGen.CreateStore builds
    /// the dive one; the loader shows until Update has picked the centred entry.
    /// </summary>
    private void CreateStore()
    {
        for (int i = base.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(base.transform.GetChild(i).gameObject);
        }
        BlackPanel.SetActive(true);
        Loader.SetActive(true);
        loadSeq.Kill(false);
        // The loader pulses 1 → 1.2 → 1 every 0.6 s until UpdateMain or DeactiveLoadingPanel kills
        // the sequence.
        loadSeq = DOTween.Sequence();
        loadSeq.Append(Loader.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f));
        loadSeq.Append(Loader.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f));
        loadSeq.SetLoops(-1);
        oldChild = null;
        shouldUpdate = true;
        Array values = Enum.GetValues(typeof(TeamID));
        // RemoveAds is an entry but not a team, so UpdateMain shows unlockedCount/(entryCount-1).
        entryCount = values.Length;
        unlockedCount = 0;
        for (int i = 0; i < values.Length; i++)
        {
            TeamID teamID = (TeamID)values.GetValue(i);
            // The entry is named with the team's store name, which is also the key for its sprite;
            // with no match, the Image keeps no sprite.
            GameObject item = new GameObject(TeamHandler.instance.GetTeamStoreName(teamID), typeof(RectTransform));
            item.AddComponent<TeamIDScript>().SetTeamId(teamID);
            Image image = item.AddComponent<Image>();
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].name == item.name)
                {
                    image.sprite = list[j];
                    break;
                }
            }
            item.transform.SetParent(base.transform);
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            // For example, nine enum entries with three unlocked teams give "3/8".
            if (teamID != TeamID.RemoveAds && STI.IsTeamUnlocked(teamID))
            {
                unlockedCount++;
            }
        }
        // Screen.width / 2 is integer division, so an odd width rounds down.
        minX = Screen.width / 2 - deltaX;
        maxX = Screen.width / 2 + deltaX;
    }

    private void CheckTeamUnlocked()
    {
        // Mirrors each item balance into a PlayerPrefs flag keyed by the item id, 1 when held and
        // 0 otherwise, saved after every write.
        Array values = Enum.GetValues(typeof(TeamID));
        for (int i = 0; i < values.Length; i++)
        {
            TeamID teamID = (TeamID)values.GetValue(i);
            if (StoreInventory.GetItemBalance(STI.GetTeamID(teamID, false)) > 0)
            {
                PlayerPrefs.SetInt(STI.GetTeamID(teamID, false), 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt(STI.GetTeamID(teamID, false), 0);
                PlayerPrefs.Save();
            }
        }
    }
}
