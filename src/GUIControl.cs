/*
 * Routes UI buttons and game events to panel controllers, each found through an interface on an
 * inspector-assigned GameObject. Awake fills those interface fields and reloads the shared store
 * sprite list, so it must run before any toggle. Many public methods are button handlers that
 * combine the toggles: they hide competing panels, show the requested one and move the coin/dive
 * panel with SwitchCD. The opening sequence runs on timed Invoke calls: ShowStartAnimation, then
 * StopStartAnimation after t seconds, then ShowCD one second later.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine.UI;

public class GUIControl : MonoBehaviour
{
    /// <summary>
    /// Static, so other classes can index it without a reference. Indices follow the load order in
    /// Awake.
    /// </summary>
    public static List<Sprite> storeSprites = new List<Sprite>();

    public GameObject Hud, Level, Over, SlidePanel, CD, ThirdUmpire,
    SettingPanel, Panel, Gift, CreditPanel, Coin, ScrollPanel,
    FeedBack, StoreItem, ScreenSht,EarnCoin, SplashScreen;

    public BallControl ball;
    public Camera SecCamera;
    public GameObject DRS_ThirdUmpire;

    IHUDControl hudControl;
    ILevelGUIControl levelControl;
    IOverGUIControl overControl;
    ISlidePanelControl slideControl;
    ICDControl cdControl;
    IThirdUmpireControl thirdControl;
    ISettingControl settingControl;
    IPanelControl panelControl;
    IGiftControl giftControl;
    ICreditPanelControl creditPanelControl;
    IFreeTeamGift coinControl;
    IScrollControl scrollControl;
    IFeedBackControl feedbackControl;
    IStoreItemControl storeItemControl;
    IScreenShotControl screenShotControl;

    public GameObject IntroQuad;

    public TextAsset imageAsset,giftAsset;

    void Awake()
    {
        // A missing component leaves its field null, and the toggles that use that field then
        // throw when called.
        hudControl = Hud.GetComponent<IHUDControl>();
        levelControl = Level.GetComponent<ILevelGUIControl>();
        overControl = Over.GetComponent<IOverGUIControl>();
        slideControl = SlidePanel.GetComponent<ISlidePanelControl>();
        cdControl = CD.GetComponent<ICDControl>();
        thirdControl = ThirdUmpire.GetComponent<IThirdUmpireControl>();
        settingControl = SettingPanel.GetComponent<ISettingControl>();
        panelControl = Panel.GetComponent<IPanelControl>();
        giftControl = Gift.GetComponent<IGiftControl>();
        creditPanelControl = CreditPanel.GetComponent<ICreditPanelControl>();
        coinControl = Coin.GetComponent<IFreeTeamGift>();
        scrollControl = ScrollPanel.GetComponent<IScrollControl>();
        feedbackControl = FeedBack.GetComponent<IFeedBackControl>();
        storeItemControl = StoreItem.GetComponent<IStoreItemControl>();
        screenShotControl = ScreenSht.GetComponent<IScreenShotControl>();

        // The list is static, so a scene loaded again starts it afresh.
        storeSprites.Clear();
        // Sheets are appended in order, so sheet 1's sprites come first and sheet 6's come last.
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems1"));
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems2"));
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems3"));
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems4"));
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems5"));
        storeSprites.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems6"));
    }

    public void ToggleHUD(bool em)
    {
        // ToggleHudOn always receives the opposite of em.
        hudControl.ToggleHudOn(!em);
        hudControl.ToggleHUD(em);
        // Showing the HUD also closes the game-over, level, slide and third-umpire panels. Hiding
        // it touches nothing else, which is why ToggleGameOver can call ToggleHUD(false) without
        // looping.
        if (em)
        {
            ToggleGameOver(false);
            float zero = 2f;
            zero = 0f;
            // With em false, ToggleLevel only sends a wait time of 0 and state -1; the other
            // arguments are ignored.
            ToggleLevel(false, 1, -1, string.Empty, zero);
            TogglePanel(false);
            thirdControl.SetState(-1);
        }
    }

    public void ShowSplash(float wt)
    {
        SplashScreen.SetActive(true);
    }

    /// <summary>
    /// When showing, the slide panel and game over are closed first, then wait time, state, score
    /// and field name are passed in. When hiding, only the wait time and state -1 are sent.
    /// </summary>
    public void ToggleLevel(bool em, int st = 1, int sc = -1, string tm = "IND VS AUS", float waittime = 0f)
    {

        if (em)
        {
            hudControl.ToggleHudOn(true);
            TogglePanel(false);
            ToggleGameOver(false);
            levelControl.SetWaitTime(waittime);
            levelControl.SetState(st);
            levelControl.SetScore(sc);
            thirdControl.SetState(-1);
            levelControl.SetFieldName(tm);
        }
        else
        {
            levelControl.SetWaitTime(waittime);
            levelControl.SetState(-1);
        }
    }

    /// <summary>
    /// Clears HUD, slide panel, game over and level first. It then sets third-umpire state 1 when
    /// em is true and 2 when false.
    /// </summary>
    public void ToggleThirdUmpire(bool em)
    {
        ToggleHUD(false);
        TogglePanel(false);
        ToggleGameOver(false);
        ToggleLevel(false);
        if (em)
            thirdControl.SetState(1);
        else
            thirdControl.SetState(2);
    }

    public void TogglePanel(bool em)
    {
        slideControl.ToggleActive(em);
    }

    public void Active_DRS_ThirdUmpire()
    {
        thirdControl.DRSViewAdButton();
    }

    public void ToggleGameOver(bool em, int sc = 0)
    {
        if (em)
        {
            // The high score is stored before the over screen starts, and the score text is set
            // after the HUD and level are hidden.
            hudControl.StoreHighscore(sc);
            overControl.SetState(1);
            ToggleHUD(false);
            ToggleLevel(false);
            thirdControl.SetState(-1);
            overControl.SetScore(sc);
        }
        else
            overControl.SetState(-1);
    }

    public void ToggleSetting(bool em)
    {
        settingControl.ShowSetting(em);
    }

    public void ToggleScrollPanel(bool em)
    {
        scrollControl.ToggleActivate(em);
    }

    public void ToggleStoreItem(int n)
    {
        storeItemControl.SetState(n);
    }

    public void TogglePrize(int n)
    {
        coinControl.SetState(n);
    }

    public void PanelToggle(bool em)
    {
        panelControl.ShowPanel(em);
    }

    public void ToggleGift(bool em, int n)
    {
        // Activation is set before the state so that the state applies to a shown or hidden gift
        // panel.
        giftControl.ToggleActivate(em);
        giftControl.SetState(n);
    }

    public void ToggleCreditPanel(bool em)
    {
        creditPanelControl.ShowPanel(em);
    }

    public void TakeGift()
    {
        giftControl.SetState(2);
    }

    public void ToggleScreenShot(int n)
    {
        screenShotControl.SetState(n);
    }

    public void Feedbackis()
    {
        feedbackControl.SetState(1);
    }

    public void ToggleFeedback(bool em)
    {
        feedbackControl.Set(em);
    }

    public void Mute(bool em)
    {
        settingControl.ToggleMute(em);
    }

    public void Shake(bool em)
    {
        settingControl.ToggleShake(em);
    }

    public void Dive(bool em)
    {
        settingControl.ToggleDive(em);
    }

    public void Toggle(bool em)
    {
        settingControl.ToggleButton(em);
    }

    public void AndroidBackButton_OnPlayButton()
    {
        hudControl.ActiveIt();
    }

    public void DeActiveSettingButton()
    {
        scrollControl.Deactive_SettingButton();
    }

    /// <summary>
    /// Invoke calls methods by name string, so renaming IntroMusic, StopStartAnimation or ShowCD
    /// breaks these calls without any compiler error.
    /// </summary>
    public void ShowStartAnimation(float t)
    {
        Invoke("IntroMusic",0.4f);
        ball.ShowBall(true);
        ball.setPos(new Vector3(0f, 0f, 0f));
        // The ball starts at the origin and is sent toward (10, 3, 0) while every panel, including
        // the coin/dive panel, is hidden.
        ball.MoveToPos(new Vector3(10f, 3f, 0f), 4f, 40f, 1, 1);
        SplashScreen.SetActive(false);
        IntroQuad.SetActive(true);
        ToggleLevel(false);
        ToggleHUD(false);
        ToggleGameOver(false);
        TogglePanel(false);
        cdControl.SetState(-1);
        thirdControl.SetState(-1);
        Invoke("StopStartAnimation", t);
    }

    private void IntroMusic()
    {
        SoundControl.instance.PlayClip(SoundList.IntroFX);
    }

    /// <summary>
    /// Ends the intro and queues ShowCD. From ShowStartAnimation, the coin panel therefore appears
    /// after t + 1 seconds.
    /// </summary>
    void StopStartAnimation()
    {
        ball.ShowBall(false);
        IntroQuad.SetActive(false);
        ToggleLevel(false);
        Invoke("ShowCD", 1f);
    }

    void ShowCD()
    {
        // A destroyed Unity object compares equal to null, so later calls skip the Destroy.
        if(SecCamera!=null)
            Destroy(SecCamera.gameObject);
        cdControl.SetState(1);
    }

    /// <summary>
    /// With CdControl, 1 slides the coin/dive panel in from the left, 2 from the right, and zero or
    /// negative hides it.
    /// </summary>
    public void SwitchCD(int n)
    {
        cdControl.SetState(n);
    }

    public void StoreItemPlay()
    {
        ToggleStoreItem(3);
    }

    public void StoreItemBack()
    {
        ToggleStoreItem(2);
        ToggleScrollPanel(true);
    }

    /// <summary>
    /// Opens the settings over the shared Panel background and hides the coin/dive panel.
    /// </summary>
    public void SettingButton()
    {
        EarnDisable();
        PanelToggle(true);
        TogglePanel(false);
        ToggleSetting(true);
        SwitchCD(-1);
    }

    public void SettingPlay()
    {
        settingControl.PlaySetting(false);
    }

    /// <summary>
    /// Closes settings and credits, brings the coin panel back from the left and asks GST to show
    /// its panel.
    /// </summary>
    public void BackButton()
    {
        SwitchCD(1);
        PanelToggle(false);
        ToggleSetting(false);
        ToggleCreditPanel(false);
        GST.instance.ShowPanel();
    }

    public void UI_CreditBackButton()
    {
        ToggleSetting(true);
        ToggleCreditPanel(false);
    }

    public void UI_GiftButton()
    {
        EarnDisable();
        PanelToggle(true);
        TogglePanel(false);
        SwitchCD(-1);
        ToggleGift(true,1);
        AndroidBackButton.instance.CurrentState = AndroidBackButton.FREE_GIFT;
    }

    /// <summary>
    /// The store does not open while the back-button state is GAME_PLAY.
    /// </summary>
    public void StoreButton()
    {
        if (AndroidBackButton.instance.CurrentState != AndroidBackButton.GAME_PLAY)
        {
            ToggleScrollPanel(true);
            PanelToggle(true);
            SwitchCD(2);
            ToggleHUD(false);
            levelControl.KillAllTap();
        }
    }

    /// <summary>
    /// The coin panel slides in from the right while the prize panel takes state 1.
    /// </summary>
    public void PrizeButton()
    {
        EarnDisable();
        PanelToggle(true);
        TogglePanel(false);
        SwitchCD(2);
        TogglePrize(1);
    }

    public void ResetButton()
    {
        PanelToggle(false);
        TutorialControl.instance.IsReseting();
        ToggleSetting(false);

    }

    public void TakeGiftButton()
    {
        TakeGift();
    }

    /// <summary>
    /// Identical to BackGiftButton except that it also calls GST.instance.ShowPanel.
    /// </summary>
    public void PlayGiftButton()
    {
        PanelToggle(false);
        SwitchCD(1);
        ToggleGift(false, -1);
        TogglePrize(-1);
        GST.instance.ShowPanel();
    }

    public void BackGiftButton()
    {
        PanelToggle(false);
        SwitchCD(1);
        ToggleGift(false, -1);
        TogglePrize(-1);
    }

    /// <summary>
    /// Opens a mail link and records a Feedback analytics event with value 1.
    /// </summary>
    public void FeedBackButton()
    {
        Application.OpenURL("mailto:support@gamestudio.example");
        Analytics.instance.SendEvent(AnalKeys.Feedback, 1);
    }

    public void FeedBackYes()
    {
        ToggleFeedback(true);
    }

    public void FeedBackNo()
    {
        ToggleFeedback(false);
    }

    public void CreditButton()
    {
        ToggleSetting(false);
        ToggleCreditPanel(true);
    }

    public void TossButton()
    {
        TogglePrize(2);
    }

    public void DeactivateStoreObject()
    {
        // Hides Panel directly rather than through PanelToggle.
        Panel.SetActive(false);
        scrollControl.DeactiveYourself();
    }

    public void StoreBackButton()
    {
        ToggleScrollPanel(false);
        PanelToggle(false);
        SwitchCD(1);
    }

    public void CoinButton()
    {
        PanelToggle(true);
        SwitchCD(2);
        TogglePrize(3);

    }

    /// <summary>
    /// Each On/Off pair updates the settings panel display and then the system it controls. Mute
    /// drives the audio source, Shake drives the global shake flag, and the Dive pair only updates
    /// the settings panel.
    /// </summary>
    public void MuteOff()
    {
        Mute(false);
        SoundControl.instance.ToggleAudioSource(false);
    }

    public void MuteOn()
    {
        Mute(true);
        SoundControl.instance.ToggleAudioSource(true);
    }

    public void ShakeOff()
    {
        Shake(false);
        BatsmanInput.ToggleGlobalShake(false);
    }

    public void ShakeOn()
    {
        Shake(true);
        BatsmanInput.ToggleGlobalShake(true);
    }

    public void DiveOff()
    {
        Dive(false);
    }

    public void DiveOn()
    {
        Dive(true);
    }

    /// <summary>
    /// LEFT sends false and RIGHT sends true to the settings toggle.
    /// </summary>
    public void ToggleLEFT()
    {
        Toggle(false);
    }

    public void ToggleRIGHT()
    {
        Toggle(true);
    }

    /// <summary>
    /// Same restore as BackButton but for the prize panel, which is reset with -1.
    /// </summary>
    public void WinPrizeBackButton()
    {
        PanelToggle(false);
        SwitchCD(1);
        GST.instance.ShowPanel();
        TogglePrize(-1);
    }

    public void AdButton()
    {
        TogglePanel(false);
    }

    public void RateButton()
    {
        Application.OpenURL("market://details?id=com.jalritia.omar");
    }

    public void EarnDisable()
    {
        EarnCoin.SetActive(false);
    }

    //------------------------------------Share Code-----------------------------
    public void UI_GameOverShare()
    {
        // The 2x2 size is only a starting size. LoadImage resizes the texture to the PNG or JPG
        // held in imageAsset.
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(imageAsset.bytes);

        string downloadLink = string.Empty;
        downloadLink = "http://download.example/omr-android";

        // The share text includes the current score from GST.
        SPShareUtility.ShareMedia("One More Run",
            "I just scored " +GST.instance.GetScore()+ " in One More Run! You? Download One More Run here : " + downloadLink,
            tex);
    }

    public void UI_GiftShare()
    {
        // Same as the game-over share, but with the gift image and a fixed message.
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(giftAsset.bytes);

        string downloadLink = string.Empty;
        downloadLink = "http://download.example/omr-android";

        SPShareUtility.ShareMedia("One More Run",
            "I just won an amazing prize in One More Run. You? Download One More Run here : " + downloadLink,
            tex);
    }
}
