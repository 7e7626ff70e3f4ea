using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The screens: splash and intro, the level screen (main menu), the HUD with the six meter and the
/// run texts, game over with its menu and follow-ups (rate prompt, share), settings, credits, the
/// third umpire and DRS panels, the screenshot and the loading panel.
/// </summary>
public static partial class MainScene
{
	static GUIControl gui;
	static HUDControl hudControl;
	static LevelGUIControl levelScreen;
	static GameOverGUIControl gameOver;
	static SettingPanelControl settingPanel;
	static Button tapToPlay, leaderButton, hitSix, diveButton, pauseButton, playAgain, videoImage, drsVideo;

	static void BuildGUI()
	{
		GameObject g = Ui("GUI", canvas);
		g.tag = "GUI";
		gui = g.AddComponent<GUIControl>();
		gui.SplashScreen = Picture(canvas, "SplashScreen", "SplashScreen").gameObject;
		gui.IntroQuad = Picture(canvas, "IntroQuad", "IntroQuad").gameObject;
		gui.IntroQuad.SetActive(false);
		gui.imageAsset = new TextAsset { name = "ShareImage" };
		gui.giftAsset = new TextAsset { name = "GiftImage" };

		BuildLevelScreen();
		BuildHUD();
		BuildGameOver();
		gui.Panel = Picture(canvas, "Panel", "Panel").gameObject;
		gui.Panel.AddComponent<PanelControl>();
		gui.Panel.SetActive(false);
		BuildSettings();
		BuildCredits();
		BuildThirdUmpire();

		GameObject shot = Picture(canvas, "ScreenShot").gameObject;
		gui.ScreenSht = shot;
		shot.AddComponent<ScreenShot>().Frame = Picture(shot.transform, "Frame", "Frame").gameObject;
		shot.SetActive(false);

		GameObject loading = Picture(canvas, "LoadingPanel", "LoadingPanel").gameObject;
		loading.AddComponent<LoadingControl>().messageText = Label(loading.transform, "LoadingText", "CONNECTING..");
		loading.SetActive(false);
	}

	/// The level screen: "GET READY", the match label, tap to play, the menu buttons and the ticker;
	/// after a win "YOU WON" and the streak. LevelGUIControl slides the buttons to x 0.9 and 0.1.
	static void BuildLevelScreen()
	{
		Transform t = Ui("Level", canvas).transform;
		gui.Level = t.gameObject;
		levelScreen = t.gameObject.AddComponent<LevelGUIControl>();
		levelScreen.Quad2 = Picture(t, "Quad2", "Quad2", 0.5f, 0.7f).gameObject;
		levelScreen.YouWon = Label(t, "YouWon", "YOU WON", 0.5f, 0.75f).gameObject;
		levelScreen.WinStreaktext = Label(t, "WinStreak", "WIN STREAK", 0.5f, 0.65f).gameObject;
		levelScreen.WinNum = Ui("WinNum", levelScreen.WinStreaktext.transform, 0.65f, 0.65f).AddComponent<TextMesh>();
		levelScreen.BonusPoint = Label(t, "BonusPoint", "STREAK BONUS", 0.5f, 0.6f).gameObject;
		Image bonusCoin = Picture(t, "BonusCoin", "BonusCoin", 0.7f, 0.6f);
		levelScreen.BonusCoin = bonusCoin.gameObject;
		bonusCoin.gameObject.AddComponent<BonusCoinTween>().coin = bonusCoin;
		bonusCoin.gameObject.SetActive(false);
		levelScreen.GetReady = Label(t, "GetReady", "GET READY", 0.5f, 0.75f).gameObject;
		levelScreen.One = Picture(t, "One", "One", 0.5f, 0.7f).gameObject;
		levelScreen.Level1 = Picture(t, "Level1", "Level1", 0.5f, 0.62f).gameObject;
		levelScreen.TeamQuad = Picture(t, "TeamQuad", "TeamQuad", 0.5f, 0.55f).gameObject;
		levelScreen.vs = Ui("MatchLabel", levelScreen.TeamQuad.transform, 0.5f, 0.55f).AddComponent<TextMesh>();
		levelScreen.nextMatch = Picture(t, "NextMatch", "NextMatch", 0.5f, 0.48f).gameObject;
		tapToPlay = Click(t, "TapToPlay", null, 0.5f, 0.3f);
		levelScreen.TapButton = tapToPlay.gameObject;
		// The store gives the back key its state as it opens, and its back button leaves it as the key does.
		Button store = Click(t, "StoreButton", gui.StoreButton, 0.9f, 0.07f);
		store.onClick.AddPersistentListener(() => backKey.CurrentState = AndroidBackButton.STORE);
		levelScreen.StoreButton = store.gameObject;
		leaderButton = Click(t, "ShowLeaderBoard", null, 0.9f, 0.17f);
		levelScreen.LeaderButton = leaderButton.gameObject;
		levelScreen.SettingPlay = Click(t, "SettingButton", gui.SettingButton, 0.1f, 0.07f).gameObject;
		levelScreen.Ticker = Ui("Ticker", t, 0.5f, 0.04f);
		// Active, so its download starts when the level screen first shows and its Start runs before it draws.
		levelScreen.Ticker.AddComponent<TickerControl>();

		levelScreen.SignIn = Picture(t, "SignIn", "SignIn", 0.5f, 0.5f).gameObject;
		Label(levelScreen.SignIn.transform, "SignInText", "SIGN IN TO COMPETE WITH YOUR FRIENDS", 0.5f, 0.55f);
		Click(levelScreen.SignIn.transform, "SignInHere", levelScreen.SignInHere, 0.35f, 0.45f);
		Click(levelScreen.SignIn.transform, "ResumeSequence", levelScreen.ResumeSequence, 0.65f, 0.45f);
		levelScreen.SignIn.SetActive(false);
		// At load the screen is hidden, as LevelGUIControl.switchingOff leaves it; its states show each part.
		foreach (GameObject o in new[] { levelScreen.YouWon, levelScreen.WinStreaktext, levelScreen.BonusPoint, levelScreen.GetReady, levelScreen.TapButton, t.gameObject }) o.SetActive(false);
	}

	/// The HUD: score, runs needed and balls left, the bottom panel (top score or rival), pause, the
	/// six and dive buttons, the texts the batsmen show, the six image and the six meter.
	static void BuildHUD()
	{
		GameObject g = Ui("HUD", canvas);
		g.tag = "HudObject";
		gui.Hud = g;
		hudControl = g.AddComponent<HUDControl>();
		Transform t = g.transform;
		hudControl.currentScore = Label(t, "Score", "", 0.5f, 0.93f);
		hudControl.UP2 = Ui("UP2", t, 0.5f, 0.85f);
		hudControl.UpRequiredScore = Label(hudControl.UP2.transform, "RunsNeeded", "", 0.4f, 0.85f);
		hudControl.UpBallLeft = Label(hudControl.UP2.transform, "BallsLeft", "", 0.6f, 0.85f);
		hudControl.NT = Ui("NT", t, 0.5f, 0.75f);
		hudControl.NextTgt = Label(hudControl.NT.transform, "NextTarget", "", 0.5f, 0.75f);
		hudControl.underLine = Picture(hudControl.NT.transform, "UnderLine", "UnderLine", 0.5f, 0.72f).gameObject;
		hudControl.NT.SetActive(false);
		// The bottom panel rests at y 0; HUDControl drops it 8% of the height to hide it.
		hudControl.panel = Ui("BottomPanel", t, 0.5f, 0f);
		hudControl.SocialName = Label(hudControl.panel.transform, "SocialName", "", 0.5f, 0.02f);
		hudControl.TopScore1 = Ui("TopScore", hudControl.panel.transform, 0.5f, 0.05f).AddComponent<TextMesh>();
		pauseButton = Click(t, "TogglePause", null, 0.935f, 0.95f);
		hudControl.pausebutton = pauseButton.gameObject;
		hitSix = Click(t, "HitSix", null, 0.15f, 0.3f);
		hudControl.sixButton = hitSix.gameObject;
		hudControl.sixButton.SetActive(false);
		diveButton = Click(t, "OnSwipe", null, 0.15f, 0.2f);
		hudControl.diveButton = diveButton.gameObject;
		hudControl.diveButton.SetActive(false);
		// The HUD's "PERFECT" that flies into the six meter after the pop over the pitch.
		hudControl.PerfectUI = Label(t, "HudPerfect", "PERFECT", 0.25f, 0.6f).gameObject;
		HUDperfectScript toMeter = hudControl.PerfectUI.AddComponent<HUDperfectScript>();
		hudControl.PerfectUI.SetActive(false);

		// World texts over the pitch that the batsmen switch on; each hides itself after its pop.
		GameObject perfect = Obj("PerfectText", t);
		perfect.AddComponent<TextMesh>().text = "PERFECT RUN";
		perfect.AddComponent<PerfectGUI>().hudPerfectui = hudControl.PerfectUI;
		toMeter.perfectTextMesh = perfect.transform;
		perfect.SetActive(false);
		GameObject late = Obj("LateText", t);
		late.AddComponent<TextMesh>().text = "LATE";
		late.AddComponent<Disable>();
		late.SetActive(false);

		GameObject six = Picture(canvas, "SixImage", null, 0.5f, -1f).gameObject;
		SixSiddhu cheer = six.AddComponent<SixSiddhu>();
		cheer.cheerleader1 = Blank("cheerleader1");
		cheer.cheerleader2 = Blank("cheerleader2");
		cheer.cheerleader3 = Blank("cheerleader3");
		Label(six.transform, "SixText", "SIX!", 0.5f, 0.3f);
		six.SetActive(false);

		// Active at load: its Awake sets the instance and hides it until play.
		GameObject meter = Ui("SixMeter", canvas, 0.08f, 0.6f);
		MeterUIscript m = meter.AddComponent<MeterUIscript>();
		m.ChangeUI = Picture(meter.transform, "MeterFill", "MeterFill", 0.08f, 0.6f).gameObject;
		m.SixIconUI = Picture(meter.transform, "SixIcon", "SixIcon", 0.08f, 0.7f).gameObject;
	}

	/// Game over ("YOU LOSE", runs, TOP, streak) with its follow-ups (rate prompt, share prompt), and
	/// the game-over menu that slides in after it (play, settings, screenshot, video, team, prize).
	static void BuildGameOver()
	{
		Transform t = Ui("GameOver", canvas).transform;
		gui.Over = t.gameObject;
		gameOver = t.gameObject.AddComponent<GameOverGUIControl>();
		gameOver.youLoseTime = 1f;
		gameOver.YouLose = Label(t, "YouLose", "YOU LOSE", 0.5f, 0.75f).gameObject;
		gameOver.Over1 = Picture(t, "Over1", "Over1", 0.5f, 0.7f).gameObject;
		gameOver.Score = Label(t, "Runs", "RUNS", 0.5f, 0.7f).gameObject;
		gameOver.ActualScore = Ui("ActualScore", gameOver.Score.transform, 0.5f, 0.66f);
		gameOver.ActualScore.AddComponent<TextMesh>();
		gameOver.TopScore = Ui("TopScore", t, 0.5f, 0.62f);
		gameOver.TopScore.AddComponent<TextMesh>();
		gameOver.Over2 = Picture(t, "Over2", "Over2", 0.5f, 0.55f).gameObject;
		gameOver.Streak = Label(t, "Streak", "WIN STREAK", 0.5f, 0.55f).gameObject;
		gameOver.WinStreak = Ui("WinStreak", gameOver.Streak.transform, 0.65f, 0.55f).AddComponent<TextMesh>();
		// Active at load for its Awake (the launch count); its parts are hidden until FirstState shows them.
		foreach (GameObject o in new[] { gameOver.YouLose, gameOver.Over1, gameOver.Score, gameOver.TopScore, gameOver.Over2, gameOver.Streak }) o.SetActive(false);

		Transform share = Picture(t, "SharePanel", "SharePanel").transform;
		gameOver.ShareScreen = share.gameObject;
		gameOver.UpText = Label(share, "UpText", "", 0.5f, 0.6f);
		gameOver.DownText = Label(share, "DownText", "", 0.5f, 0.55f);
		SharePanelControl sharePanel = share.gameObject.AddComponent<SharePanelControl>();
		sharePanel.ShareButton = Click(share, "UI_GameOverShare", gui.UI_GameOverShare, 0.5f, 0.45f).gameObject;
		Click(share, "ShareCloseButton", sharePanel.CloseButton, 0.85f, 0.7f);
		share.gameObject.SetActive(false);

		Transform f = Ui("FeedBack", t).transform;
		gui.FeedBack = f.gameObject;
		gameOver.Feedback = f.gameObject.AddComponent<FeedBackControl>();
		gameOver.Feedback.Panel = Picture(f, "FeedBackPanel", "FeedBackPanel").gameObject;
		gameOver.Feedback.textline = Label(f, "FeedBackText", "", 0.5f, 0.55f).gameObject;
		Click(f, "FeedBackYes", gui.FeedBackYes, 0.35f, 0.45f);
		Click(f, "FeedBackNo", gui.FeedBackNo, 0.65f, 0.45f);
		f.gameObject.SetActive(false);

		Transform s = Ui("SlidePanel", canvas, 0.5f, 0.25f).transform;
		gui.SlidePanel = s.gameObject;
		gameOver.Feedback.Slide = s.gameObject;
		Transform m = Ui("GameOverMenu", s, 0.5f, 0.25f).transform;
		s.gameObject.AddComponent<SlidePanelControl>().GameOverMenu = m.gameObject;
		GameMenu gameMenu = m.gameObject.AddComponent<GameMenu>();
		gameMenu.MainMenu = Picture(m, "MainMenu", "MainMenu", 0.5f, 0.25f).gameObject;
		gameMenu.Tap1 = Picture(m, "Tap1", "Tap", 0.25f, 0.28f).gameObject;
		gameMenu.Tap2 = Picture(m, "Tap2", "Tap", 0.5f, 0.28f).gameObject;
		gameMenu.UpDown = Picture(m, "UpDown", "UpDown", 0.5f, 0f).gameObject;
		gameMenu.UpDownText = Label(gameMenu.UpDown.transform, "UpDownText", "", 0.5f, 0f);
		gameMenu.UpDown.SetActive(false);
		playAgain = Click(m, "AndroidBackButton_OnPlayButton", null, 0.5f, 0.15f);
		Click(m, "GameOverSettingButton", gui.SettingButton, 0.1f, 0.07f);
		Click(m, "ToggleScreenShot", () => gui.ToggleScreenShot(1), 0.9f, 0.07f);
		// Each button gives its hint (video not ready, coins to go, time to the prize); the image buttons
		// over the first two take the offer (the video, the coin toss for a team).
		Click(m, "Vide", gameMenu.Vide, 0.25f, 0.31f);
		videoImage = Click(m, "ShowIncentivisedVideoAdd", null, 0.25f, 0.31f);
		Click(m, "Team", gameMenu.Team, 0.5f, 0.31f);
		// The toss is on offer from 100 coins (GameMenu bounces its image then); with fewer the tap falls to
		// the hint beneath.
		Click(m, "CoinButton", () => { if (Soomla.Store.StoreInventory.GetItemBalance("gold_coin") >= 100) gui.CoinButton(); else gameMenu.Team(); }, 0.5f, 0.31f);
		// TimeControl switches these listeners by index when the prize is due: 0 and 2 on, 1 off.
		Button prize = Click(m, "PrizeButton", gui.UI_GiftButton, 0.75f, 0.31f);
		prize.onClick.AddPersistentListener(gameMenu.Prize);
		prize.onClick.AddPersistentListener(gui.EarnDisable);
		prize.onClick.SetPersistentListenerState(0, UnityEventCallState.Off);
		prize.onClick.SetPersistentListenerState(2, UnityEventCallState.Off);
		Label(prize.transform, "PrizeTimer", "", 0.75f, 0.31f);
		Picture(m, "PrizeImage", "PrizeImage", 0.75f, 0.31f);
		s.gameObject.SetActive(false);
	}

	/// Settings: each switch shows one of its two buttons, the one that changes the setting.
	static void BuildSettings()
	{
		Transform t = Picture(canvas, "SettingPanel", "SettingPanel").transform;
		gui.SettingPanel = t.gameObject;
		settingPanel = t.gameObject.AddComponent<SettingPanelControl>();
		Label(t, "SettingsTitle", "SETTINGS", 0.5f, 0.8f);
		Label(t, "SoundLabel", "SOUND", 0.3f, 0.7f);
		settingPanel.MuteON = Click(t, "MuteOn", gui.MuteOn, 0.7f, 0.7f).gameObject;
		settingPanel.MuteOFF = Click(t, "MuteOff", gui.MuteOff, 0.7f, 0.7f).gameObject;
		Label(t, "ShakeLabel", "SHAKE", 0.3f, 0.62f);
		settingPanel.ShakeON = Click(t, "ShakeOn", gui.ShakeOn, 0.7f, 0.62f).gameObject;
		settingPanel.ShakeOFF = Click(t, "ShakeOff", gui.ShakeOff, 0.7f, 0.62f).gameObject;
		Label(t, "DiveLabel", "DIVE BUTTON", 0.3f, 0.54f);
		Button diveOn = Click(t, "DiveOn", gui.DiveOn, 0.7f, 0.54f);
		diveOn.onClick.AddPersistentListener(hudControl.OnOffDiveButton);
		settingPanel.DiveON = diveOn.gameObject;
		Button diveOff = Click(t, "DiveOff", gui.DiveOff, 0.7f, 0.54f);
		diveOff.onClick.AddPersistentListener(hudControl.OnOffDiveButton);
		settingPanel.DiveOFF = diveOff.gameObject;
		Label(t, "SideLabel", "BUTTONS LEFT / RIGHT", 0.3f, 0.46f);
		// ToggleLEFT shows the ON look and ToggleRIGHT the OFF look, so each hides itself.
		Button left = Click(t, "ToggleLEFT", gui.ToggleLEFT, 0.7f, 0.46f);
		left.onClick.AddPersistentListener(hudControl.ToggleLeftRight);
		settingPanel.ToggleOFF = left.gameObject;
		Button right = Click(t, "ToggleRIGHT", gui.ToggleRIGHT, 0.7f, 0.46f);
		right.onClick.AddPersistentListener(hudControl.ToggleLeftRight);
		settingPanel.ToggleON = right.gameObject;
		// Leaving by a button sets the back key's state as leaving by the back key does.
		Button reset = Click(t, "ResetButton", gui.ResetButton, 0.5f, 0.38f);
		reset.onClick.AddPersistentListener(() => { if (backKey.CurrentState == AndroidBackButton.SETTING_PLAY) backKey.CurrentState = AndroidBackButton.MAIN_MENU; });
		Click(t, "RateButton", gui.RateButton, 0.3f, 0.3f);
		Click(t, "FeedBackButton", gui.FeedBackButton, 0.7f, 0.3f);
		Click(t, "CreditButton", gui.CreditButton, 0.5f, 0.22f);
		Button play = Click(t, "SettingPlay", gui.SettingPlay, 0.1f, 0.9f);
		play.onClick.AddPersistentListener(() => backKey.CurrentState = AndroidBackButton.MAIN_MENU);
		settingPanel.BackPlay = play.gameObject;
		Button over = Click(t, "BackButton", gui.BackButton, 0.1f, 0.9f);
		over.onClick.AddPersistentListener(() => backKey.CurrentState = AndroidBackButton.GAME_OVER);
		settingPanel.BackOver = over.gameObject;
		settingPanel.Panel = gui.Panel;
		settingPanel.StoreButton = levelScreen.StoreButton;
		settingPanel.LeaderButton = levelScreen.LeaderButton;
		settingPanel.SettingButton = levelScreen.SettingPlay;
		settingPanel.TapTap = levelScreen.TapButton;
		settingPanel.Ticker = levelScreen.Ticker;
		t.gameObject.SetActive(false);
	}

	/// Credits: a back button for each way in, the Twitter link and the version labels.
	static void BuildCredits()
	{
		Transform t = Picture(canvas, "CreditPanel", "CreditPanel").transform;
		gui.CreditPanel = t.gameObject;
		CreditPanelControl credits = t.gameObject.AddComponent<CreditPanelControl>();
		credits.Start_BackButton = Click(t, "UI_CreditBackButton", gui.UI_CreditBackButton, 0.1f, 0.9f).gameObject;
		credits.Over_BackButton = Click(t, "OverUI_CreditBackButton", gui.UI_CreditBackButton, 0.1f, 0.9f).gameObject;
		Click(t, "OpenTwitter", credits.OpenTwitter, 0.5f, 0.45f);
		storeVersionScript versions = t.gameObject.AddComponent<storeVersionScript>();
		versions.version = Label(t, "Version", "VERSION 1.0", 0.5f, 0.3f).gameObject;
		versions.codeVersion = Label(t, "CodeVersion", "CODE VERSION 10", 0.5f, 0.3f).gameObject;
		versions.storeVersion = Label(t, "StoreVersion", "STORE VERSION 1.0", 0.5f, 0.3f).gameObject;
		versions.codeVersion.SetActive(false);
		versions.storeVersion.SetActive(false);
		Click(t, "VersionButton", versions.Button, 0.5f, 0.3f);
		t.gameObject.SetActive(false);
	}

	/// The third umpire's view and the DRS offer (a review for 100 coins or a video).
	static void BuildThirdUmpire()
	{
		Transform t = Ui("ThirdUmpire", canvas).transform;
		gui.ThirdUmpire = t.gameObject;
		// ThirdUmpireControl shows out and not out through this renderer.
		t.gameObject.AddComponent<MeshRenderer>();
		ThirdUmpireControl umpire = t.gameObject.AddComponent<ThirdUmpireControl>();
		umpire.ThirdUmpire = Label(t, "ThirdUmpireTitle", "THIRD UMPIRE", 0.5f, 0.85f).gameObject;
		umpire.ThirdUmpireAnim = Picture(t, "ThirdUmpireAnim", "ThirdUmpireAnim", 0.5f, 0.5f).gameObject;
		umpire.NormalStump = Blank("NormalStump");
		umpire.brokenStump = Blank("brokenStump");
		umpire.Stump = Picture(umpire.ThirdUmpireAnim.transform, "Stump", "NormalStump", 0.5f, 0.5f).gameObject;
		umpire.Bat = Picture(umpire.ThirdUmpireAnim.transform, "Bat", "Bat", 0.4f, 0.45f).gameObject;
		umpire.Bowl = Picture(umpire.ThirdUmpireAnim.transform, "Bowl", "Bowl", 0.7f, 0.6f).gameObject;
		umpire.BowlShadow = Picture(umpire.ThirdUmpireAnim.transform, "BowlShadow", "BowlShadow", 0.7f, 0.45f).gameObject;
		umpire.DecisionPending = Label(t, "DecisionPending", "DECISION PENDING", 0.5f, 0.75f).gameObject;
		umpire.Review = Label(t, "Review", "REVIEW", 0.5f, 0.75f).gameObject;
		umpire.Out = Label(t, "Out", "OUT", 0.5f, 0.75f).gameObject;
		umpire.NotOut = Label(t, "NotOut", "NOT OUT", 0.5f, 0.75f).gameObject;
		t.gameObject.SetActive(false);

		Transform d = Picture(canvas, "DRSPanel", "DRSPanel").transform;
		umpire.ThirdUmpireDRS = d.gameObject;
		DRSControl drs = d.gameObject.AddComponent<DRSControl>();
		Label(d, "DRSText", "REVIEW THE DECISION?", 0.5f, 0.65f);
		// As on the game-over menu: the review for coins from 100 coins, with fewer the hint; the video's
		// hint lies beneath its button.
		drs.CoinObject = Click(d, "DRSCoinButton", () => { if (Soomla.Store.StoreInventory.GetItemBalance("gold_coin") >= 100) umpire.DRSCoinButton(); else drs.CoinButton(); }, 0.35f, 0.5f).gameObject;
		Label(drs.CoinObject.transform, "DRSCoinText", "100 COINS", 0.35f, 0.5f);
		Click(d, "AdButton", drs.AdButton, 0.65f, 0.5f);
		drsVideo = Click(d, "DRSShowIncentivisedVideoAdd", null, 0.65f, 0.5f);
		drs.AdObject = drsVideo.gameObject;
		Label(drs.AdObject.transform, "DRSVideoText", "WATCH A VIDEO", 0.65f, 0.5f);
		Click(d, "DRSCloseButton", drs.CloseButton, 0.85f, 0.7f);
		drs.UpDownTextPanel = Picture(d, "UpDownTextPanel", "UpDown", 0.5f, 0f).gameObject;
		drs.UpdownText = Label(drs.UpDownTextPanel.transform, "UpdownText", "", 0.5f, 0f);
		drs.UpDownTextPanel.SetActive(false);
		d.gameObject.SetActive(false);
	}

	static void LinkGUI()
	{
		GST gst = Comp<GST>();
		tapToPlay.onClick.AddPersistentListener(() => gst.SetState(GST.GAME_PLAY));
		SocialControl social = Comp<SocialControl>();
		leaderButton.onClick.AddPersistentListener(() => social.ShowLeaderBoard(true));
		pauseButton.onClick.AddPersistentListener(Comp<TutorialControl>().TogglePause);
		// The striker's Batsman takes the six; a dive goes to both, as a swipe does.
		Batsman b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<Batsman>();
		Batsman b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<Batsman>();
		hitSix.onClick.AddPersistentListener(b1.HitSix);
		hitSix.onClick.AddPersistentListener(b2.HitSix);
		diveButton.onClick.AddPersistentListener(b1.OnSwipe);
		diveButton.onClick.AddPersistentListener(b2.OnSwipe);
		// As the back key does on game over.
		playAgain.onClick.AddPersistentListener(() => gst.SetState(GST.GAME_START));
		playAgain.onClick.AddPersistentListener(gst.StreakToZero);
		playAgain.onClick.AddPersistentListener(gst.GameOverScreenDone);
		playAgain.onClick.AddPersistentListener(gui.AndroidBackButton_OnPlayButton);
		playAgain.onClick.AddPersistentListener(gui.EarnDisable);
		AdControl ads = Comp<AdControl>();
		videoImage.onClick.AddPersistentListener(ads.ShowIncentivisedVideoAdd);
		drsVideo.onClick.AddPersistentListener(ads.ShowIncentivisedVideoAdd);
		gui.EarnCoin = ads.AdNumCoin;

		gui.CD = Comp<CdControl>().gameObject;
		gui.Gift = Comp<GiftControl>().gameObject;
		gui.Coin = Comp<FreeTeamGift>().gameObject;
		gui.ScrollPanel = Comp<ScrollPanelControl>().gameObject;
		gui.StoreItem = Comp<StoreItemControl>().gameObject;
		gameOver.StorePushScreen = Comp<StorePushControl>().gameObject;
		settingPanel.Cd = gui.CD;
		settingPanel.ObjectiveButton = Named("ObjectiveOpenButton");
		levelScreen.ObjectiveButton = settingPanel.ObjectiveButton;
		levelScreen.FingerPoint = Named("DeactivateFinger");
	}
}
