using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Missions and tutorial (J41-J46): the daily missions, their progress and rewards, the missions panel,
/// the coached matches and the finger hint, played through the scene.
/// </summary>
public class MissionTests
{
	// ---- helpers ----

	/// The refresh time as the game saves it, some days from now.
	static string RefreshIn(int days) { return "nextDayInString=" + DateTime.Now.Date.AddDays(days).AddHours(11).ToString(); }

	/// Missions already running (the tutorial done), plus the given prefs.
	static string Missions(params string[] prefs)
	{
		string[] all = new string[prefs.Length + 3];
		all[0] = Play.TutorialDone;
		all[1] = "Objective_GameOn=1";
		all[2] = "Objective_ShowButton=1";
		prefs.CopyTo(all, 3);
		return Play.Load(all);
	}

	/// Today's three missions as yesterday left them: (text, target, counter number) each.
	static string[] Today(string m1, int t1, int n1, string m2, int t2, int n2, string m3, int t3, int n3)
	{
		return new[] {
			"Objective1_String=" + m1, "Objective1_Details=" + t1, "Objective1_Number=" + n1,
			"Objective2_String=" + m2, "Objective2_Details=" + t2, "Objective2_Number=" + n2,
			"Objective3_String=" + m3, "Objective3_Details=" + t3, "Objective3_Number=" + n3,
			"Objective_starts=1", "Objective_GiveGiftName=REWARD : NEW TEAM" };
	}

	/// Both lists of prefs; a later entry for the same key wins, as the prefs file is read in order.
	static string[] With(string[] a, params string[] b)
	{
		string[] all = new string[a.Length + b.Length];
		a.CopyTo(all, 0);
		b.CopyTo(all, a.Length);
		return all;
	}

	static readonly string[] LevelOne = Today("SCORE 30 RUNS TODAY", 30, 0, "WIN 2 MATCHES TODAY", 2, 7, "TAKE 5 PERFECT RUNS TODAY", 5, 4);

	static string[] Drawn
	{
		get { return new[] { PlayerPrefs.GetString("Objective1_String"), PlayerPrefs.GetString("Objective2_String"), PlayerPrefs.GetString("Objective3_String") }; }
	}

	/// Frames until the condition holds (at most the given seconds of frames); whether it held.
	static bool WaitFor(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			if (done()) return true;
			Host.Frame();
		}
		return done();
	}

	/// The coach's tip picture on the screen, or null.
	static string Tip
	{
		get
		{
			GameObject t = GameObject.Find("TutTexts");
			return t == null ? null : t.GetComponent<Image>().sprite.name;
		}
	}

	// ---- J41 daily missions ----

	[Fact]
	public void NewMissionsAreDrawnWhenTheDayHasPassed()
	{
		Missions(With(LevelOne, RefreshIn(-1), "scorePerDay=25", "Objective1_String=OLD MISSION"));
		Host.Wait(8);
		Play.Tap("ObjectiveOpenButton");
		string screen = Play.Screen;
		Assert.Matches(new Regex(@"Body/time: NEW MISSIONS IN : \d\d?:\d\d"), screen);
		Assert.DoesNotContain("OLD MISSION", screen);
		Assert.Contains("RUNS TODAY", screen);
		Assert.Contains("MATCHES TODAY", screen);
		Assert.Contains("PERFECT RUNS TODAY", screen);
		Assert.Contains("rewardText: REWARD : NEW TEAM", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("scorePerDay"));
		Assert.Equal(DateTime.Now.Date.AddDays(1).AddHours(11), DateTime.Parse(PlayerPrefs.GetString("nextDayInString")));
		Assert.Empty(Host.Exceptions);
	}

	/// The level rises on the new day only when all three were done. Missions new at the level come
	/// first; the three always differ; a used target is not offered again, and a mission whose targets
	/// are all used gives way to another; no mission marks a target it was not given (the high score's
	/// has none).
	[Theory]
	[InlineData(1, 2, "", new int[0], "SCORE", "WIN", "PERFECT")]
	[InlineData(1, 0, "Easy1", new[] { 0, 1, 14, 15 })]
	[InlineData(7, 3, "Medium1", new[] { 40 }, "TAKE 6 SHORT RUNS IN ONE GAME")]
	[InlineData(19, 3, "", new int[0])]
	[InlineData(4, 3, "", new int[0], "BEAT YOUR HIGH SCORE TODAY")]
	public void TheDrawOffersThreeDifferentMissionsOfTheLevel(int level, int done, string mode, int[] used, params string[] offered)
	{
		string[] prefs = { RefreshIn(-1), "Objective_currentLevel=" + level, "AssignedDetails=1", "", "", "", "", "", "", "",
			"Objective1_Complete=" + (done > 0 ? 1 : 0), "Objective2_Complete=" + (done > 1 ? 1 : 0), "Objective3_Complete=" + (done > 2 ? 1 : 0) };
		// One flag a target of each mode's missions, in order; "1": already offered.
		string[] modes = { "Easy1", "Easy2", "Medium1", "Medium2", "Hard1", "Hard2" };
		for (int m = 0; m < modes.Length; m++)
		{
			char[] flags = new string('0', 42).ToCharArray();
			if (modes[m] == mode) foreach (int i in used) flags[i] = '1';
			prefs[3 + m] = modes[m] + "ObjectiveDetails=" + new string(flags);
		}
		Task load = Task.Run(() => Missions(prefs));
		Assert.True(load.Wait(TimeSpan.FromSeconds(30)), "the draw never ends");
		string[] drawn = Drawn;
		Assert.All(drawn, s => Assert.NotEqual("", s));
		Assert.Equal(3, new HashSet<string>(drawn).Count);
		string all = string.Join(" | ", drawn);
		foreach (string mission in offered) Assert.Contains(mission, all);
		int marked = 0;
		foreach (string m in modes) foreach (char c in PlayerPrefs.GetString(m + "ObjectiveDetails")) if (c == '1') marked++;
		Assert.InRange(marked, used.Length, used.Length + Array.FindAll(drawn, d => Regex.IsMatch(d, @"\d")).Length);
		Assert.Equal(done == 3 ? level + 1 : level, PlayerPrefs.GetInt("Objective_currentLevel"));
		Assert.Empty(Host.Exceptions);
	}

	// ---- J42 progress during play ----

	[Fact]
	public void AMissionDoneDuringPlayIsAnnouncedOnTheHud()
	{
		Missions(With(Today("SCORE 30 RUNS TODAY", 30, 0, "WIN 2 MATCHES TODAY", 2, 7, "PLAY 3 DOT BALLS TODAY", 3, 17),
			RefreshIn(1), "playDotBallsPerDay=2"));
		Host.Wait(8);
		Play.Tap("TapToPlay");
		Assert.True(WaitFor(() => Play.Screen.Contains("NextTarget: PLAY 3 DOT BALLS TODAY"), 40), "no announcement");
		Assert.DoesNotContain("SCORE 30 RUNS TODAY", Play.Screen);
		Assert.Equal(3, PlayerPrefs.GetInt("playDotBallsPerDay"));
		Assert.Equal(1, PlayerPrefs.GetInt("Objective3_Complete"));
		Assert.Equal(0, PlayerPrefs.GetInt("Objective1_Complete"));
		Assert.Empty(Host.Exceptions);
	}

	// ---- J43 the missions panel ----

	/// A part of an active panel: its name, then its children's names.
	static Transform Part(string panel, params string[] path)
	{
		Transform t = GameObject.Find(panel).transform;
		foreach (string p in path) t = t.FindChild(p);
		return t;
	}

	static float Bar(string panel, string row) { return Part(panel, row, "greenBar").localScale.x; }

	[Fact]
	public void TheMissionsPanelOpensFromTheMenuAndOnPause()
	{
		// The next missions more than a day off: the countdown shows all the hours left.
		Missions(With(LevelOne, "nextDayInString=" + DateTime.Now.AddMinutes(30 * 60 + 20.5), "scorePerDay=15", "Objective2_Complete=1"));
		Host.Wait(8);
		Play.Tap("ObjectiveOpenButton");
		string screen = Play.Screen;
		Assert.Contains("Body/objective1/text: SCORE 30 RUNS TODAY", screen);
		Assert.Contains("Body/time: NEW MISSIONS IN : 30:20", screen);
		Assert.Equal(0.5f, Bar("Body", "objective1"), 3);
		Assert.Equal("tick", Part("Body", "objective2", "num").GetComponent<Image>().sprite.name);
		Assert.False(Play.Showing("TapToPlay"));
		Play.Tap("ObjectiveCloseButton");
		Assert.False(Play.Showing("MissionsPanel"));
		Play.Tap("TapToPlay");
		Host.Wait(2);
		Play.Tap("TogglePause");
		screen = Play.Screen;
		Assert.Contains("PausePanel/PauseObjectives/objective3/text: TAKE 5 PERFECT RUNS TODAY", screen);
		Assert.Contains("PauseObjectives/time: NEW MISSIONS IN : 30:20", screen);
		Assert.Equal(0.5f, Bar("PauseObjectives", "objective1"), 3);
		Play.Tap("PausePanelTogglePause");
		Assert.False(Play.Showing("PausePanel"));
		Assert.Empty(Host.Exceptions);
	}

	// ---- J44 mission rewards ----

	static int TeamsOwned()
	{
		int n = 0;
		foreach (TeamID t in Enum.GetValues(typeof(TeamID)))
			if (t != TeamID.DEF && t != TeamID.RemoveAds) n += Soomla.Store.StoreInventory.GetItemBalance(STI.GetTeamID(t, false));
		return n;
	}

	static string[] AllDone(int level)
	{
		return With(LevelOne, RefreshIn(1), "Objective_currentLevel=" + level,
			"Objective1_Complete=1", "Objective2_Complete=1", "Objective3_Complete=1");
	}

	/// Level 1 gives a team, level 2 a six meter upgrade (fewer perfect runs for a power shot), level 3
	/// more overthrows; the back button brings the level screen back.
	[Theory]
	[InlineData(1, "TeamGift/ItemText: NEW ITEM", "TeamGiftObjectiveBackButton")]
	[InlineData(2, "SixesRewardText", "SixesObjectiveBackButton")]
	[InlineData(3, "OverthrowRewardText", "OverthrowObjectiveBackButton")]
	public void ClaimingTheRewardGivesThePrizeOfTheLevel(int level, string shown, string back)
	{
		Missions(AllDone(level));
		Host.Wait(8);
		int teams = TeamsOwned();
		Play.Tap("ObjectiveOpenButton");
		Play.Tap("rewardButton");
		Host.Wait(4);
		Assert.Contains(shown, Play.Screen);
		Assert.Equal(level == 1 ? teams + 1 : teams, TeamsOwned());
		Assert.Equal(level == 2 ? 5 : 6, PlayerPrefs.GetInt("ObjectiveRewad_Sixes"));
		Assert.Equal(level == 3 ? 10 : 5, PlayerPrefs.GetInt("ObjectiveRewad_Overthrow"));
		Play.Tap(back);
		Assert.True(Play.Showing("TapToPlay"));
		Assert.True(Play.Showing("ObjectiveOpenButton"));
		Assert.Empty(Host.Exceptions);
	}

	/// The reward button stays dim and does nothing until all three are done, and after the claim.
	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 1)]
	public void TheRewardIsClaimedOnlyOnceAllAreDone(int done, int claimed)
	{
		string[] prefs = AllDone(3);
		if (done < 3) prefs = With(prefs, "Objective3_Complete=0");
		Missions(With(prefs, "Objective_GiveGift=" + claimed));
		Host.Wait(8);
		Play.Tap("ObjectiveOpenButton");
		Assert.False(Host.Tap("rewardButton"));
		Assert.True(Play.Showing("MissionsPanel"));
		Assert.False(Play.Showing("ObjectiveOverthrow"));
		Assert.Equal(5, PlayerPrefs.GetInt("ObjectiveRewad_Overthrow"));
	}

	// ---- J45 the tutorial ----

	static int Stage { get { return PlayerPrefs.GetInt("CurrentTutorialState"); } }

	/// Waits for the coach's tap button with that tip, and taps it.
	static void TapTip(string tip)
	{
		Assert.True(WaitFor(() => Play.Showing("RegainOnTap"), 10), "no tap button for " + tip);
		Assert.Equal(tip, Tip);
		Play.Tap("RegainOnTap");
	}

	/// Waits until the striker has hit the ball (it comes to the striker's crease, then flies off) and
	/// taps to run, as a player does on seeing the shot.
	static void RunAfterTheHit()
	{
		Vector3 crease = new Vector3(0, 0, 2.2f);
		Func<float> fromCrease = () => { Vector3 b = Play.Where("Ball"); return Vector3.Distance(new Vector3(b.x, 0, b.z), crease); };
		Assert.True(WaitFor(() => fromCrease() < 1, 20), "the ball never came");
		Assert.True(WaitFor(() => fromCrease() > 2.5f, 10), "the ball was not hit");
		Host.Wait(0.4f);
		Host.Touch(540, 960);
	}

	[Fact]
	public void TheFirstMatchIsCoachedTipByTip()
	{
		Play.Load();
		Host.Wait(8);
		Play.Tap("TapToPlay");
		TapTip("tutText1");
		TapTip("tutText2");
		Assert.True(WaitFor(() => Play.Showing("TapIcon"), 10), "no tap hint after the shot");
		Host.Wait(0.3f);
		Host.Touch(540, 960);
		Host.Wait(0.1f);
		Assert.False(Play.Showing("TapIcon"));
		Assert.True(WaitFor(() => Stage == 5, 10), "the first win did not move the tutorial on");
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TheFifthMatchTeachesTheDive()
	{
		Play.Load("CurrentTutorialState=8");
		Host.Wait(8);
		Play.Tap("TapToPlay");
		TapTip("tutText6");
		Assert.True(WaitFor(() => Play.Showing("TapIcon"), 10), "no tap hint after the shot");
		Host.Wait(0.3f);
		Host.Touch(540, 960);
		Assert.True(WaitFor(() => Play.Showing("SwipeIcon"), 10), "no swipe hint");
		Host.Swipe(540, 600, 540, 1400);
		Assert.False(Play.Showing("SwipeIcon"));
		TapTip("tutText7");
		TapTip("tutText8");
		Assert.Equal(4, Stage);
		Assert.Contains("Canvas/HUD/Score: 1", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	/// After the tutorial's last tip on perfect runs, the power shot is taught when the meter fills
	/// (here after one perfect run, the six meter upgraded to the full).
	[Fact]
	public void ThePowerShotIsTaughtWhenTheMeterFills()
	{
		Play.Load("CurrentTutorialState=4", "shownPerfectRuns=1", "ObjectiveRewad_Sixes=1");
		Host.Wait(8);
		Play.Tap("TapToPlay");
		RunAfterTheHit();
		Assert.True(WaitFor(() => Play.Screen.Contains("HUD/Score: 1"), 5), "no run");
		Host.Touch(540, 960);
		Assert.True(WaitFor(() => Play.Showing("RegainOnTap"), 5), "no power shot tip");
		Assert.True(Play.Showing("MeterUIAnimation"));
		TapTip("tutText9");
		TapTip("tutText10");
		Assert.Equal(1, Stage);
		Assert.Empty(Host.Exceptions);
	}

	/// Each win moves the coached matches on by one stage (saved 3, 5, 6, 7, 8); the fifth is left by
	/// its last tip, and a finished tutorial stays finished.
	[Theory]
	[InlineData(3, 5)]
	[InlineData(8, 8)]
	[InlineData(1, 1)]
	public void AWinMovesTheTutorialOnOneStage(int before, int after)
	{
		Play.Load("CurrentTutorialState=" + before);
		Host.Wait(8);
		Play.Tap("TapToPlay");
		GST.instance.SetState(GST.GAME_WON);
		Assert.Equal(after, Stage);
		Host.Wait(1);
		Assert.Empty(Host.Exceptions);
	}

	/// The level screen shows a tip once after the first team is won and once after the first
	/// missions are all done; the tap to play waits while it shows.
	[Theory]
	[InlineData("unlockedFirstTeam", "tutText11")]
	[InlineData("unlockedFirstObjective", "objectiveReward")]
	public void TheLevelScreenShowsATipOnce(string flag, string tip)
	{
		Play.Load(Play.TutorialDone, flag + "=1");
		Assert.True(WaitFor(() => Tip == tip, 10), "no tip");
		Host.Wait(1);
		Assert.False(Play.Showing("TapToPlay"));
		Assert.True(WaitFor(() => Play.Showing("TapToPlay"), 5), "no tap to play after the tip");
		Assert.Equal(2, PlayerPrefs.GetInt(flag));
		Assert.Empty(Host.Exceptions);
	}

	// ---- J46 the finger hint ----

	[Fact]
	public void AFingerPointsAtTheMissionsOnceAllAreFirstDone()
	{
		Missions(With(Today("SCORE 30 RUNS TODAY", 30, 0, "WIN 2 MATCHES TODAY", 2, 7, "PLAY 3 DOT BALLS TODAY", 3, 17),
			RefreshIn(1), "scorePerDay=30", "winMatchesPerDay=2", "playDotBallsPerDay=2", "Objective1_Complete=1", "Objective2_Complete=1"));
		Host.Wait(8);
		Assert.False(Play.Showing("DeactivateFinger"));
		Play.Tap("TapToPlay");
		Assert.True(WaitFor(() => Play.Showing("AndroidBackButton_OnPlayButton"), 120), "the match never ended");
		Assert.Equal(1, PlayerPrefs.GetInt("Objective_finger"));
		Play.Tap("AndroidBackButton_OnPlayButton");
		Assert.True(WaitFor(() => Play.Showing("DeactivateFinger"), 15), "no finger");
		Assert.Equal("objectiveReward", Tip);
		float x = GameObject.Find("DeactivateFinger").transform.position.x;
		Host.Wait(0.2f);
		Assert.NotEqual(x, GameObject.Find("DeactivateFinger").transform.position.x);
		Play.Tap("DeactivateFinger");
		Assert.False(Play.Showing("DeactivateFinger"));
		Assert.True(Play.Showing("ObjectiveOpenButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("Objective_finger"));
		Assert.Empty(Host.Exceptions);
	}
}
