using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings, social and services (J31-J40): settings and credits, rate and feedback, share, screenshot,
/// leaderboards, notifications, the ticker and analytics, played from the main menu or game over.
/// </summary>
public class ServicesTests
{
	const string Board = "YOUR_SCORE_LEADERBOARD_ID";
	const string StreakBoard = "YOUR_STREAK_LEADERBOARD_ID";

	StringWriter printed;

	/// Loads as Play.Load does, as a fresh start of the app, with what the stand-ins print from here on
	/// kept in Printed.
	string Load(params string[] prefs)
	{
		printed = new StringWriter();
		Console.SetOut(printed);
		return Play.Load(prefs);
	}

	string Printed { get { return printed.ToString(); } }

	/// A file of the data folder, as the phone holds it.
	static void Save(string data, string file, params string[] lines)
	{
		File.WriteAllLines(Path.Combine(data, file), lines);
	}

	/// One frame; the coach's "tap to go on" is tapped as soon as it shows.
	static void Step()
	{
		Host.Frame();
		if (Play.Showing("RegainOnTap")) Play.Tap("RegainOnTap");
	}

	static void StepUntil(Func<bool> done, float seconds)
	{
		for (int f = 0; f < seconds * 60 && !done(); f++) Step();
	}

	/// Waits for the striker to play the ball, then taps to run, and taps again at each crease until
	/// that many runs are scored.
	static void Run(int runs)
	{
		bool near = false;
		for (int f = 0; f < 1200; f++)
		{
			Step();
			Vector3 a = Play.Where("Batsman1"), b = Play.Where("Batsman2");
			float d = Vector3.Distance(Play.Where("Ball"), a.z > b.z ? a : b);
			if (d < 1f) near = true;
			else if (near && d > 2f) break;
		}
		for (int r = 0; r < runs; r++)
		{
			string score = Play.Text("Canvas/HUD/Score");
			Host.Touch(540, 900);
			StepUntil(() => Play.Text("Canvas/HUD/Score") != score, 7);
		}
	}

	/// A perfect run earns the power shot (one is enough when "ObjectiveRewad_Sixes" is 1); the six
	/// button shows as the bowler runs in, and the player shakes while the ball comes; true when that
	/// ball went for six.
	static bool PerfectRunThenShake()
	{
		Run(2);
		StepUntil(() => Play.Showing("HitSix"), 15);
		Assert.True(Play.Showing("HitSix"), "the power shot is ready");
		int before = int.Parse(Play.Text("Canvas/HUD/Score"));
		StepUntil(() => Play.Where("Ball").z < -1.5f, 5);
		StepUntil(() => Play.Where("Ball").z > 0f, 5);
		Host.Shake();
		Run(0);
		StepUntil(() => Play.Showing("SixImage"), 5);
		if (!Play.Showing("SixImage")) return false;
		Assert.Equal("SIX!", Play.Text("Canvas/SixImage/SixText"));
		StepUntil(() => int.Parse(Play.Text("Canvas/HUD/Score") ?? "0") >= before + 6, 5);
		Assert.Equal(before + 6, int.Parse(Play.Text("Canvas/HUD/Score")));
		return true;
	}

	/// Plays no shot: the balls run out without the runs and the game-over menu shows.
	static void LoseAMatch()
	{
		Play.Tap("TapToPlay");
		StepUntil(() => Play.Showing("AndroidBackButton_OnPlayButton"), 120);
		Host.Wait(1);
	}

	// J31
	[Fact]
	public void SettingsAreSavedAppliedAndKeptAfterARestart()
	{
		string data = Load(Play.TutorialDone);
		StoreInventory.GiveItem("dive_id", 3);
		Host.Wait(8);
		Play.Tap("SettingButton");
		Play.Tap("MuteOn");
		Play.Tap("ShakeOff");
		Play.Tap("ToggleLEFT");
		Assert.False(GameObject.Find("SoundControl").GetComponent<AudioSource>().enabled, "muted");
		Play.Tap("SettingPlay");
		Assert.False(Play.Showing("SettingPanel"));

		// The dive button, on by default, slides in on the right while the batsmen run.
		Play.Tap("TapToPlay");
		Run(0);
		Host.Touch(540, 900);
		Host.Wait(0.7f);
		Assert.True(Play.Showing("OnSwipe"), "the dive button shows");
		Assert.Equal(1080 * 0.85f, GameObject.Find("OnSwipe").transform.position.x, 1);

		Play.Reload(data);
		Host.Wait(8);
		Assert.False(GameObject.Find("SoundControl").GetComponent<AudioSource>().enabled, "still muted");
		Play.Tap("SettingButton");
		foreach (string shown in new[] { "MuteOff", "ShakeOn", "DiveOff", "ToggleRIGHT", "SettingPlay" })
			Assert.True(Play.Showing(shown), shown);
		foreach (string hidden in new[] { "MuteOn", "ShakeOff", "DiveOn", "ToggleLEFT" })
			Assert.False(Play.Showing(hidden), hidden);

		// Turned off, the dive button stays away while the batsmen run.
		Play.Tap("DiveOff");
		Play.Tap("SettingPlay");
		Play.Tap("TapToPlay");
		Run(0);
		Host.Touch(540, 900);
		Host.Wait(0.7f);
		Assert.False(Play.Showing("OnSwipe"), "the dive button is off");
		Assert.Empty(Host.Exceptions);
	}

	/// "ShakeOn" is saved as 0 for on, 1 for off (GST reads it so at the start); the switch applies at once.
	[Theory]
	[InlineData("", false, 0, true)]
	[InlineData("ShakeOff", false, 1, false)]
	[InlineData("ShakeOff", true, 1, false)]
	[InlineData("ShakeOff ShakeOn", false, 0, true)]
	public void AShakeArmsTheSixOnlyWhileTheShakeSettingIsOn(string taps, bool restart, int saved, bool six)
	{
		string data = Load(Play.TutorialDone, "ObjectiveRewad_Sixes=1");
		Host.Wait(8);
		Play.Tap("SettingButton");
		foreach (string tap in taps.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) Play.Tap(tap);
		Play.Tap("SettingPlay");
		Assert.Equal(saved, PlayerPrefs.GetInt("ShakeOn", 0));
		if (restart)
		{
			Play.Reload(data);
			Host.Wait(8);
		}
		Play.Tap("TapToPlay");
		Assert.Equal(six, PerfectRunThenShake());
	}

	/// Leaving settings or credits by their buttons or by the back key goes back where they were opened,
	/// and they open again with their way back.
	[Fact]
	public void SettingsAndCreditsGoBackWhereTheyWereOpened()
	{
		Load(Play.TutorialDone, "ratekro=3", "GlobalRate=1");
		Host.Wait(8);
		for (int i = 0; i < 2; i++)
		{
			Play.Tap("SettingButton");
			Assert.True(Play.Showing("SettingPlay"), "the way back from the settings");
			Play.Tap("CreditButton");
			Play.Tap("UI_CreditBackButton");
			Play.Tap("CreditButton");
			Host.Back();
			Assert.True(Play.Showing("SettingPlay") && !Play.Showing("CreditPanel"), "back in the settings");
			if (i == 0) Play.Tap("SettingPlay");
			else Host.Back();
			Assert.False(Play.Showing("SettingPanel"));
			Assert.True(Play.Showing("TapToPlay"));
		}
		Host.Back();
		Assert.Contains("moveTaskToBack", Printed);

		// The game-over menu, once the rate prompt is answered.
		LoseAMatch();
		Play.Tap("FeedBackNo");
		Play.Tap("FeedBackNo");
		for (int i = 0; i < 2; i++)
		{
			Play.Tap("GameOverSettingButton");
			Assert.True(Play.Showing("BackButton"), "the way back from the settings");
			Play.Tap("CreditButton");
			Play.Tap("OverUI_CreditBackButton");
			Play.Tap("CreditButton");
			Host.Back();
			Assert.True(Play.Showing("BackButton") && !Play.Showing("CreditPanel"), "back in the settings");
			if (i == 0) Play.Tap("BackButton");
			else Host.Back();
			Assert.False(Play.Showing("SettingPanel"));
			Assert.True(Play.Showing("AndroidBackButton_OnPlayButton"), "the game-over menu");
		}
		Assert.Empty(Host.Exceptions);
	}

	// J32
	[Fact]
	public void ResetTheTutorialCoachesTheNextMatch()
	{
		Load(Play.TutorialDone);
		Host.Wait(8);
		Play.Tap("SettingButton");
		Play.Tap("ResetButton");
		Assert.False(Play.Showing("SettingPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentTutorialState")); // FirstTime
		// The settings open again with their way back.
		Play.Tap("SettingButton");
		Play.Tap("SettingPlay");
		Play.Tap("TapToPlay");
		for (int f = 0; f < 600 && !Play.Showing("RegainOnTap"); f++) Host.Frame();
		Assert.True(Play.Showing("Siddhu") && Play.Showing("RegainOnTap"), "the coach stops the first ball");
		Assert.Empty(Host.Exceptions);
	}

	// J33
	[Fact]
	public void CreditsOpenTheTwitterPageAndCycleTheVersions()
	{
		Load(Play.TutorialDone);
		Host.Wait(8);
		Play.Tap("SettingButton");
		Play.Tap("CreditButton");
		Assert.False(Play.Showing("SettingPanel"));
		Assert.True(Play.Showing("CreditPanel"));
		Play.Tap("OpenTwitter");
		Assert.Contains("[device] open http://twitter.com/", Printed);
		Assert.Equal("VERSION 1.0", Play.Text("Canvas/CreditPanel/Version"));
		Play.Tap("VersionButton");
		Assert.Equal("CODE VERSION 10", Play.Text("Canvas/CreditPanel/CodeVersion"));
		Play.Tap("VersionButton");
		Assert.Equal("STORE VERSION 1.0", Play.Text("Canvas/CreditPanel/StoreVersion"));
		Play.Tap("VersionButton");
		Assert.Equal("VERSION 1.0", Play.Text("Canvas/CreditPanel/Version"));
		Assert.Null(Play.Text("Canvas/CreditPanel/StoreVersion"));
		Play.Tap("UI_CreditBackButton");
		Assert.False(Play.Showing("CreditPanel"));
		Assert.True(Play.Showing("SettingPlay"));
		Assert.Empty(Host.Exceptions);
	}

	// J34
	[Fact]
	public void TheRatePromptOpensTheStorePageAndSettingsOpenMail()
	{
		Load(Play.TutorialDone, "ratekro=3", "GlobalRate=1");
		Host.Wait(8);
		LoseAMatch();
		Assert.StartsWith("DO YOU LIKE ", Play.Text("Canvas/GameOver/FeedBack/FeedBackText"));
		Play.Tap("FeedBackYes");
		Assert.Equal("WOULD YOU LIKE TO RATE US?", Play.Text("Canvas/GameOver/FeedBack/FeedBackText"));
		Play.Tap("FeedBackYes");
		Assert.Contains("[device] open market://details?id=", Printed);
		Assert.False(Play.Showing("FeedBack"));
		Assert.Equal(0, PlayerPrefs.GetInt("GlobalRate"));

		Play.Tap("GameOverSettingButton");
		Play.Tap("FeedBackButton");
		Assert.Contains("[device] open mailto:", Printed);
		Assert.Contains("[analytics] design Feedback = 1", Printed);
		Assert.Empty(Host.Exceptions);
	}

	/// The prompt waits for the fourth launch ("ratekro" counts them) and a first game over (GlobalRate
	/// 4, unset, becomes 1); once answered (GlobalRate 0) it never shows again. "No" twice asks for mail.
	[Theory]
	[InlineData("ratekro=3", true)]
	[InlineData("ratekro=2", false)]
	[InlineData("ratekro=5 GlobalRate=0", false)]
	public void TheRatePromptShowsAfterAFewLaunchesUntilAnswered(string prefs, bool prompt)
	{
		Load((Play.TutorialDone + " " + prefs).Split(' '));
		Host.Wait(8);
		LoseAMatch();
		Assert.Equal(prompt, Play.Showing("FeedBack"));
		if (!prompt) return;
		Play.Tap("FeedBackNo");
		Assert.Equal("WOULD YOU LIKE TO GIVE US FEEDBACK?", Play.Text("Canvas/GameOver/FeedBack/FeedBackText"));
		Play.Tap("FeedBackYes");
		Assert.Contains("[device] open mailto:support@", Printed);
		Assert.Equal(0, PlayerPrefs.GetInt("GlobalRate"));
	}

	// J35
	[Fact]
	public void ShareTheScoreAndAGiftThenCloseTheSharePanel()
	{
		string data = Load(Play.TutorialDone, "highscore=40");
		Save(data, "SoomlaStore.txt", "gold_coin\t100");
		Play.Reload(data);
		Host.Wait(8);
		// A game that has reached 70 runs in its earlier matches: a new best over 50.
		Play.Tap("TapToPlay");
		GST.instance.UpdateScore(70);
		StepUntil(() => Play.Showing("AndroidBackButton_OnPlayButton"), 120);
		Host.Wait(1);
		Assert.Equal("TOP SCORE", Play.Text("Canvas/GameOver/SharePanel/UpText"));
		Assert.Equal("70 RUNS!", Play.Text("Canvas/GameOver/SharePanel/DownText"));
		Play.Tap("UI_GameOverShare");
		Assert.Contains("I just scored 70 in ", Printed);
		Play.Tap("ShareCloseButton");
		Assert.False(Play.Showing("SharePanel"));

		Play.Tap("CoinButton");
		StepUntil(() => Play.Showing("UI_GiftShare"), 10);
		Play.Tap("UI_GiftShare");
		Assert.Contains("I just won an amazing prize in ", Printed);
		Assert.Empty(Host.Exceptions);
	}

	// J36
	[Fact]
	public void TheScreenshotShowsTheCaptureForTwoSeconds()
	{
		Load(Play.TutorialDone);
		Host.Wait(8);
		LoseAMatch();
		Play.Tap("ToggleScreenShot");
		Assert.True(Play.Showing("ScreenShot"));
		Assert.NotNull(GameObject.Find("ScreenShot").GetComponent<Image>().sprite);
		Assert.False(Play.Showing("Frame"), "the frame only shows while capturing");
		Host.Wait(1.9f);
		Assert.True(Play.Showing("ScreenShot"));
		Host.Wait(0.2f);
		Assert.False(Play.Showing("ScreenShot"));
		Assert.True(Play.Showing("AndroidBackButton_OnPlayButton"));
	}

	// J37
	[Fact]
	public void LeaderboardsTakeTheScoreAndStreakAndTheHudNamesTheNextRival()
	{
		string data = Load(Play.TutorialDone, "ObjectiveRewad_Sixes=1", "FirstOver=1");
		Save(data, "Leaderboards.txt", Board + "\tp2\tBob\t25", Board + "\tlocal-player\tLocal Player\t3");
		Play.Reload(data);
		Host.Wait(8);
		Assert.Contains("[play] signed in as Local Player", Printed);
		Play.Tap("ShowLeaderBoard");
		Assert.Contains("[play] leaderboards: ", Printed);

		// Won with a six (7 to get): the score and a streak of one are posted.
		Play.Tap("TapToPlay");
		Assert.True(PerfectRunThenShake());
		StepUntil(() => Play.Text("Canvas/Level/YouWon") != null, 10);
		Host.Wait(3);
		Assert.Contains("[play] score 8 posted to " + Board + ":", Printed);
		Assert.Contains("[play] score 1 posted to " + StreakBoard + ":", Printed);

		// The next match starts by itself; the bottom panel rises with the rival as the bowler runs in.
		StepUntil(() => Play.Where("Bowlerr").z > -6f && GameObject.Find("BottomPanel").transform.position.y > -1f, 15);
		Assert.Equal("NEXT: BOB  25", Play.Text("Canvas/HUD/BottomPanel/SocialName"));
		Assert.True(GameObject.Find("SocialName").transform.position.y > 0, "the rival is on the screen");
		Assert.Empty(Host.Exceptions);
	}

	// J38
	[Fact]
	public void AfterConsentRemindersAreScheduledOnPauseAndCancelledOnResume()
	{
		// Missions of level 2 all done: their reward (a six meter upgrade) asks for consent.
		Load(Play.TutorialDone, "Objective_GameOn=1", "Objective_ShowButton=1", "Objective_currentLevel=2",
			"Objective1_Complete=1", "Objective2_Complete=1", "Objective3_Complete=1",
			"nextDayInString=" + DateTime.Now.AddHours(5).ToString(), "saveTime=" + DateTime.Now.AddHours(2).ToString());
		Host.Wait(8);
		Play.Tap("ObjectiveOpenButton");
		Play.Tap("rewardButton");
		Host.Wait(3.5f);
		Assert.Equal("NOTIFY YOU WHEN NEW MISSIONS ARRIVE?", Play.Text("Canvas/ObjectiveSixes/AskNotification/AskText"));
		Play.Tap("YesButton");
		Play.Tap("SixesObjectiveBackButton");

		Host.Pause(true);
		Assert.Contains("[notify] #1 in 71", Printed);
		Assert.Contains("Collect your Man of the Match award!", Printed);
		Assert.Contains("[notify] #2 in 17", Printed);
		Assert.Contains("New objectives available!", Printed);
		Host.Pause(false);
		Assert.Contains("[notify] #1 cancelled\n", Printed.Replace("\r", ""));
		Assert.Contains("[notify] #2 cancelled\n", Printed.Replace("\r", ""));
		Assert.Empty(Host.Exceptions);
	}

	/// Reminders need consent ("NeedNotificationForObjectives" 0, Yes); the gift's (#1) only while the
	/// gift is still to come, the missions' (#2) for the next missions.
	[Theory]
	[InlineData(0, 2, "#1 #2")]
	[InlineData(1, 2, "")]
	[InlineData(0, -2, "#2")]
	public void RemindersArePlannedOnlyWithConsentForWhatIsStillToCome(int refused, int giftHours, string planned)
	{
		Load(Play.TutorialDone, "Objective_GameOn=1", "NeedNotificationForObjectives=" + refused,
			"nextDayInString=" + DateTime.Now.AddHours(5).ToString(), "saveTime=" + DateTime.Now.AddHours(giftHours).ToString());
		Host.Wait(2);
		int start = Printed.Length;
		Host.Pause(true);
		string said = Printed.Substring(start);
		foreach (string id in new[] { "#1", "#2" })
			Assert.Equal(planned.Contains(id), said.Contains("[notify] " + id + " in "));
	}

	// J39
	[Fact]
	public void TheTickerShowsTheBuiltInTipsWhenTheDownloadFails()
	{
		Load(Play.TutorialDone);
		Host.Wait(8);
		Assert.Contains("ticker.txt: no network", Printed);
		string tips = Play.Text("Canvas/Level/Ticker");
		Assert.StartsWith("PERFECT RUNS GIVE YOU A SPEED BOOST ON THE NEXT RUN\t\tEARN POWER SHOTS", tips);
		Assert.EndsWith("EACH DIVE CONSUMES ONE DIVE TOKEN", tips);
	}

	// J40
	[Fact]
	public void TheGamesEventsReachAnalytics()
	{
		Load(Play.TutorialDone);
		Host.Wait(8);
		LoseAMatch();
		foreach (string e in new[] { "design On Level 1", "design Match Started:0", "design First Game Started", "design Lost Game:0", "design First Game Lost = 0" })
			Assert.Contains("[analytics] " + e + "\n", Printed.Replace("\r", ""));
	}

	/// The SDK's user and business events go to the queue with their server keys; GA_Archive keeps
	/// queued events in the data folder and hands each back once. Nothing in the game calls these
	/// three, so the test calls them as the SDK's callers would.
	[Fact]
	public void TheSdkQueuesUserAndBusinessEventsAndReadsBackWhatItArchived()
	{
		string data = Load(Play.TutorialDone);
		new GA_User().NewUser(GA_User.Gender.Female, 1990, 0);
		Assert.Contains("[analytics] queued user: birth_year=1990, friend_count=0, gender=F", Printed);
		new GA_Business().NewEvent("RemoveAds", "USD", 199);
		Assert.Contains("[analytics] queued business: amount=199, area=Main, currency=USD, event_id=RemoveAds", Printed);

		GA_Archive archive = new GA_Archive();
		archive.ArchiveData("[{\"gender\":\"F\"},{\"gender\":\"M\"}]", GA_Submit.CategoryType.GA_User);
		archive.ArchiveData("[{\"event_id\":\"RemoveAds\",\"amount\":\"199\"}]", GA_Submit.CategoryType.GA_Purchase);
		Assert.True(File.Exists(Path.Combine(data, "GA_archive")));
		var items = archive.GetArchivedData();
		Assert.Equal(3, items.Count);
		Assert.Equal(GA_Submit.CategoryType.GA_User, items[1].Type);
		Assert.Equal("M", items[1].Parameters["gender"]);
		Assert.Equal(GA_Submit.CategoryType.GA_Purchase, items[2].Type);
		Assert.Equal("199", items[2].Parameters["amount"]);
		Assert.Empty(archive.GetArchivedData());

		// A line cut short is passed over; the rest is read and the file goes.
		archive.ArchiveData("[{\"gender\":\"F\"", GA_Submit.CategoryType.GA_User);
		archive.ArchiveData("[{\"gender\":\"M\"}]", GA_Submit.CategoryType.GA_User);
		Assert.Equal("M", Assert.Single(archive.GetArchivedData()).Parameters["gender"]);
		Assert.False(File.Exists(Path.Combine(data, "GA_archive")));
	}

	/// A user with nothing known about them is refused with a warning and nothing is queued.
	[Fact]
	public void AnEmptyUserIsNotQueued()
	{
		Load(Play.TutorialDone);
		new GA_User().NewUser(GA_User.Gender.Unknown, 0, null);
		Assert.Contains("[analytics] warning: GA: No data to send with NewUser event", Printed);
		Assert.DoesNotContain("queued user", Printed);
	}
}
