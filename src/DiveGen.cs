using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions.Must;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using DG.Tweening;

/*! This class helps in generating the scene for the store scene.
 * It is used to diplay all the dive packs possible for the player to buy.
 */ 
public class DiveGen : MonoBehaviour
{
    /// Determines whether to update X position
    private bool shouldUpdate = true;
    /// Dives to show during the game
    private List<Sprite> list;
    /// Amount to move X by
    public float deltaX = 20;
    /// Team name
    public Text diveName;
    /// Image to animate between teams
    public Image mainGuy;
    /// Price as a sting
    public Text price;
    /// Button to do the actual buy purchase
    public Button BuyPick;
    /// Rect to detect touch. Invisible in game, used in real implementation
    public GameObject touchRect;
    /// old Child image
    private Transform oldChild;
    /// minimum X value of the rect
    private float minX;
    /// maximum X value of the rect
    private float maxX;
    /// reference for the sprite normal
    public Sprite buyImage;
    /// reference for the sprite pressed
    public Sprite buyImagePressed;
    /// Changes the UI according to the DiveID
    private DiveID currentDive
    {
        set
        {
            // Setting currentDive always refreshes the main image and price, even when the value
            // has not changed.
            selectedDive = value;
            UpdateMain();
        }
        get
        {
            return selectedDive;
        }
    }
    /// Current DiveID
    private DiveID selectedDive;

    void Awake()
    {
        list = GUIControl.storeSprites;
        // Subscribes to purchase events until destroyed.
        StoreEvents.OnMarketPurchase += onMarketPurchase;
    }

    void OnDestroy()
    {
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
    }

    /*! \brief Returns Sprite name based on the team needed
	\param d Name of the DiveID
	\return String of the Sprite name.
	*/
    public static string GetSpriteName(DiveID d)
    {
        switch (d)
        {
            // These sprite names must match the sprite names in GUIControl.storeSprites, because
            // CreateStore matches on name.
            case DiveID.DIVE3: return "storeDive_x3";

            case DiveID.DIVE5: return "storeDive_x5";

            case DiveID.DIVE8: return "storeDive_x8";

            default: return "storeDive_x1";
        }
    }

    /*! \brief Returns Dive name based on the teams needed
    \param d Name of the team
    \return String of the Dive name.
    */
    string GetDiveName(DiveID d)
    {
        switch (d)
        {
            case DiveID.DIVE3: return "DIVES x3";

            case DiveID.DIVE5: return "DIVES x5";

            case DiveID.DIVE8: return "DIVES x8";

            default: return "1 Dive";
        }
    }

    void Start()
    {
        CreateStore();
    }

    // Creates the store based on teams with their sprites which player can buy
    void CreateStore()
    {
        int count = transform.childCount;
        // Goes backwards through the children because it destroys them while looping over them.
        for (int i = count - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        // One store entry is made per DiveID value, in the enum's declared order.
        var diveIds = Enum.GetValues(typeof(DiveID));
        for (int i = 0; i < diveIds.Length; i++)
        {
            GameObject entry = Instantiate(Resources.Load("DivePrefab")) as GameObject;

            DiveID diveId = (DiveID)diveIds.GetValue(i);
            entry.GetComponent<DiveIDScript>().SetDiveID(diveId);
            entry.name = GetSpriteName(diveId);
            entry.transform.SetParent(transform);
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].name == entry.name)
                {
                    entry.GetComponent<Image>().sprite = list[j];
                    break;
                }
            }
            entry.transform.localScale = new Vector3(1, 1, 1);
        }
        // Uses integer division of the screen width. Example: a width of 1080 and deltaX of 20
        // give a selection window of 520 to 560.
        minX = Screen.width / 2 - deltaX;
        maxX = Screen.width / 2 + deltaX;
        // The touch rect is resized after one second, presumably once the layout has sized the
        // parent.
        Invoke("UpdateRect", 1);
        mainGuy.GetComponent<Image>().DOFade(1, 0.1f);
    }

    // Updates the rect to help in detecting touch.
    void UpdateRect()
    {
        RectTransform touchRectTransform = touchRect.GetComponent<RectTransform>();
        touchRectTransform.sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, touchRectTransform.sizeDelta.y);
    }

    // Called when the Drag action is done. Method is public since it is called from the inspector.
    public void OnDrag()
    {
        shouldUpdate = true;
    }
	
    /*! \brief Detects touch and changes the sprite accordingly.
	*/
    void Update ()
    {
        if (!shouldUpdate)
            return;

        // Nothing is recomputed while the previous selection is still inside the centre window.
        if (oldChild != null && oldChild.position.x < maxX && oldChild.position.x > minX)
            return;//If the selected team has not changed, return;

        DiveID diveId;
        foreach (Transform tr in transform)
        {
            if (tr.position.x < maxX && tr.position.x > minX)
            {
                diveId = tr.GetComponent<DiveIDScript>().GetDiveID();
                diveName.text = GetDiveName(diveId);

                if(oldChild != null)
                    oldChild.GetComponent<Image>().enabled = true;
                oldChild = tr;
                // The centred item's own image is hidden, and mainGuy shows it in larger form
                // instead.
                oldChild.GetComponent<Image>().enabled = false;
                shouldUpdate = false;
                currentDive = diveId;
                break;
            }
        }

	}

    /*! \brief Smooth animation of the sprites back in forth
	*/
    void UpdateMain()
    {
        if (oldChild != null)
        {
            mainGuy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            mainGuy.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutElastic);
            mainGuy.sprite = oldChild.GetComponent<Image>().sprite;
            PurchasableVirtualItem diveItem = StoreInfo.GetPurchasableItemWithProductId(STI.GetDiveID(currentDive));
            // The cast assumes every dive item is bought through the market; any other purchase
            // type throws here.
            MarketItem diveMarketItem = ((PurchaseWithMarket)diveItem.PurchaseType).MarketItem;

            /* retrieve the product's localized price from market */
            string localizedPrice = diveMarketItem.MarketPriceAndCurrency;

            BuyPick.image.sprite = buyImage;
            SpriteState buyState = new SpriteState();
            buyState.pressedSprite = buyImagePressed;
            BuyPick.spriteState = buyState;

            this.price.text = localizedPrice;
        }
    }

    public void onMarketPurchase(Soomla.Store.PurchasableVirtualItem pvi, string payload,
    Dictionary<string, string> extra)
    {
        // After a purchase the store is rebuilt and the price is refreshed.
        CreateStore();
        UpdateMain();
    }

    public void BuyOrChooseCurrentTeam()
    {
        StoreInventory.BuyItem(STI.GetDiveID(currentDive));
    }
}
