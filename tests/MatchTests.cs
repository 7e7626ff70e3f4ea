using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// The matches (jobs J3-J18), played through the scene as the example does: the player taps to run,
/// swipes to dive, shakes or taps for a six, and reads the HUD and the screens.
/// </summary>
public class MatchTests
{
	/// Each test starts with nothing watched and the first ball still to come.
	static void Restarting()
	{
		watch = null;
		bowled = true;
	}

	/// A fresh start of an install past the tutorial whose first perfect-run and slow-run tips were
	/// seen, with more prefs.
	static string Load(params string[] prefs)
	{
		Restarting();
		return Play.Load(new[] { Play.TutorialDone, "shownPerfectRuns=1", "shownSlowRuns=1" }.Concat(prefs).ToArray());
	}

	/// Looks at the screen each frame while the test waits.
	static Action watch;

	static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			Host.Frame();
			if (watch != null) watch();
		}
	}

	static void Until(Func<bool> done, float seconds, string what)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			if (done()) return;
			Host.Frame();
			if (watch != null) watch();
		}
		Assert.Fail("no " + what);
	}

	static float Z(string tag) { return Play.Where(tag).z; }

	static bool Shows(string text) { return Play.Screen.Contains(text); }

	static int Number(string path) { return int.Parse(Play.Text(path)); }

	const string Score = "Canvas/HUD/Score", RunsNeeded = "Canvas/HUD/UP2/RunsNeeded", BallsLeft = "Canvas/HUD/UP2/BallsLeft";

	static void Tap() { Host.Touch(540, 900); }

	static void Swipe() { Host.Swipe(300, 900, 800, 900); }

	/// The level screen has come up: tap to play.
	static void StartMatch()
	{
		Host.Wait(2);
		Until(() => Shows("GET READY"), 12, "level screen");
		Until(() => Host.Tap("TapToPlay"), 5, "tap to play");
	}

	/// Whether the ball has come from the bowler's end since the last delivery reached the striker
	/// (a return throw to the keeper passes him too).
	static bool bowled;

	/// A ball bowled reaches the striker (once a delivery).
	static bool Delivered()
	{
		Vector3 b = Play.Where("Ball");
		if (b.z < -1.5f) bowled = true;
		if (!bowled || Mathf.Abs(b.x) > 0.2f || b.z < 1.8f || b.z > 2.45f) return false;
		bowled = false;
		return true;
	}

	/// The next ball reaches the striker, who plays it.
	static void WaitForShot()
	{
		Until(Delivered, 20, "the ball bowled to the striker");
		Host.Wait(0.3f);
	}

	/// The batsman at the striker's end, who runs to the counting crease on the next tap.
	static string AtStrikersEnd() { return Z("Batsman1") > Z("Batsman2") ? "Batsman1" : "Batsman2"; }

	/// Runs once the ball is played; each further run starts with a tap as the runner reaches the
	/// counting crease (a perfect run).
	static void Runs(int n)
	{
		WaitForShot();
		for (int i = 0; i < n; i++)
		{
			string runner = AtStrikersEnd();
			if (i > 0) Until(() => Z(runner) < -1.6f, 5, "the runner reached the crease");
			Tap();
		}
	}

	/// Runs on and on, ball after ball, until the batsmen are run out and the screen shows the end.
	static void RunUntil(string end)
	{
		WaitForShot();
		while (!Shows(end))
		{
			string runner = AtStrikersEnd();
			Tap();
			bool next = false;
			Until(() => Z(runner) < -1.6f || Shows(end) || (next = Delivered()), 20, "a run, the next ball or " + end);
			if (next) Host.Wait(0.3f);
		}
	}

	/// Starts one run timed from the fielder's throw so that the runner to the counting crease is at z
	/// when the stumps are broken, half a second after the ball reaches them. A throw too short for
	/// that is let go, and the next ball tried.
	static void RunToBeAtTheBreak(float z)
	{
		for (int ball = 0; ball < 6; ball++)
		{
			WaitForShot();
			Vector3 last = Play.Where("Ball"), speed = Vector3.zero;
			float arrives = 0;
			Until(() =>
			{
				Vector3 b = Play.Where("Ball"), flat = new Vector3(b.x, 0, b.z), v = new Vector3(b.x - last.x, 0, b.z - last.z) * 60;
				bool thrown = flat.magnitude > 3 && Vector3.Dot(v, flat) < 0 && v.magnitude > 2 && (v - speed).magnitude < 0.1f;
				last = b;
				speed = v;
				if (!thrown) return false;
				// Along the throw to the wicket's trigger.
				for (float t = 0; t < 4; t += 0.002f)
				{
					Vector3 p = flat + v * t;
					if (Mathf.Abs(p.x) < 0.52f && Mathf.Abs(Mathf.Abs(p.z) - 2.6f) < 0.22f) { arrives = Time.time + t; break; }
				}
				return true;
			}, 10, "the throw");
			// The runner gets going a few frames after the tap.
			float tap = arrives + 0.5f - (2.2f - (z - 0.07f)) / 2;
			if (tap < Time.time) continue;
			Until(() => Time.time >= tap - 0.001f, 5, "the moment to run");
			Tap();
			return;
		}
		Assert.Fail("no throw long enough to time a run");
	}

	/// Plays ball after ball until the match is won.
	static void WinMatch()
	{
		Until(() => !Shows("YOU WON"), 20, "the match");
		for (int ball = 0; ball < 8 && !Shows("YOU WON"); ball++) PlayBall();
		Until(() => Shows("YOU WON"), 10, "the win");
	}

	/// Plays a ball as a careful player: a six when the six button shows, else one run, and a
	/// perfect second run while the ball is still far out.
	static void PlayBall()
	{
		bool six = false, won = false;
		Until(() => (won = Shows("YOU WON")) || Delivered() || (six = Host.Tap("HitSix")), 20, "the next ball");
		if (won) return;
		if (six)
		{
			Until(() => Shows("SIX!"), 20, "a six");
			return;
		}
		Host.Wait(0.3f);
		string runner = AtStrikersEnd();
		Tap();
		Until(() => Z(runner) < -1.6f, 5, "the runner reached the crease");
		if (Play.Where("Ball").magnitude > 5) Tap();
	}

	[Fact]
	public void TheStrikerPlaysTheBallAndAFielderThrowsItBackToAWicket()
	{
		Load();
		StartMatch();
		WaitForShot();
		Vector3 shot = Play.Where("Ball");
		Host.Wait(1);
		Assert.True(Play.Where("Ball").magnitude > shot.magnitude + 1, "the shot goes out to the field");
		Until(() => Mathf.Abs(Z("Ball")) > 2.4f && Mathf.Abs(Play.Where("Ball").x) < 0.5f, 8, "the ball came back to a wicket");
		Assert.Empty(Host.Exceptions);
	}

	/// The ball shown and at once hidden stays hidden; played the other way, it bounces as often.
	[Fact]
	public void TheBallHiddenRightAfterItShowsStaysHiddenAndBouncesAlikeEitherWay()
	{
		Load();
		Host.Wait(8);
		BallControl ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
		ball.ShowBall(true);
		ball.ShowBall(false);
		Host.Wait(0.5f);
		Assert.False(ball.GetComponent<MeshRenderer>().enabled, "the ball is hidden");
		int[] bounces = new int[2];
		for (int way = 0; way < 2; way++)
		{
			float s = way == 0 ? 1 : -1;
			ball.setPos(new Vector3(0, 0.2f, 0));
			ball.MoveToPos(new Vector3(5 * s, 0, 5 * s), 3, 30, 3, 4);
			bool down = false;
			for (int f = 0; f < 240; f++)
			{
				Host.Frame();
				float y = Play.Where("Ball").y;
				if (down && y > 0.19f) bounces[way]++;
				down = y < 0.15f || (down && y < 0.19f);
			}
		}
		Assert.Equal(2, bounces[0]);
		Assert.Equal(bounces[0], bounces[1]);
	}

	/// A crease glow started while the last one still fades out keeps its colour.
	[Fact]
	public void AGlowStartedAsTheLastFadesOutKeepsItsColour()
	{
		Load();
		Host.Wait(8);
		Glow glow = GameObject.FindGameObjectWithTag("Crease").GetComponent<Glow>();
		Material m = glow.transform.Find("Crease1Glow").GetComponent<Renderer>().material;
		glow.FadeOut();
		Host.Wait(0.1f);
		glow.StartGlow(1, 0, 0, 1);
		Host.Wait(0.5f);
		Color c = m.GetColor("_Color");
		Assert.Equal(1, c.r);
		Assert.InRange(c.a, 0.1f, 0.5f);
	}

	[Fact]
	public void ATapRunsBetweenTheWicketsAndTheHudCountsRunsAndBalls()
	{
		Load();
		StartMatch();
		int target = Number(RunsNeeded);
		Assert.Equal("6", Play.Text(BallsLeft));
		Runs(1);
		Until(() => Play.Text(Score) == "1", 5, "a run");
		Assert.Equal(target - 1, Number(RunsNeeded));
		Until(() => Play.Text(BallsLeft) == "5", 20, "the next ball");
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ATapAsTheRunnerMakesTheCreaseIsAPerfectRunThatFillsTheSixMeter()
	{
		Load();
		StartMatch();
		Runs(2);
		Until(() => Shows("PERFECT RUN"), 1, "the perfect run text");
		Until(() => Play.Text("Canvas/HUD/HudPerfect") == "PERFECT", 2, "the HUD's perfect");
		Until(() => Play.Text(Score) == "2", 5, "two runs");
		// One perfect run of the six the power shot needs.
		Until(() => Mathf.Abs(GameObject.Find("MeterFill").transform.localScale.y - 1 / 6f) < 0.01f, 2, "the six meter filling");
		Assert.Null(Play.Text("Canvas/HUD/HudPerfect"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TurningBackShortOfTheCreaseShowsLateAndCountsAShortRun()
	{
		Load();
		StartMatch();
		Runs(2);
		Until(() => Z("Batsman1") > 0.3f, 3, "the runner past halfway");
		Tap();
		Until(() => Shows("LATE"), 1, "the late text");
		Assert.Equal(1, PlayerPrefs.GetInt("shortRunsPerGame"));
		Host.Wait(1.5f);
		Assert.Equal("1", Play.Text(Score));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void APerfectRunEarnsThePowerShotAndTheSixButtonHitsTheBallOverTheCameraForSix()
	{
		Load("ObjectiveRewad_Sixes=1");
		StartMatch();
		Runs(2);
		Until(() => Host.Tap("HitSix"), 20, "the six button");
		Until(() => Shows("SIX!"), 20, "the six");
		Until(() => Play.Text(Score) == "8", 2, "six runs more");
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ASwipeOrTheDiveButtonDivesForTheCreaseAndSpendsADive(bool button)
	{
		Load(button ? "DiveButtonActive=1" : "DiveButtonActive=0");
		StoreInventory.GiveItem("dive_id", 2);
		StartMatch();
		Runs(1);
		Until(() => Z("Batsman1") < 0, 3, "the runner past halfway");
		Assert.Equal(button, Play.Showing("OnSwipe"));
		if (button) Play.Tap("OnSwipe");
		else Swipe();
		Host.Wait(0.4f);
		Assert.True(Z("Batsman1") < -1.5f, "the dive carried him to the crease");
		Assert.True(Z("Batsman2") > 1.5f, "and his partner, as fast, to the other");
		Until(() => StoreInventory.GetItemBalance("dive_id") == 1, 3, "a dive spent");
		Assert.Equal("1", Play.Text("Canvas/CD/DiveIcon/DiveNumber"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void CoinsAndDivesOnTheFieldGoToTheBatsmanWhoRunsThroughThem()
	{
		Load();
		StartMatch();
		bool coinShown = false, diveShown = false;
		watch = () =>
		{
			coinShown |= GameObject.Find("Coin(Clone)") != null;
			diveShown |= GameObject.Find("PowerUp(Clone)") != null;
		};
		for (int ball = 0; ball < 6 && StoreInventory.GetItemBalance("gold_coin") + StoreInventory.GetItemBalance("dive_id") < 2; ball++)
		{
			PlayBall();
			Wait(4);
		}
		Assert.True(coinShown && diveShown, "a coin and a dive on the field");
		Assert.Equal("1", Play.Text("Canvas/CD/CoinIcon/CoinNumber"));
		Assert.Equal("1", Play.Text("Canvas/CD/DiveIcon/DiveNumber"));
		Assert.Null(GameObject.Find("Coin(Clone)"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ARunOutEndsTheGameWithItsScoresAndOneFollowUpThenPlayAgain()
	{
		// The fourth launch: the game over asks for a rating.
		Load("ratekro=3", "highscore=40");
		string score = null;
		watch = () => score = Play.Text(Score) ?? score;
		StartMatch();
		RunUntil("YOU LOSE");
		Until(() => Shows("WIN STREAK"), 10, "the scores");
		Assert.Equal(score, Play.Text("Canvas/GameOver/Runs/ActualScore"));
		Assert.Equal("TOP 40", Play.Text("Canvas/GameOver/TopScore"));
		Until(() => Shows("DO YOU LIKE "), 5, "the rate prompt");
		Play.Tap("FeedBackNo");
		Until(() => Host.Tap("AndroidBackButton_OnPlayButton"), 10, "play again");
		Until(() => Shows("GET READY"), 10, "the level screen");
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void AnOverthrowSendsTheBallPastTheWicketForMoreRuns()
	{
		Load("ObjectiveRewad_Overthrow=100");
		StartMatch();
		Runs(1);
		Until(() => Mathf.Abs(Z("Ball")) > 2.3f && Mathf.Abs(Play.Where("Ball").x) < 0.5f, 8, "the throw at a wicket");
		Until(() => Play.Where("Ball").magnitude > 4, 2, "the ball going past");
		Assert.Equal("1", Play.Text(Score));
		Tap();
		Until(() => Play.Text(Score) == "2", 4, "a run on the overthrow");
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(-1.55f, "NOT OUT")]
	[InlineData(-1.45f, "OUT")]
	[InlineData(-1f, "run out")]
	[InlineData(-1.45f, "run out", 4)]
	public void WhereTheRunnerIsWhenTheStumpsBreakDecidesTheRunOutAndCloseCallsGoToTheThirdUmpire(float z, string call, int tutorial = 1)
	{
		// Saved tutorial state 4: the power-shot lesson, where close calls get no review.
		Load("CurrentTutorialState=" + tutorial);
		StartMatch();
		RunToBeAtTheBreak(z);
		if (call == "run out")
		{
			Until(() => Shows("YOU LOSE"), 10, "the game over");
			Assert.False(Shows("THIRD UMPIRE"));
		}
		else
		{
			Until(() => Shows("DECISION PENDING"), 10, "the third umpire");
			Assert.Contains("THIRD UMPIRE", Play.Screen);
			Until(() => !Shows("DECISION PENDING"), 5, "the decision");
			Assert.Equal(call, Play.Text(call == "OUT" ? "Canvas/ThirdUmpire/Out" : "Canvas/ThirdUmpire/NotOut"));
			if (call == "OUT") Until(() => Shows("YOU LOSE"), 10, "the game over");
			else Until(Delivered, 15, "the game going on with the next ball");
		}
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData("DRSCoinButton")]
	[InlineData("DRSShowIncentivisedVideoAdd")]
	[InlineData("back")]
	[InlineData("too few coins")]
	public void AfterTwoWinsAnOutCanBeReviewedForCoinsOrAVideoOrLeftWithTheBackKey(string review)
	{
		// An install that has lost a game before (DRS is offered from the next game on).
		Load("ObjectiveRewad_Sixes=1", "DrsCount=1");
		if (review != "too few coins") StoreInventory.GiveItem("gold_coin", 100);
		StartMatch();
		WinMatch();
		WinMatch();
		RunUntil("REVIEW THE DECISION?");
		Assert.Equal("OUT", Play.Text("Canvas/ThirdUmpire/Out"));
		int coins = StoreInventory.GetItemBalance("gold_coin");
		if (review == "back")
		{
			Host.Back();
			Until(() => Shows("YOU LOSE"), 10, "the game over");
			Assert.False(Shows("REVIEW THE DECISION?"));
			return;
		}
		if (review == "too few coins")
		{
			Play.Tap("DRSCoinButton");
			Assert.Equal(100 - coins + " COINS TO GO", Play.Text("DRSPanel/UpDownTextPanel/UpdownText"));
			Assert.Equal(coins, StoreInventory.GetItemBalance("gold_coin"));
			Assert.True(Shows("REVIEW THE DECISION?"));
			Play.Tap("DRSCloseButton");
			Until(() => Shows("YOU LOSE"), 10, "the game over");
			return;
		}
		Play.Tap(review);
		Until(() => Shows("REVIEW"), 2, "the review");
		Until(() => Shows("NOT OUT"), 5, "not out");
		Until(Delivered, 15, "the game going on with the next ball");
		Assert.Equal(review == "DRSCoinButton" ? coins - 100 : coins, StoreInventory.GetItemBalance("gold_coin"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ABallTheStrikerMissesForFiveSecondsIsAWideThatScoresOneAndIsBowledAgain()
	{
		Load();
		StartMatch();
		// No input keeps the striker from the ball; the five-second check is for a ball the physics
		// lets through, as Unity's can between two steps: here the striker's collider is off for it.
		BoxCollider striker = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<BoxCollider>();
		striker.enabled = false;
		Until(Delivered, 20, "the ball at the striker");
		Host.Wait(3);
		Assert.False(Shows("WIDE"));
		Until(() => Shows("WIDE"), 2, "the wide");
		Assert.Equal("1", Play.Text(Score));
		striker.enabled = true;
		Until(Delivered, 15, "the ball bowled again");
		Assert.Equal("6", Play.Text(BallsLeft));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ReachingTheTargetWinsWithTheStreakAndItsBonusAndTheNextLevelStartsByItself()
	{
		Load("ObjectiveRewad_Sixes=1");
		StartMatch();
		WinMatch();
		int coins = StoreInventory.GetItemBalance("gold_coin");
		string score = Play.Text(Score);
		Until(() => Shows("STREAK BONUS"), 10, "the streak bonus");
		Assert.Equal("1", Play.Text("Canvas/Level/WinStreak/WinNum"));
		Until(() => StoreInventory.GetItemBalance("gold_coin") == coins + 1, 3, "the bonus coin");
		Assert.Equal(int.Parse(score) + 1, Number(Score));
		// The next level: 6 balls at a strike rate of 1.2 to 1.5.
		Until(Delivered, 20, "the next match's first ball, with no tap");
		Assert.InRange(Number(RunsNeeded), 7, 9);
		Assert.Equal("6", Play.Text(BallsLeft));
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheHighScoreIsKeptAfterAWinOrALossAndShownOnGameOverAndAfterARestart(bool win)
	{
		string data = Load("ObjectiveRewad_Sixes=1");
		string top = null;
		watch = () => top = Play.Text(Score) ?? top;
		StartMatch();
		if (win)
		{
			WinMatch();
			Until(() => (Play.Text("Canvas/HUD/BottomPanel/SocialName") ?? "").StartsWith("NEW TOP SCORE"), 10, "a new top score");
			string best = Play.Text("Canvas/HUD/BottomPanel/SocialName").Substring(14);
			Until(() => Play.Text(Score) == best, 3, "the score with the streak bonus");
		}
		RunUntil("YOU LOSE");
		Assert.NotEqual("0", top);
		Until(() => Play.Text("Canvas/GameOver/TopScore") == "TOP " + top, 10, "the top score on game over");
		Restarting();
		Play.Reload(data);
		StartMatch();
		Assert.Equal("TOP SCORE " + top, Play.Text("Canvas/HUD/BottomPanel/SocialName"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ThePauseButtonOrTheBackKeyStopsPlayUntilResumed()
	{
		Load();
		StartMatch();
		Runs(1);
		Play.Tap("TogglePause");
		Until(() => Shows("PAUSED"), 2, "the pause panel");
		Host.Wait(1);
		Vector3 runner = Play.Where("Batsman1");
		Host.Wait(2);
		Assert.Equal(runner, Play.Where("Batsman1"));
		Assert.Null(Play.Text(Score));
		Play.Tap("PausePanelTogglePause");
		Host.Wait(1);
		Assert.False(Shows("PAUSED"));
		Assert.NotEqual(runner, Play.Where("Batsman1"));
		Host.Back();
		Until(() => Shows("PAUSED"), 2, "the pause panel by the back key");
		Host.Back();
		Host.Wait(1);
		Assert.False(Shows("PAUSED"));
		Assert.NotNull(Play.Text(Score));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TheBackKeyLeavesEachScreenForTheOneBeforeAndTheMainMenuForTheBackground()
	{
		// The first missions were done: the level screen shows their tip first.
		Load("unlockedFirstObjective=1");
		System.IO.StringWriter printed = new System.IO.StringWriter();
		System.IO.TextWriter console = Console.Out;
		Console.SetOut(printed);
		try
		{
			Func<int> sentBack = () => printed.ToString().Split("moveTaskToBack").Length - 1;
			Host.Wait(2);
			Until(() => Shows("GET READY"), 12, "the level screen");
			Host.Wait(6);
			Host.Back();
			Assert.Equal(1, sentBack());
			Assert.False(Shows("PAUSED"));
			Play.Tap("SettingButton");
			Assert.Contains("SETTINGS", Play.Screen);
			Host.Back();
			Assert.False(Shows("SETTINGS"));
			Play.Tap("StoreButton");
			Assert.NotNull(GameObject.Find("StoreBackButton"));
			Host.Back();
			Assert.Null(GameObject.Find("StoreBackButton"));
			Host.Back();
			Assert.Equal(2, sentBack());

			// Out on a close call: the game-over screen comes at once, its menu seconds later.
			Until(() => Host.Tap("TapToPlay"), 5, "tap to play");
			RunToBeAtTheBreak(-1.45f);
			Until(() => Shows("WIN STREAK"), 30, "the game over");
			Host.Wait(1);
			Host.Back();
			Until(() => Shows("GET READY"), 12, "the level screen again");
			Host.Wait(5);
			Assert.Null(GameObject.Find("AndroidBackButton_OnPlayButton"));

			Until(() => Host.Tap("TapToPlay"), 5, "tap to play");
			RunUntil("YOU LOSE");
			Until(() => Host.Tap("GameOverSettingButton"), 15, "the game-over menu's settings");
			Assert.Contains("SETTINGS", Play.Screen);
			Host.Back();
			Assert.False(Shows("SETTINGS"));
			Assert.NotNull(GameObject.Find("AndroidBackButton_OnPlayButton"));
			// The gift, unopened: back closes it as its play button does.
			Play.Tap("PrizeButton");
			Until(() => Shows("TAP TO OPEN"), 3, "the gift");
			Host.Back();
			Assert.False(Play.Showing("Motm"), "the gift closed");
			Until(() => GameObject.Find("AndroidBackButton_OnPlayButton") != null, 3, "the game-over menu");
			Host.Back();
			Until(() => Shows("GET READY"), 12, "the level screen again");
			Assert.False(Play.Showing("Motm"), "no gift over the level screen");
			Assert.Equal(2, sentBack());
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Empty(Host.Exceptions);
	}

	// The rules the matches rest on.

	[Fact]
	public void BallsRunningOutShortOfTheTargetLoseTheGame()
	{
		Load();
		StartMatch();
		for (int ball = 6; ball > 0; ball--)
		{
			Until(() => Play.Text(BallsLeft) == ball.ToString(), 20, "ball " + ball);
			Assert.False(Shows("YOU LOSE"));
			WaitForShot();
		}
		Until(() => Shows("YOU LOSE"), 20, "the game over");
		Until(() => Play.Text("Canvas/GameOver/Runs/ActualScore") == "0", 3, "no runs");
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void EachLevelDrawsItsOverFromTheNextRowOfTheStressTableUpToTheCaps()
	{
		Load();
		Host.Wait(8);
		HUDControl hud = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIControl>().Hud.GetComponent<HUDControl>();
		// Rows 0, 1, 2, 2; the third match at the cap drops to 0, the steeper slope climbs 1, 3, 4 to
		// the next cap (5), where the count starts afresh: 5, 5, then 0 again. Balls x strike rate,
		// truncated.
		int[][] row = { new[] { 6, 7 }, new[] { 7, 9 }, new[] { 8, 10 }, new[] { 9, 12 }, new[] { 9, 14 }, new[] { 10, 15 } };
		int[][] targets = Array.ConvertAll(new[] { 0, 1, 2, 2, 0, 1, 3, 4, 5, 5, 0 }, r => row[r]);
		for (int level = 0; level < targets.Length; level++)
		{
			if (level > 0) GST.instance.SetState(GST.GAME_LEVEL);
			Host.Frame();
			Assert.InRange(int.Parse(hud.UpRequiredScore.text), targets[level][0], targets[level][1]);
			Assert.InRange(int.Parse(hud.UpBallLeft.text), 6, 7);
		}
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AShakeHitsASixOnlyOnceThePowerShotIsEarned(bool earned)
	{
		Load("ObjectiveRewad_Sixes=1");
		StartMatch();
		if (earned) Runs(2);
		Until(() => Play.Text(BallsLeft) == (earned ? "5" : "6"), 20, "the ball");
		Host.Shake();
		bool six = false;
		watch = () => six |= Shows("SIX!");
		Wait(10);
		Assert.Equal(earned, six);
		Assert.Equal(earned, Number(Score) >= 8);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ASwipeWithNoDivesLeftIsIgnored()
	{
		Load();
		StartMatch();
		Runs(1);
		Until(() => Z("Batsman1") < 0, 3, "the runner past halfway");
		Swipe();
		Host.Wait(0.4f);
		Assert.InRange(Z("Batsman1"), -1.2f, -0.6f);
		Assert.Equal(0, StoreInventory.GetItemBalance("dive_id"));
		Until(() => Play.Text(Score) == "1", 2, "the run");
		Assert.Empty(Host.Exceptions);
	}
}
