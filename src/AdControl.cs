/*
 * Shows Unity Ads rewarded videos and AdMob interstitials through a static instance set in Awake.
 * A finished rewarded video leads to SeenAd, which either hands off to GST.DRS or grants coins,
 * sets PlayerPrefs flags and hides then restores a panel on timers. Interstitials are loaded by
 * RequestInterstitial and shown by showInterStitial, which throttles them against timeCount, the
 * time of the last show or of Start.
 */
using UnityEngine;
using Soomla.Store;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdControl : MonoBehaviour
{
    private InterstitialAd interstitial;

    private float timeCount;

    /// <summary>
    /// Seconds that must pass since timeCount before another interstitial may show.
    /// </summary>
    public float showAdTime = 150;

    public static AdControl instance { get; private set; }

    public GameObject AdNumCoin;

    void Awake()
    {
        instance = this;

        timeCount = 0;

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

    }

    void Start()
    {        
        SetupListeners();
        RequestVideo();

        timeCount = Time.time;
        firstGame = true;


    }

    public bool CanShowVideoAd()
    {

        bool videoReady = Advertisement.IsReady("rewardedVideoZone");

        return (Advertisement.isInitialized && Advertisement.IsReady("rewardedVideoZone"));
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }

    }


    public void RequestVideo()
    {
        bool videoReady = Advertisement.IsReady("rewardedVideoZone");
        
    }

    public void ShowIncentivisedVideoAdd()
    {

        if (Advertisement.IsReady("rewardedVideoZone"))
        {

            var options = new ShowOptions();
            // Only a Finished result reaches SeenAd; skipped or failed views grant nothing.
            options.resultCallback = p =>
            {
                if (p == ShowResult.Finished)
                {
                    SeenAd();
                }
            };
            Advertisement.Show("rewardedVideoZone", options);

            // Sent when the video starts, so views that are later skipped are counted too.
            Analytics.instance.SendEvent(AnalKeys.VideoAdViewStarted);

        }
    }

    public void RequestInterstitial()
    {
        string id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        interstitial = new InterstitialAd(id);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    bool firstGame = true;

    public void showInterStitial()
    {

        // Needs RequestInterstitial to have run first, since interstitial is dereferenced here.
        // Example with showAdTime 150 and Start at 2 s: the first call always takes the else
        // branch and clears firstGame; a call at 100 s fails the 98 s gap; a call at 160 s shows
        // the ad and moves timeCount to 160.
        if (interstitial.IsLoaded() && Time.time - timeCount > showAdTime && !firstGame)
        {
            interstitial.Show();
            timeCount = Time.time;

         }else
         {
            firstGame = false;
         }



    }

    void SeenAd()
    {

    	// In the THIRD_UMPIRE state the finished ad goes to GST.DRS and gives no coins.
    	if(AndroidBackButton.instance.CurrentState == AndroidBackButton.THIRD_UMPIRE){
    		GST.instance.DRS();
    		return;
    	}


        GST.instance.ReallyShowPanel(false);


		StoreInventory.GiveItem("gold_coin", 20);
		TimeControl.instance.CoinParticle(true);
        SoundControl.instance.PlayClip(SoundList.WinGift);
		TimeControl.instance.CoinParticle(true);

		PlayerPrefs.SetInt("ViewAd", 1);
		PlayerPrefs.SetInt("JustSeenAd", 1);
		PlayerPrefs.SetInt("SeenAVideo", 1);

		int adView = PlayerPrefs.GetInt("SeenTicker", 0);
		PlayerPrefs.Save();


		AdNumCoin.SetActive(true);

		// ShowThePanel waits 0.1 s and then schedules ShowPanelYo 4 s later, so the panel returns
		// at about 4.1 s and the coin particles stop at 6 s.
		Invoke("ShowThePanel", 0.1f);
		Invoke("RemoveCoins", 6f);
    }

    void ShowThePanel()
    {
    	Invoke("ShowPanelYo", 4f);
    }

    void ShowPanelYo()
    {
    	AdNumCoin.SetActive(false);
    	GST.instance.ReallyShowPanel(true);
    	// Cancels a second pending showing of the panel; RemoveCoins still turns the coin
    	// particles off at 6 s.
    	CancelInvoke("ShowPanelYo");
    }


    void SetupListeners()
    {

    }

    void RemoveCoins()
    {
    	TimeControl.instance.CoinParticle(false);
    }
}
