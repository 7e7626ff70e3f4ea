/*
 * Creates the sound, analytics, back-key, ads, social, notification, tutorial and mission managers
 * under managers, builds their UI on canvas, and fills the mission tables from three parallel
 * arrays indexed the same way. BuildSystems runs the builders in a fixed order, and the static
 * fields carry what they make on to LinkSystems. LinkSystems then looks up, through Comp,
 * components that the other helpers build (the HUD, the level screen, the counters, the share and
 * DRS panels, the team toss) and fills in the references each screen needs. The store's back
 * button also reads backKey when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Systems, tutorial and missions: the singletons (sound, analytics, back key, ads, leaderboards,
/// notifications, tutorial, missions) and their UI (the tutorial coach, the pause panel, the missions
/// panel and button, the mission reward screens).
/// </summary>
public static partial class MainScene
{
	/// <summary>
	/// Set in BuildSystems. The store's back button lambda reads it only when clicked, and
	/// LinkSystems fills in its SharePanel and DRS.
	/// </summary>
	static AndroidBackButton backKey;
	/// <summary>
	/// Must be assigned before BuildMissionTables runs, because that method writes straight into
	/// its tables.
	/// </summary>
	static ObjectiveScript missionScript;
	/// <summary>
	/// Built by BuildTutorialGUI. BuildSystems then hands it its pause panel, and LinkSystems gives
	/// it the HUD, the counters and the tap button.
	/// </summary>
	static TutGUI tutGui;
	/// <summary>
	/// Its objectiveButton is handed on to both reward screens in LinkSystems.
	/// </summary>
	static UIObjectiveScript missionPanel;
	static ObjectiveSixes sixesReward;
	static ObjectiveOverthrow overthrowReward;

	/// Mission texts in SaveObjectiveData.dataName order; the target goes after the first word.
	static readonly string[] MissionTexts =
	{
		"SCORE RUNS TODAY", "SCORE RUNS IN ONE GAME", "HIT SIXES TODAY", "HIT SIXES IN ONE GAME",
		"TAKE PERFECT RUNS TODAY", "TAKE PERFECT RUNS IN ONE GAME", "WIN MATCHES IN A ROW", "WIN MATCHES TODAY",
		"SCORE OVERTHROW RUNS TODAY", "SCORE OVERTHROW RUNS IN ONE GAME", "RUN FOURS TODAY", "RUN FOURS IN ONE GAME",
		"HIT SIXES WITH THE RIGHT-HANDER", "HIT SIXES WITH THE LEFT-HANDER", "SCORE RUNS WITH THE RIGHT-HANDER",
		"SCORE RUNS WITH THE LEFT-HANDER", "WIN MATCHES WITHOUT A SLOW RUN", "PLAY DOT BALLS TODAY",
		"PLAY DOT BALLS IN ONE GAME", "BEAT YOUR HIGH SCORE TODAY", "TAKE SHORT RUNS TODAY", "TAKE SHORT RUNS IN ONE GAME"
	};

	/// The easy targets, same order; 0: no target (the high score is the target).
	static readonly int[] MissionTargets = { 30, 20, 2, 2, 5, 3, 2, 2, 2, 2, 2, 2, 2, 2, 15, 15, 2, 3, 2, 0, 3, 2 };

	/// The mission level from which each mission can be drawn: three new ones on each of levels 1 to 7,
	/// so each level offers three at once and every slot finds one; the last comes new on level 8.
	static readonly int[] MissionLimits = { 1, 2, 2, 4, 1, 3, 5, 1, 4, 7, 5, 7, 6, 6, 3, 3, 6, 2, 7, 5, 4, 8 };

	static void BuildSystems()
	{
		BuildSound();
		Obj("Analytics", managers).AddComponent<Analytics>();
		backKey = Obj("AndroidBackButton", managers).AddComponent<AndroidBackButton>();
		AdControl ads = Obj("AdControl", managers).AddComponent<AdControl>();
		Obj("SocialControl", managers).AddComponent<SocialControl>();
		Obj("Notify", managers).AddComponent<Notify>();
		TutorialControl tutorial = Obj("TutorialControl", managers).AddComponent<TutorialControl>();
		GameObject missions = Obj("ObjectiveScript", managers);
		// One saved slot per mission: 22, the length of MissionTexts, MissionTargets and
		// MissionLimits. All four have to grow together.
		missions.AddComponent<SaveObjectiveData>().savedData = new DataInformation[22];
		missionScript = missions.AddComponent<ObjectiveScript>();
		ObjectiveTimer timer = missions.AddComponent<ObjectiveTimer>();
		// Placed after missionScript is assigned, since the tables are written into it.
		BuildMissionTables();

		BuildTutorialGUI(tutorial);
		// Needs tutGui, which BuildTutorialGUI has just created.
		tutorial.tutGUI = tutGui.gameObject;
		tutGui.PausePanel = BuildPausePanel(timer, tutorial);
		BuildMissionPanel(timer);
		BuildMissionRewards();
		// canvas_teamGift is filled later, in LinkSystems, because FreeTeamGift is built by the
		// store helper.
		missionScript.canvas_sixGift = sixesReward.gameObject;
		missionScript.canvas_overthrowGift = overthrowReward.gameObject;

		// The "+20 COINS" label is created hidden and only held by AdControl.
		ads.AdNumCoin = Label(canvas, "AdNumCoin", "+20 COINS", 0.5f, 0.6f).gameObject;
		ads.AdNumCoin.SetActive(false);
	}

	static void BuildSound()
	{
		// This object carries one AudioSource, and a child "Crowd" carries the second one as
		// source2.
		GameObject g = Obj("SoundControl", managers);
		g.AddComponent<AudioSource>();
		SoundControl s = g.AddComponent<SoundControl>();
		s.source2 = Obj("Crowd", g.transform).AddComponent<AudioSource>();
		// Each clip is fetched by its name through Clip and assigned to the SoundControl field of
		// the same name.
		s.CollectCoin = Clip("CollectCoin");
		s.CollectDive = Clip("CollectDive");
		s.NotOut = Clip("NotOut");
		s.Out = Clip("Out");
		s.PerfectRun = Clip("PerfectRun");
		s.RandomCrowd1 = Clip("RandomCrowd1");
		s.RandomCrowd2 = Clip("RandomCrowd2");
		s.RandomCrowd3 = Clip("RandomCrowd3");
		s.RandomCrowd4 = Clip("RandomCrowd4");
		s.ShortRun = Clip("ShortRun");
		s.ShotHit1 = Clip("ShotHit1");
		s.ShotHit2 = Clip("ShotHit2");
		s.ShotHit3 = Clip("ShotHit3");
		s.ShotHitSix = Clip("ShotHitSix");
		s.SixSiddhu = Clip("SixSiddhu");
		s.SlowRun = Clip("SlowRun");
		s.ThirdUmpireTickTock = Clip("ThirdUmpireTickTock");
		s.UseDive = Clip("UseDive");
		s.IntroFX = Clip("IntroFX");
		s.CoinToss = Clip("CoinToss");
		s.ButtonClick = Clip("ButtonClick");
		s.StumpsBreak = Clip("StumpsBreak");
		s.Victory = Clip("Victory");
		s.WinGift = Clip("WinGift");
		s.GiftBounce = Clip("GiftBounce");
	}

	/// The missions: one text table, one objective list per mode (all in the same order, harder modes
	/// ask more), and twenty mission levels that cycle the three rewards.
	static void BuildMissionTables()
	{
		// One detail per mission text, in the same index order as the objectives.
		missionScript.UIObjectiveTextDetails = new UIObjectivesDetail[MissionTexts.Length];
		for (int i = 0; i < MissionTexts.Length; i++)
		{
			missionScript.UIObjectiveTextDetails[i].displayText = MissionTexts[i];
			// detailPlace is the index just after the first space. For "SCORE RUNS TODAY" the
			// first space is at 5, so detailPlace is 6. "BEAT YOUR HIGH SCORE TODAY" has target 0
			// and keeps the default.
			if (MissionTargets[i] > 0) missionScript.UIObjectiveTextDetails[i].detailPlace = MissionTexts[i].IndexOf(' ') + 1;
		}
		// The factors are 1, 1, 2, 2, 3, 3, so the two targets of "score runs today" (30) come out
		// as 30/60 in Easy, 60/90 in Medium and 90/120 in Hard. In the twenty levels below, the
		// rewards cycle new team, perfect runs, overthrow chance. The perfect runs fall from 5 to
		// 2 and the overthrow chance climbs from 10 to 35.
		missionScript.DifficultiesMode = new Objectives[]
		{
			MissionMode(Modes.Easy1, 1), MissionMode(Modes.Easy2, 1), MissionMode(Modes.Medium1, 2),
			MissionMode(Modes.Medium2, 2), MissionMode(Modes.Hard1, 3), MissionMode(Modes.Hard2, 3)
		};
		// Six meter reward: the perfect runs a power shot needs; overthrow reward: the chance in percent.
		missionScript.Level = new LevelObjective[]
		{
			MissionLevel(Modes.Easy1, Modes.Easy2, Modes.Easy1, Rewards.NewTeams, 0),
			MissionLevel(Modes.Easy1, Modes.Easy2, Modes.Easy2, Rewards.PerfectRunCount, 5),
			MissionLevel(Modes.Easy1, Modes.Easy2, Modes.Medium1, Rewards.OverthrowsPercentage, 10),
			MissionLevel(Modes.Easy1, Modes.Easy2, Modes.Medium1, Rewards.NewTeams, 0),
			MissionLevel(Modes.Easy2, Modes.Medium1, Modes.Medium2, Rewards.PerfectRunCount, 4),
			MissionLevel(Modes.Easy2, Modes.Medium1, Modes.Medium2, Rewards.OverthrowsPercentage, 15),
			MissionLevel(Modes.Easy2, Modes.Medium1, Modes.Medium2, Rewards.NewTeams, 0),
			MissionLevel(Modes.Medium1, Modes.Medium2, Modes.Medium1, Rewards.PerfectRunCount, 4),
			MissionLevel(Modes.Medium1, Modes.Medium2, Modes.Hard1, Rewards.OverthrowsPercentage, 20),
			MissionLevel(Modes.Medium1, Modes.Medium2, Modes.Hard1, Rewards.NewTeams, 0),
			MissionLevel(Modes.Medium1, Modes.Medium2, Modes.Hard1, Rewards.PerfectRunCount, 3),
			MissionLevel(Modes.Medium2, Modes.Hard1, Modes.Hard2, Rewards.OverthrowsPercentage, 25),
			MissionLevel(Modes.Medium2, Modes.Hard1, Modes.Hard2, Rewards.NewTeams, 0),
			MissionLevel(Modes.Medium2, Modes.Hard1, Modes.Hard2, Rewards.PerfectRunCount, 3),
			MissionLevel(Modes.Medium2, Modes.Hard1, Modes.Hard2, Rewards.OverthrowsPercentage, 30),
			MissionLevel(Modes.Hard1, Modes.Hard2, Modes.Hard1, Rewards.NewTeams, 0),
			MissionLevel(Modes.Hard1, Modes.Hard2, Modes.Hard2, Rewards.PerfectRunCount, 2),
			MissionLevel(Modes.Hard1, Modes.Hard2, Modes.Hard1, Rewards.OverthrowsPercentage, 35),
			MissionLevel(Modes.Hard1, Modes.Hard2, Modes.Hard2, Rewards.NewTeams, 0),
			MissionLevel(Modes.Hard1, Modes.Hard2, Modes.Hard2, Rewards.PerfectRunCount, 2)
		};
	}

	/// One mode's objectives: each target times factor, or times factor + 1.
	static Objectives MissionMode(Modes mode, int factor)
	{
		Objectives m = new Objectives();
		// modeName is the enum member's name, for example "Medium1".
		m.modeName = mode.ToString();
		m.mode = mode;
		m.objectives = new ObjectivesData[MissionTargets.Length];
		for (int i = 0; i < MissionTargets.Length; i++)
		{
			// The limit is copied as is. It is the same in every mode; only the targets scale.
			m.objectives[i].limit = MissionLimits[i];
			// Two thresholds per mission: target times factor and target times factor plus one.
			// With target 15 and factor 2 that gives {30, 45}. A target of 0 gets an empty array
			// instead.
			if (MissionTargets[i] > 0) m.objectives[i].details = new int[] { MissionTargets[i] * factor, MissionTargets[i] * (factor + 1) };
			else m.objectives[i].details = new int[0];
		}
		return m;
	}

	static LevelObjective MissionLevel(Modes a, Modes b, Modes c, Rewards reward, int data)
	{
		// a, b and c pick the mode of the level's three objectives. data goes to RewardData and is
		// 0 for NewTeams levels.
		LevelObjective l = new LevelObjective();
		l.Objective1 = a;
		l.Objective2 = b;
		l.Objective3 = c;
		l.Reward = reward;
		l.RewardData = data;
		return l;
	}

	/// The coach Siddhu, the tip image, the tap button and the hints of the tutorial.
	static void BuildTutorialGUI(TutorialControl tutorial)
	{
		Transform t = Ui("TutGUI", canvas).transform;
		tutGui = t.gameObject.AddComponent<TutGUI>();
		// TutPanel is a full picture behind the coach and the tips.
		tutGui.Panel = Picture(t, "TutPanel", "TutPanel").gameObject;
		tutGui.Siddhu = Picture(t, "Siddhu", "Siddhu", 0.2f, 0.25f).gameObject;
		tutGui.tutTexts = Picture(t, "TutTexts", null, 0.6f, 0.3f).gameObject;
		tutGui.TapIcon = Picture(t, "TapIcon", "TapIcon", 0.5f, 0.4f).gameObject;
		tutGui.SwipeIcon = Picture(t, "SwipeIcon", "SwipeIcon", 0.5f, 0.4f).gameObject;
		tutGui.Perfect_UI_animation = Picture(t, "PerfectUIAnimation", "PerfectUIAnimation", 0.5f, 0.8f).gameObject;
		tutGui.Meter_UI_animation = Picture(t, "MeterUIAnimation", "MeterUIAnimation", 0.1f, 0.6f).gameObject;
		// This tap button calls TutorialControl.RegainOnTap.
		tutGui.tapButton = Click(t, "RegainOnTap", tutorial.RegainOnTap).gameObject;
		// Every part but TapIcon starts hidden. The TutGUI object itself stays active.
		tutGui.Panel.SetActive(false);
		tutGui.Siddhu.SetActive(false);
		tutGui.tutTexts.SetActive(false);
		tutGui.SwipeIcon.SetActive(false);
		tutGui.Perfect_UI_animation.SetActive(false);
		tutGui.Meter_UI_animation.SetActive(false);
		tutGui.tapButton.SetActive(false);
		// Only the tips TutorialControl asks for (SetState 1-4, 6-11, 19, -2).
		tutGui.tutText1 = Blank("tutText1");
		tutGui.tutText2 = Blank("tutText2");
		tutGui.tutText3 = Blank("tutText3");
		tutGui.tutText4 = Blank("tutText4");
		tutGui.tutText6 = Blank("tutText6");
		tutGui.tutText7 = Blank("tutText7");
		tutGui.tutText8 = Blank("tutText8");
		tutGui.tutText9 = Blank("tutText9");
		tutGui.tutText10 = Blank("tutText10");
		tutGui.tutText11 = Blank("tutText11");
		tutGui.tutText12 = Blank("tutText12");
		// The sprite for the mission reward tip, loaded alongside the tutText sprites.
		tutGui.objectiveReward = Blank("objectiveReward");
	}

	/// The pause panel: resume, and the missions with the countdown (shown once missions run).
	static GameObject BuildPausePanel(ObjectiveTimer timer, TutorialControl tutorial)
	{
		// The panel is a picture on canvas. It is returned to BuildSystems, which stores it as
		// tutGui.PausePanel.
		Transform p = Picture(canvas, "PausePanel", "PausePanel").transform;
		pauseScript s = p.gameObject.AddComponent<pauseScript>();
		s.centre = Ui("Centre", p).gameObject;
		Label(s.centre.transform, "PausedText", "PAUSED", 0.5f, 0.75f);
		// Resume calls TutorialControl.TogglePause.
		Click(s.centre.transform, "PausePanelTogglePause", tutorial.TogglePause, 0.5f, 0.65f);
		Transform m = Ui("PauseObjectives", p, 0.5f, 0.4f).transform;
		s.ObjectivePanel = m.gameObject;
		// pauseObjective gets the tick sprite that marks finished missions.
		m.gameObject.AddComponent<pauseObjective>().tickImage = Blank("tick");
		// The pause countdown label, named "time" like the one in the missions panel, is held by
		// ObjectiveTimer.
		timer.pauseObjectiveTimerText = Label(m, "time", "", 0.5f, 0.5f);
		// Three rows, 0.07 apart, built the same way as the missions panel's.
		MissionRow(m, "objective1", 0.45f);
		MissionRow(m, "objective2", 0.38f);
		MissionRow(m, "objective3", 0.31f);
		// Hidden until something activates it.
		p.gameObject.SetActive(false);
		return p.gameObject;
	}

	/// The missions panel (UIObjectiveScript finds its parts by these names), its open button on the
	/// level screen and the finger hint pointing at it.
	static void BuildMissionPanel(ObjectiveTimer timer)
	{
		Transform p = Ui("MissionsPanel", canvas).transform;
		missionPanel = p.gameObject.AddComponent<UIObjectiveScript>();
		missionPanel.tickImage = Blank("tick");
		// Body sits inside the "SharePanel" picture, and every part below is created under Body.
		Transform body = Ui("Body", Picture(p, "SharePanel", "MissionsBackground").transform).transform;
		Label(body, "topText", "TODAY'S MISSIONS", 0.5f, 0.8f);
		timer.objectiveTimerText = Label(body, "time", "", 0.5f, 0.75f);
		MissionRow(body, "objective1", 0.65f);
		MissionRow(body, "objective2", 0.55f);
		MissionRow(body, "objective3", 0.45f);
		// The reward button and rewardText share one spot at 0.33.
		Click(body, "rewardButton", missionPanel.ObjectiveRewardButton, 0.5f, 0.33f);
		Label(body, "rewardText", "", 0.5f, 0.33f);
		// The trophy and the three labels after it are the all-done state. They are built here
		// with the rest of the parts.
		Picture(body, "trophy", "trophy", 0.5f, 0.6f);
		Label(body, "trophyTopText", "CONGRATULATIONS!", 0.5f, 0.75f);
		Label(body, "trophyTopText1", "ALL MISSIONS COMPLETE", 0.5f, 0.7f);
		Label(body, "trophyDownText", "NEW MISSIONS COMING SOON", 0.5f, 0.45f);
		Click(p, "ObjectiveCloseButton", missionPanel.ObjectiveCloseButton, 0.85f, 0.85f);
		p.gameObject.SetActive(false);

		// Shown by the level screen once missions run (Objective_ShowButton).
		Button open = Click(canvas, "ObjectiveOpenButton", missionPanel.ObjectiveOpenButton, 0.9f, 0.4f);
		missionPanel.objectiveButton = open.gameObject;
		// The finger hint is a child of the open button. It is created with no handler, and its
		// click is then bound to DeactivateFinger on the objectiveFingerMovement added to itself.
		Button finger = Click(open.transform, "DeactivateFinger", null, 0.8f, 0.4f);
		finger.onClick.AddPersistentListener(finger.gameObject.AddComponent<objectiveFingerMovement>().DeactivateFinger);
		finger.gameObject.SetActive(false);
		// The open button stays hidden until the level screen shows it.
		open.gameObject.SetActive(false);
	}

	/// A mission row: background, number (a tick when done), text and progress bars.
	static void MissionRow(Transform parent, string name, float y)
	{
		// Each row's picture uses the shared "objectiveRow" sprite, while the number uses the
		// row's own sprite: "objective1" gives "objective1Num".
		Transform row = Picture(parent, name, "objectiveRow", 0.5f, y).transform;
		Picture(row, "num", name + "Num", 0.15f, y);
		Label(row, "text", "", 0.55f, y);
		// The green and the black bar share one position, 0.02 below the row's y.
		Picture(row, "greenBar", "greenBar", 0.55f, y - 0.02f);
		Picture(row, "blackBar", "blackBar", 0.55f, y - 0.02f);
	}

	/// The six meter and overthrow reward screens, over one backdrop; the first six meter reward
	/// asks whether to notify about new missions.
	static void BuildMissionRewards()
	{
		// A single backdrop for both screens. The store helper also finds it by this name for the
		// mission team reward.
		GameObject panel = Picture(canvas, "ObjectiveRewardPanel", "ObjectiveRewardPanel").gameObject;
		panel.SetActive(false);

		Transform six = Ui("ObjectiveSixes", canvas).transform;
		sixesReward = six.gameObject.AddComponent<ObjectiveSixes>();
		sixesReward.panel = panel;
		Label(six, "SixesRewardText", "SIX METER UPGRADE: POWER SHOTS COME SOONER", 0.5f, 0.6f);
		// The six meter back button is stored and starts hidden. The overthrow one is not stored.
		sixesReward.BackButton = Click(six, "SixesObjectiveBackButton", sixesReward.ObjectiveBackButton, 0.5f, 0.2f).gameObject;
		sixesReward.BackButton.SetActive(false);
		// The question is a child of the six meter screen and is stored twice: as its own
		// askingObject and as the screen's NotificationObject.
		Transform ask = Picture(six, "AskNotification", "AskNotification", 0.5f, 0.4f).transform;
		AskNotification a = ask.gameObject.AddComponent<AskNotification>();
		a.askingObject = ask.gameObject;
		Label(ask, "AskText", "NOTIFY YOU WHEN NEW MISSIONS ARRIVE?", 0.5f, 0.42f);
		Click(ask, "YesButton", a.YesButton, 0.35f, 0.37f);
		Click(ask, "NoButton", a.NoButton, 0.65f, 0.37f);
		sixesReward.NotificationObject = ask.gameObject;
		ask.gameObject.SetActive(false);
		six.gameObject.SetActive(false);

		Transform over = Ui("ObjectiveOverthrow", canvas).transform;
		overthrowReward = over.gameObject.AddComponent<ObjectiveOverthrow>();
		overthrowReward.panel = panel;
		Label(over, "OverthrowRewardText", "OVERTHROW CHANCES INCREASED", 0.5f, 0.6f);
		Click(over, "OverthrowObjectiveBackButton", overthrowReward.ObjectiveBackButton, 0.5f, 0.2f);
		over.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every Comp lookup here finds a component built by another helper, so those components must
	/// already exist.
	/// </summary>
	static void LinkSystems()
	{
		backKey.SharePanel = Comp<SharePanelControl>().gameObject;
		backKey.DRS = Comp<DRSControl>().gameObject;
		// The team toss that missions open, made in BuildTeamGift.
		missionScript.canvas_teamGift = Comp<FreeTeamGift>().gameObject;

		// The counters object, shared with the tutorial and with both reward screens as
		// canvas_cdUI.
		GameObject cd = Comp<CdControl>().gameObject;
		LevelGUIControl level = Comp<LevelGUIControl>();
		tutGui.Hud = Comp<HUDControl>().gameObject;
		tutGui.Cd = cd;
		tutGui.SixMeterUI = Comp<MeterUIscript>().gameObject;
		// The level screen's tap to play, hidden while a level-screen tip shows.
		tutGui.TapTap = level.TapButton;

		// The missions panel gets the level screen buttons, but neither the ticker nor the
		// objective button.
		missionPanel.tapButton = level.TapButton;
		missionPanel.settingButton = level.SettingPlay;
		missionPanel.storeButton = level.StoreButton;
		missionPanel.leaderButton = level.LeaderButton;

		sixesReward.tapButton = level.TapButton;
		sixesReward.settingButton = level.SettingPlay;
		sixesReward.storeButton = level.StoreButton;
		sixesReward.leaderButton = level.LeaderButton;
		// Both reward screens receive the open button that BuildMissionPanel created.
		sixesReward.objectiveButton = missionPanel.objectiveButton;
		sixesReward.ticker = level.Ticker;
		sixesReward.canvas_cdUI = cd;

		overthrowReward.tapButton = level.TapButton;
		overthrowReward.settingButton = level.SettingPlay;
		overthrowReward.storeButton = level.StoreButton;
		overthrowReward.leaderButton = level.LeaderButton;
		overthrowReward.objectiveButton = missionPanel.objectiveButton;
		overthrowReward.ticker = level.Ticker;
		overthrowReward.canvas_cdUI = cd;
	}
}
