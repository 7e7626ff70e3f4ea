/*
 * Offers the player a team they do not own, in two steps across two showings. While
 * currentTeamNumber holds the sentinel RemoveAds, OnEnable draws a random unowned team and offers
 * it free for the next game. Picking it swaps the batting team and leaves that team stored, so the
 * next OnEnable offers it for sale, moves it to buyableTeam and resets the sentinel. Buying
 * subscribes three store events that each unsubscribe all three, so one attempt gets one outcome;
 * success grants coins and opens StoreItmePush, and closing in the sale step restores the team
 * saved before the trial.
 */
using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class StorePushControl : MonoBehaviour
{
    public GameObject Price;

    public GameObject Coin;

    public GameObject LoadingPanel;

    public GameObject StoreItmePush;

    public GameObject sliderIn;

    public Text teamName;

    public GameObject Connect;

    public Image teamSprite;

    /// <summary>
    /// RemoveAds here is a sentinel meaning no free-try team is pending; any other value is the
    /// team drawn for the free try.
    /// </summary>
    private TeamID currentTeamNumber;

    /// <summary>
    /// Batting team saved before a trial, so Closebutton can put it back.
    /// </summary>
    private TeamID oldTeamNumber;

    /// <summary>
    /// Team offered for sale, read by StorePushItem through NewItem after a purchase.
    /// </summary>
    private TeamID buyableTeam;

    public static StorePushControl instance { get; private set; }

    public Button PickorBuy;

    public Sprite pick;
    public Sprite pickPressed;

    public Sprite buy;
    public Sprite buyPressed;

    public Image mainGuy;

    public Text UpText;
    public Text NameText;
    public Text PriceText;

    private string tryAgain = "CANNOT CONNECT, TRY LATER";

    private string buystring = "BUY THIS TEAM NOW AND GET BONUS\n200";

    private string pickstring = "TRY THE NEXT GAME WITH";

    private void Awake()
    {
        instance = this;
        // Starting at the sentinel makes the first showing the free-try offer.
        currentTeamNumber = TeamID.RemoveAds;
    }

    private void OnEnable()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.STORE_PUSH;
        bool gaveUp = false;
        Array values = Enum.GetValues(typeof(TeamID));
        TeamID teamID = TeamID.RemoveAds;
        if (currentTeamNumber == TeamID.RemoveAds)
        {
            bool drawDone = false;
            int misses = 0;
            // Gives up after 10 random draws that hit an owned team, DEF or RemoveAds, so a player
            // owning everything never loops forever.
            int maxMisses = 10;
            while (!drawDone)
            {
                // Integer Range excludes the upper bound, so the index covers every enum value;
                // owned or excluded draws just count as misses.
                int index = UnityEngine.Random.Range(0, values.Length);
                teamID = (TeamID)values.GetValue(index);
                drawDone = true;
                if (StoreInventory.GetItemBalance(STI.GetTeamID(teamID, false)) > 0 || teamID == TeamID.DEF || teamID == TeamID.RemoveAds)
                {
                    drawDone = false;
                    misses++;
                }
                if (misses >= maxMisses)
                {
                    drawDone = true;
                    gaveUp = true;
                }
            }
            // Only a successful draw is stored; after 10 misses the screen closes without showing and
            // the batting team stays.
            if (!gaveUp)
            {
                currentTeamNumber = teamID;
                List<Sprite> list = GUIControl.storeSprites;
                Sprite sprite = new Sprite();
                // Looks for the store sprite whose name equals the team's store name; with no
                // match, the new empty sprite is shown.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].name == TeamHandler.instance.GetTeamStoreName(teamID))
                    {
                        sprite = list[i];
                        break;
                    }
                }
                mainGuy.sprite = sprite;
            }
            else
            {
                oldTeamNumber = TeamHandler.instance.GetStoredBatsmen();
                Closebutton();
                return;
            }
            Price.SetActive(false);
            this.Coin.SetActive(false);
            PickorBuy.image.sprite = pick;
            var temp = new SpriteState();
            temp.pressedSprite = pickPressed;
            PickorBuy.spriteState = temp;
            UpText.text = pickstring;
            NameText.text = TeamHandler.instance.GetTeamName(teamID);
            PriceText.text = string.Empty;
        }
        else
        {
            Price.SetActive(true);
            this.Coin.SetActive(true);
            teamID = currentTeamNumber;
            PickorBuy.image.sprite = buy;
            var temp = new SpriteState();
            temp.pressedSprite = buyPressed;
            PickorBuy.spriteState = temp;
            TeamID offeredTeam = currentTeamNumber;
            NameText.text = TeamHandler.instance.GetTeamName(offeredTeam);
            UpText.text = buystring;
            // The cast requires the team's item to be bought through the market; its
            // price-and-currency string is shown unchanged.
            PurchasableVirtualItem purchasableItemWithProductId = StoreInfo.GetPurchasableItemWithProductId(STI.GetTeamID(offeredTeam, false));
            MarketItem marketItem = ((PurchaseWithMarket)purchasableItemWithProductId.PurchaseType).MarketItem;
            PriceText.text = marketItem.MarketPriceAndCurrency;
            buyableTeam = currentTeamNumber;
            // Resetting the sentinel makes the next showing draw a new free-try team, and tells
            // Closebutton to restore oldTeamNumber.
            currentTeamNumber = TeamID.RemoveAds;
        }
    }

    public void PlayPickClicked()
    {
        if (currentTeamNumber != TeamID.RemoveAds)
        {
            // Saves the current team before switching, so closing the later sale offer can put it
            // back.
            oldTeamNumber = TeamHandler.instance.GetStoredBatsmen();
            TeamHandler.instance.SelectBatsmenTeam(currentTeamNumber);
            AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
            gameObject.SetActive(false);
        }
        else
        {
            // Handlers are added for each attempt, and every handler removes all three, so a
            // completed attempt leaves none subscribed.
            StoreEvents.OnMarketPurchase += OnMarketPurchaseGiveCoinsToo;
            StoreEvents.OnMarketPurchaseCancelled += OnMarketCancelled;
            StoreEvents.OnUnexpectedStoreError += OnError;
            StoreInventory.BuyItem(STI.GetTeamID(buyableTeam, false));
            Connect.GetComponent<LoadingControl>().ConnectIt();
            LoadingPanel.SetActive(true);
        }
    }

    public TeamID NewItem()
    {
        return buyableTeam;
    }

    private void OnError(int msg)
    {
        StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        Connect.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2f);
    }

    private void OnMarketCancelled(PurchasableVirtualItem item)
    {
        StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        Connect.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2f);
    }

    private void OnMarketPurchaseGiveCoinsToo(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        // The same event also reports dive purchases; those leave this screen untouched.
        if (pvi.ItemId == STI.GetDiveID(DiveID.DIVE3) || pvi.ItemId == STI.GetDiveID(DiveID.DIVE5) || pvi.ItemId == STI.GetDiveID(DiveID.DIVE8))
        {
            return;
        }
        // The 200 coins match the bonus promised in buystring.
        StoreInventory.GiveItem("gold_coin", 200);
        teamName.text = NameText.text;
        teamSprite.sprite = mainGuy.sprite;
        sliderIn.SetActive(false);
        StoreItmePush.SetActive(true);
        LoadingPanel.SetActive(false);
        // currentTeamNumber holds the sentinel at this point, so Closebutton reselects
        // oldTeamNumber; StorePushItem.PlayButton later selects the bought team.
        Closebutton();
    }

    public void Closebutton()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
        // Only in the sale step; in the free-try step no team has been changed yet.
        if (currentTeamNumber == TeamID.RemoveAds)
        {
            TeamHandler.instance.SelectBatsmenTeam(oldTeamNumber);
        }
        currentTeamNumber = TeamID.RemoveAds;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the drawn free-try team, or RemoveAds when none is pending.
    /// </summary>
    public TeamID TeamNumber()
    {
        return currentTeamNumber;
    }
}
