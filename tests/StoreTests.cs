using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Store and economy (J19-J30): the store and its carousels, purchases with money, restoring, the promo,
/// the Man-of-the-Match gift, the tosses, the video, the interstitial, the game-over hints and the counters.
/// </summary>
public class StoreTests
{
	// The team carousel and the dive carousel, across the screen at these heights; entries are 100 px apart.
	const float TeamRow = 998, DiveRow = 384;

	/// <summary>
	/// A phone whose data folder holds these store balances ("item=balance" ...) and prefs ("key=value"), the
	/// tutorial done; the app is started and the level screen is up.
	/// </summary>
	static void Install(string[] balances, params string[] prefs)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), Array.ConvertAll(prefs, p => p.Replace('=', '\t')));
		File.AppendAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { Play.TutorialDone.Replace('=', '\t') });
		File.WriteAllLines(Path.Combine(data, "SoomlaStore.txt"), Array.ConvertAll(balances, b => b.Replace('=', '\t')));
		Play.Reload(data);
		Host.Wait(8);
	}

	static string[] None = new string[0];

	/// Tap to play and let every ball go by: too few runs, the match is lost and the game-over menu is up.
	static void LoseAMatch()
	{
		Play.Tap("TapToPlay");
		for (int i = 0; i < 240 && !Play.Screen.Contains("GameOverMenu/PrizeButton/PrizeTimer"); i++) Host.Wait(0.5f);
		Host.Wait(1);
		Assert.Contains("GameOverMenu/PrizeButton/PrizeTimer", Play.Screen);
	}

	static void PlayAgain()
	{
		Play.Tap("AndroidBackButton_OnPlayButton");
		Host.Wait(8);
	}

	static int Coins { get { return StoreInventory.GetItemBalance("gold_coin"); } }

	static int Dives { get { return StoreInventory.GetItemBalance("dive_id"); } }

	/// The text after "path: " on the screen, or null.
	/// A gift time as the game saves it: the local time in the culture's format.
	static string GiftIn(int minutes)
	{
		return "saveTime=" + DateTime.Now.AddMinutes(minutes).ToString();
	}

	/// The due gift opened from the game-over menu and taken.
	static void TakeTheGift()
	{
		Play.Tap("PrizeButton");
		Host.Wait(2);
		Play.Tap("TakeGiftButton");
		Host.Wait(6);
	}

	// ---- One test a job ----

	[Fact]
	public void J19_StoreOpensItsCarouselsDragAndItCloses()
	{
		Install(None);
		Play.Tap("StoreButton");
		Host.Wait(1);
		Assert.Equal("REMOVE ADS", Play.Text("StoreTeamName"));
		Assert.Equal("DIVES x3", Play.Text("StoreDiveName"));
		Host.Swipe(540, TeamRow, 440, TeamRow);
		Host.Wait(0.5f);
		Assert.Equal("PUNJAB", Play.Text("StoreTeamName"));
		Assert.Equal("$0.99", Play.Text("StoreTeamPrice"));
		Host.Swipe(540, DiveRow, 340, DiveRow);
		Host.Wait(0.5f);
		Assert.Equal("DIVES x8", Play.Text("StoreDiveName"));
		Play.Tap("StoreBackButton");
		Assert.DoesNotContain("ScrollPanel", Play.Screen);
		Assert.Contains("GET READY", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J20_PickingAnOwnedTeamMakesItTheBattingSide()
	{
		Install(new[] { "team_ipl_punjab=1" });
		Play.Tap("StoreButton");
		Host.Wait(1);
		Host.Swipe(540, TeamRow, 440, TeamRow);
		Host.Wait(0.5f);
		Assert.Equal("PUNJAB", Play.Text("StoreTeamName"));
		Assert.Null(Play.Text("StoreTeamPrice"));
		Play.Tap("BuyOrChooseCurrentTeam");
		Assert.DoesNotContain("ScrollPanel", Play.Screen);
		Assert.StartsWith("PUN VS ", Play.Text("MatchLabel"));
		Assert.Equal(TeamID.KXIP, TeamHandler.instance.GetStoredBatsmen());
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J21_BuyingWithMoneyEndsOnTheTryLaterPath()
	{
		Install(None);
		Play.Tap("StoreButton");
		Host.Wait(1);
		Play.Tap("BuyOrChooseCurrentTeam");
		Assert.Equal("CANNOT CONNECT, TRY LATER", Play.Text("LoadingText"));
		Host.Wait(2.5f);
		Assert.Null(Play.Text("LoadingText"));
		Play.Tap("DiveBuyOrChooseCurrentTeam");
		Host.Wait(1);
		Assert.Equal(0, StoreInventory.GetItemBalance("remove_ads"));
		Assert.Equal(0, Dives);
		Assert.Equal("REMOVE ADS", Play.Text("StoreTeamName"));
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(false, "CANNOT CONNECT, TRY LATER")]
	[InlineData(true, null)]
	public void J22_RestoreShowsConnectingThenTheResult(bool paid, string result)
	{
		Install(None);
		SoomlaStore.MarketAnswersPaid = paid;
		Play.Tap("StoreButton");
		Host.Wait(1);
		Play.Tap("RestorePurchases");
		Assert.Equal("CONNECTING..", Play.Text("LoadingText"));
		Host.Wait(0.1f);
		Assert.Equal(result, Play.Text("LoadingText"));
		Host.Wait(2.5f);
		Assert.Null(Play.Text("LoadingText"));
	}

	[Fact]
	public void J23_ThePromoOffersATeamToTryThenToBuy()
	{
		// The sixth session: every second loss may bring the promo.
		Install(None, "SessionCount=6");
		LoseAMatch();
		Assert.Null(Play.Text("StorePushName"));
		PlayAgain();
		LoseAMatch();
		Assert.Equal("TRY THE NEXT GAME WITH", Play.Text("StorePushUpText"));
		string team = Play.Text("StorePushName");
		Play.Tap("PlayPickClicked");
		Assert.Equal(team, TeamHandler.instance.GetTeamName(TeamHandler.instance.GetStoredBatsmen()));
		PlayAgain();
		LoseAMatch();
		Assert.StartsWith("BUY THIS TEAM NOW AND GET BONUS", Play.Text("StorePushUpText"));
		Assert.Equal(team, Play.Text("StorePushName"));
		Assert.Equal("$0.99", Play.Text("StorePushPriceText"));
		Play.Tap("PlayPickClicked");
		Assert.Equal("CANNOT CONNECT, TRY LATER", Play.Text("LoadingText"));
		Play.Tap("Closebutton");
		Assert.Null(Play.Text("StorePushName"));
		Assert.Equal(TeamID.DEF, TeamHandler.instance.GetStoredBatsmen());
		Assert.Equal(0, Coins);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J24_TheGiftFallsDuePaysAndCountsDownToTheNext()
	{
		Install(new[] { "gold_coin=10" }, GiftIn(-5), "mini=4", "FirstMoM=1");
		LoseAMatch();
		Assert.Equal("WIN PRIZE", Play.Text("PrizeTimer"));
		Play.Tap("PrizeButton");
		Host.Wait(2);
		Assert.Contains("TAP TO OPEN", Play.Screen);
		// Closed unopened with the back key, the bouncing gift stays parked above the screen.
		Transform gift = GameObject.Find("FreeGift").transform;
		Host.Back();
		Host.Wait(1);
		Assert.Equal(1920, gift.position.y);
		Play.Tap("PrizeButton");
		Host.Wait(2);
		Play.Tap("TakeGiftButton");
		Host.Wait(6);
		int paid = int.Parse(Play.Text("CoinGiftText"));
		Assert.InRange(paid, 40, 200);
		Assert.Equal(10 + paid, Coins);
		Assert.Equal("NEXT GIFT IN 00:06", Play.Text("NextGiftText"));
		Play.Tap("PlayGiftButton");
		Assert.Contains("PrizeTimer: PRIZE\n00:06", Play.Screen);
		// Not due again: the prize button tells how long to wait and the gift stays shut.
		Play.Tap("PrizeButton");
		Assert.Equal("NEXT PRIZE IN 00:06", Play.Text("UpDownText"));
		Host.Wait(3);
		Assert.DoesNotContain("TAP TO OPEN", Play.Screen);
		Assert.Equal(10 + paid, Coins);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J25_ThePrizeTossGivesATeamAndTheNextTossCosts100Coins()
	{
		Install(None);
		LoseAMatch();
		TakeTheGift();
		Assert.Equal(100, Coins);
		Play.Tap("GiftPrizeButton");
		Assert.Equal("GET READY FOR A NEW TEAM!", Play.Text("RandomText"));
		Play.Tap("TossButton");
		Host.Wait(4);
		Assert.Equal("NEW ITEM", Play.Text("ItemText"));
		Assert.Equal(100, Coins);
		Play.Tap("TeamGiftCoinButton");
		Assert.Equal(0, Coins);
		Host.Wait(4);
		Assert.Equal(Play.Text("TeamNameText"), TeamHandler.instance.GetTeamName(TeamHandler.instance.GetStoredBatsmen()));
		Assert.False(Host.Tap("TeamGiftCoinButton"), "no toss again without 100 coins");
		Host.Back();
		Assert.Null(Play.Text("TeamNameText"));
		Assert.DoesNotContain("NEXT GIFT IN", Play.Screen);
		Assert.Contains("GameOverMenu/PrizeButton/PrizeTimer", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J26_HeadsOrTailsForTheCoinsJustWon()
	{
		Install(None);
		LoseAMatch();
		TakeTheGift();
		// A toss costs 100: with fewer it does not start.
		StoreInventory.TakeItem("gold_coin", 1);
		Play.Tap("RotateCoinSetState1");
		Host.Wait(1);
		Assert.Null(Play.Text("Heads"));
		Assert.Equal(99, Coins);
		StoreInventory.GiveItem("gold_coin", 1);
		Play.Tap("RotateCoinSetState1");
		Host.Wait(1);
		Assert.Equal("HEADS", Play.Text("Heads"));
		Assert.Equal("TAILS", Play.Text("Tails"));
		Play.Tap("RotateCoinSetState2");
		Assert.Equal(0, Coins);
		Host.Wait(6);
		// The first toss is heads: a team.
		Assert.Equal("NEW ITEM", Play.Text("TryOrNew"));
		TeamID won = TeamHandler.instance.GetStoredBatsmen();
		Assert.Equal(1, StoreInventory.GetItemBalance(STI.GetTeamID(won)));
		Assert.NotEqual(TeamID.DEF, won);
		Play.Tap("RotateCoinClose");
		Assert.Null(Play.Text("TryOrNew"));
		Assert.Contains("GameOverMenu/PrizeButton/PrizeTimer", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J27_AVideoGives20Coins()
	{
		Install(new[] { "gold_coin=30" });
		LoseAMatch();
		Play.Tap("ShowIncentivisedVideoAdd");
		Assert.Equal(50, Coins);
		Assert.Equal("+20 COINS", Play.Text("AdNumCoin"));
		Assert.Equal("50", Play.Text("CoinNumber"));
		Assert.DoesNotContain("GameOverMenu", Play.Screen);
		Host.Wait(4.5f);
		Assert.Null(Play.Text("AdNumCoin"));
		Assert.Contains("GameOverMenu", Play.Screen);
		Assert.True(Play.Showing("CoinParticale(Clone)"));
		Host.Wait(2);
		Assert.False(Play.Showing("CoinParticale(Clone)"), "the coins stop falling");
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J28_AnInterstitialShowsAfterTheSecondLoss()
	{
		Install(None, "SessionCount=2");
		TextWriter console = Console.Out;
		StringWriter device = new StringWriter();
		Console.SetOut(device);
		try
		{
			LoseAMatch();
			Assert.DoesNotContain("shown", device.ToString());
			// Ads come at most every 150 s of the app's time: the player rests a while on the menu.
			Host.Wait(15);
			PlayAgain();
			LoseAMatch();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("[ads] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown", device.ToString());
	}

	[Fact]
	public void J29_TheGameOverMenuHintsAndATossWithTooFewCoins()
	{
		Install(new[] { "gold_coin=30" }, GiftIn(30), "mini=31");
		LoseAMatch();
		Play.Tap("Vide");
		Assert.Equal("PLEASE TRY AGAIN LATER", Play.Text("UpDownText"));
		Play.Tap("Team");
		Assert.Equal("70 COINS TO GO", Play.Text("UpDownText"));
		Play.Tap("PrizeButton");
		Assert.Equal("NEXT PRIZE IN 00:29", Play.Text("UpDownText"));
		// A toss needs 100 coins: with 30 the menu says how many more, and nothing is taken or given.
		Host.Wait(2);
		Play.Tap("CoinButton");
		Assert.Equal("70 COINS TO GO", Play.Text("UpDownText"));
		Host.Wait(5);
		Assert.Equal(30, Coins);
		Assert.Null(Play.Text("TeamNameText"));
		Assert.Equal(TeamID.DEF, TeamHandler.instance.GetStoredBatsmen());
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void J30_TheCountersShowTheBalancesAndBounceWhenTheyChange()
	{
		Install(new[] { "gold_coin=30", "dive_id=2" });
		Assert.Equal("30", Play.Text("CoinNumber"));
		Assert.Equal("2", Play.Text("DiveNumber"));
		Play.Tap("StoreButton");
		Host.Wait(1);
		SoomlaStore.MarketAnswersPaid = true;
		Play.Tap("DiveBuyOrChooseCurrentTeam");
		Assert.Equal("5", Play.Text("DiveNumber"));
		Host.Wait(0.15f);
		Transform dive = GameObject.Find("DiveIcon").transform;
		Assert.True(dive.localScale.x < 0.9f, "the dive counter bounces");
		Host.Wait(0.5f);
		Assert.Equal(1f, dive.localScale.x, 2);
		Assert.Empty(Host.Exceptions);
	}

	// ---- The rules the jobs rest on ----

	/// An unpaid purchase gives nothing; a paid one gives the item once and celebrates a team.
	[Fact]
	public void APaidPurchaseGivesTheItemAndAnUnpaidOneNothing()
	{
		Install(None);
		Play.Tap("StoreButton");
		Host.Wait(1);
		Host.Swipe(540, TeamRow, 440, TeamRow);
		Host.Wait(0.5f);
		Play.Tap("BuyOrChooseCurrentTeam");
		Assert.Equal(0, StoreInventory.GetItemBalance("team_ipl_punjab"));
		Host.Wait(2.5f);
		SoomlaStore.MarketAnswersPaid = true;
		Play.Tap("BuyOrChooseCurrentTeam");
		Assert.Equal(1, StoreInventory.GetItemBalance("team_ipl_punjab"));
		Assert.Equal("NEW TEAM UNLOCKED!", Play.Text("StoreItemText"));
		Assert.Equal("PUNJAB", Play.Text("StoreItemTeamName"));
		Play.Tap("StoreItemBack");
		Host.Wait(0.5f);
		Assert.Null(Play.Text("StoreTeamPrice"));
		// Remove ads: owned, and the ads stop.
		Host.Swipe(540, TeamRow, 640, TeamRow);
		Host.Wait(0.5f);
		Play.Tap("BuyOrChooseCurrentTeam");
		Assert.Equal(1, StoreInventory.GetItemBalance("remove_ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAds"));
		Assert.Empty(Host.Exceptions);
	}

	/// Each claim sets the next gift further off: 4, 7, 16, 31, 61, 121, 181, then 361 minutes for good; a
	/// claim before the gift is due changes nothing.
	[Theory]
	[InlineData(1, -5, 4)]
	[InlineData(181, -5, 361)]
	[InlineData(361, -5, 361)]
	[InlineData(7, 30, 7)]
	public void TheGiftIntervalsGrowToSixHours(int interval, int dueIn, int next)
	{
		Install(None, GiftIn(dueIn), "mini=" + interval);
		DateTime before = DateTime.Now;
		TimeControl.instance.GetGiftButton();
		Assert.Equal(next, PlayerPrefs.GetInt("mini"));
		double minutes = (DateTime.Parse(PlayerPrefs.GetString("saveTime")) - before).TotalMinutes;
		Assert.InRange(minutes, (dueIn > 0 ? dueIn : next) - 1, (dueIn > 0 ? dueIn : next) + 1);
	}

	/// Heads or tails costs 100 coins a toss; heads gives a team, tails the dives the screen names.
	[Fact]
	public void EachTossCosts100CoinsAndTailsGivesTheDivesItNames()
	{
		Install(new[] { "gold_coin=1900" }, "WinningFirstTeam=1", "FirstMoM=1");
		LoseAMatch();
		TakeTheGift();
		Play.Tap("RotateCoinSetState1");
		Host.Wait(1);
		string toss = "RotateCoinSetState2";
		int many = 0;
		for (int i = 0; i < 15 && many == 0; i++)
		{
			int coins = Coins, dives = Dives;
			Play.Tap(toss);
			toss = "RotateCoinSetState3";
			Host.Wait(7);
			Assert.Equal(coins - 100, Coins);
			string prize = Play.Text("TossPrizeName");
			Assert.Equal(0, StoreInventory.GetItemBalance("remove_ads"));
			if (prize == null || !prize.Contains("DIVE")) continue;
			int named = int.Parse(prize.Split(' ')[0]);
			Assert.Equal(dives + named, Dives);
			if (named > 2) many = named;
		}
		Assert.True(many > 2, "a toss gave 3 or 5 dives");
		Assert.Empty(Host.Exceptions);
	}

	/// The promo offers only teams the player lacks; when there is none it closes and the batting side stays.
	[Fact]
	public void ThePromoOffersOnlyMissingTeamsAndOtherwiseKeepsTheSide()
	{
		string[] all = Array.ConvertAll((TeamID[])Enum.GetValues(typeof(TeamID)), t => STI.GetTeamID(t) + "=1");
		Install(Array.FindAll(all, b => !b.StartsWith("remove_ads") && !b.StartsWith("team_ipl_punjab")));
		GameObject promo = GameObject.Find("Canvas").transform.Find("StorePush").gameObject;
		bool offered = false;
		for (int i = 0; i < 30; i++)
		{
			promo.SetActive(true);
			Host.Frame();
			string team = Play.Text("StorePushName");
			Assert.True(team == null || team == "PUNJAB", "offered " + team);
			if (team != null)
			{
				offered = true;
				Play.Tap("Closebutton");
			}
			Assert.Equal(TeamID.DEF, TeamHandler.instance.GetStoredBatsmen());
		}
		Assert.True(offered, "the missing team was offered");
	}
}
