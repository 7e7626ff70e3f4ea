using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store and economy: the coin and dive counters, the store (team and dive carousels), the bought-team
/// overlay, the store promo, the Man-of-the-Match gift and its timer, the two team tosses (FreeTeamGift
/// and the heads-or-tails RotateCoin), the store sprite sheets and DivePrefab. The game-over menu's
/// prize button, which TimeControl drives, and the loading panel are the GUI helper's.
/// </summary>
public static partial class MainScene
{
	static void BuildStore()
	{
		GUIControl gui = Comp<GUIControl>();
		TimeControl time = Obj("TimeControl", managers).AddComponent<TimeControl>();
		Transform cd = BuildCounters();
		BuildStoreScreen(gui);
		BuildStorePromo();
		BuildGift(gui, time, BuildRotateCoin(gui));
		BuildTeamGift(gui, cd);

		// The store sheets GUIControl loads: every team's store name (removeAds too; the carousel, the
		// promo, the tosses and ImageTween match sprites by it) and short name (RotateCoin), then the dives.
		TeamHandler teams = Comp<TeamHandler>();
		List<Sprite> teamSprites = new List<Sprite>();
		foreach (TeamID t in System.Enum.GetValues(typeof(TeamID)))
		{
			Sprite store = Blank(teams.GetTeamStoreName(t));
			Sprite label = Blank(teams.GetTeamShortName(t));
			if (!teamSprites.Contains(store)) teamSprites.Add(store);
			if (!teamSprites.Contains(label)) teamSprites.Add(label);
		}
		Resources.Register("Store/sheetStoreItems1", teamSprites.ToArray());
		Resources.Register("Store/sheetStoreItems2", Blank("storeDive_x1"), Blank("storeDive_x2"), Blank("storeDive_x3"), Blank("storeDive_x5"), Blank("storeDive_x8"));

		GameObject dive = Ui("DivePrefab", null);
		dive.AddComponent<DiveIDScript>();
		dive.AddComponent<Image>();
		Prefab("DivePrefab", dive);
	}

	/// The coin and dive counters at the top (CdControl slides them in, STI bounces them).
	static Transform BuildCounters()
	{
		Transform cd = Ui("CD", canvas, 0.5f, 0.95f).transform;
		CdControl c = cd.gameObject.AddComponent<CdControl>();
		c.Coin = Picture(cd, "CoinIcon", "CoinIcon", 0.3f, 0.95f).transform;
		c.Dive = Picture(cd, "DiveIcon", "DiveIcon", 0.7f, 0.95f).transform;
		c.coinNumber = Label(c.Coin, "CoinNumber", "0", 0.35f, 0.95f);
		c.diveNumber = Label(c.Dive, "DiveNumber", "0", 0.75f, 0.95f);
		STI sti = cd.gameObject.AddComponent<STI>();
		sti.coins = c.Coin.gameObject;
		sti.dive = c.Dive.gameObject;
		sti.coinNumber = c.coinNumber;
		sti.diveNumber = c.diveNumber;
		return cd;
	}

	/// A carousel: a scroll rect across the screen (a swipe on it drags the content) whose content lines
	/// up the entries 100 px apart, the first one at the centre, where TeamGen and DiveGen select.
	static GameObject Carousel(Transform parent, string name, float y, out ScrollRect scroll)
	{
		GameObject area = Ui(name + "Scroll", parent, 0.5f, y);
		area.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, 300);
		scroll = area.AddComponent<ScrollRect>();
		GameObject content = Ui(name + "Carousel", area.transform, 0.5f, y);
		scroll.content = content.GetComponent<RectTransform>();
		content.AddComponent<HorizontalLayoutGroup>();
		return content;
	}

	/// The store: teams above, dive packs below, and the overlay that celebrates a bought team.
	static void BuildStoreScreen(GUIControl gui)
	{
		Transform s = Ui("ScrollPanel", canvas).transform;
		s.gameObject.AddComponent<ScrollPanelControl>();
		Click(s, "StoreBackButton", gui.StoreBackButton, 0.1f, 0.9f).onClick.AddPersistentListener(() => backKey.CurrentState = AndroidBackButton.MAIN_MENU);

		ScrollRect scroll;
		TeamGen teams = Carousel(s, "Team", 0.52f, out scroll).AddComponent<TeamGen>();
		scroll.onValueChanged.AddPersistentListener(teams.OnDrag);
		teams.touchRect = Ui("TeamTouchRect", s, 0.5f, 0.52f);
		teams.mainGuy = Picture(s, "StoreTeamMainGuy", null, 0.5f, 0.72f);
		teams.mainGuyObject = teams.mainGuy.gameObject;
		teams.teamName = Label(s, "StoreTeamName", "", 0.5f, 0.64f);
		teams.TeamData = Label(s, "StoreTeamData", "", 0.85f, 0.8f);
		teams.price = Label(s, "StoreTeamPrice", "", 0.5f, 0.45f);
		teams.BuyPick = Click(s, "BuyOrChooseCurrentTeam", teams.BuyOrChooseCurrentTeam, 0.5f, 0.41f);
		teams.buyImage = Blank("buy");
		teams.buyImagePressed = Blank("buyPressed");
		teams.pickImage = Blank("pick");
		teams.pickImagePressed = Blank("pickPressed");
		teams.m = new Material { name = "LockedTeam" };
		teams.gui = gui;
		Click(s, "RestorePurchases", teams.RestorePurchases, 0.85f, 0.9f);

		DiveGen dives = Carousel(s, "Dive", 0.2f, out scroll).AddComponent<DiveGen>();
		scroll.onValueChanged.AddPersistentListener(dives.OnDrag);
		dives.touchRect = Ui("DiveTouchRect", s, 0.5f, 0.2f);
		dives.mainGuy = Picture(s, "StoreDiveMainGuy", null, 0.5f, 0.3f);
		dives.diveName = Label(s, "StoreDiveName", "", 0.5f, 0.26f);
		dives.price = Label(s, "StoreDivePrice", "", 0.5f, 0.12f);
		dives.BuyPick = Click(s, "DiveBuyOrChooseCurrentTeam", dives.BuyOrChooseCurrentTeam, 0.5f, 0.08f);
		dives.buyImage = teams.buyImage;
		dives.buyImagePressed = teams.buyImagePressed;

		// Over the store while the carousel is rebuilt (TeamGen shows them, the first selection hides them).
		teams.BlackPanel = Picture(s, "BlackPanel", "BlackPanel").gameObject;
		teams.Loader = Picture(s, "Loader", "Loader").gameObject;
		s.gameObject.SetActive(false);

		Transform item = Ui("StoreItem", canvas).transform;
		StoreItemControl c = item.gameObject.AddComponent<StoreItemControl>();
		Label(item, "StoreItemText", "NEW TEAM UNLOCKED!", 0.5f, 0.75f);
		c.Item = Picture(item, "StoreItemImage", null, 0.5f, 0.55f).gameObject;
		c.TeamName = Label(item, "StoreItemTeamName", "", 0.5f, 0.4f);
		Click(item, "StoreItemPlay", gui.StoreItemPlay, 0.5f, 0.25f);
		Click(item, "StoreItemBack", gui.StoreItemBack, 0.1f, 0.9f);
		item.gameObject.SetActive(false);
		teams.store = c;
	}

	/// The promo after a game over: try a team, later buy it with 200 bonus coins; then its reward screen.
	static void BuildStorePromo()
	{
		Transform p = Ui("StorePush", canvas).transform;
		StorePushControl c = p.gameObject.AddComponent<StorePushControl>();
		c.sliderIn = Label(p, "StorePushOffer", "SPECIAL OFFER", 0.5f, 0.8f).gameObject;
		c.UpText = Label(p, "StorePushUpText", "", 0.5f, 0.72f);
		c.mainGuy = Picture(p, "StorePushTeam", null, 0.5f, 0.55f);
		c.NameText = Label(p, "StorePushName", "", 0.5f, 0.42f);
		c.Price = Picture(p, "StorePushPrice", "PriceTag", 0.35f, 0.35f).gameObject;
		c.PriceText = Label(c.Price.transform, "StorePushPriceText", "", 0.35f, 0.35f);
		c.Coin = Picture(p, "StorePushBonusCoin", "BonusCoin", 0.65f, 0.35f).gameObject;
		c.PickorBuy = Click(p, "PlayPickClicked", c.PlayPickClicked, 0.5f, 0.25f);
		c.pick = Blank("pick");
		c.pickPressed = Blank("pickPressed");
		c.buy = Blank("buy");
		c.buyPressed = Blank("buyPressed");
		Click(p, "Closebutton", c.Closebutton, 0.85f, 0.85f);
		p.gameObject.SetActive(false);

		// Not under the promo: a purchase shows it and then closes the promo.
		Transform r = Ui("StorePushItem", canvas).transform;
		StorePushItem item = r.gameObject.AddComponent<StorePushItem>();
		item.pushControl = c;
		Label(r, "StorePushItemText", "TEAM UNLOCKED! +200 COINS", 0.5f, 0.75f);
		c.teamSprite = Picture(r, "StorePushItemTeam", null, 0.5f, 0.55f);
		c.teamName = Label(r, "StorePushItemName", "", 0.5f, 0.4f);
		Click(r, "PlayButton", item.PlayButton, 0.5f, 0.25f);
		c.StoreItmePush = r.gameObject;
		r.gameObject.SetActive(false);
	}

	/// The Man-of-the-Match gift, its parts parked where GiftControl parks them (the gift above the
	/// screen, the title below, the coins and the next-gift countdown to the right).
	static void BuildGift(GUIControl gui, TimeControl time, RotateCoin coin)
	{
		Transform g = Ui("Gift", canvas).transform;
		GiftControl c = g.gameObject.AddComponent<GiftControl>();
		c.FreeGift = Picture(g, "FreeGift", "FreeGift", 0.5f, 1f).gameObject;
		c.FreeGift.AddComponent<Animator>();
		c.Motm = Label(g, "Motm", "MAN OF THE MATCH", 0.5f, 0f).gameObject;
		c.CoinGift = Picture(g, "CoinGift", "CoinGift", 1.5f, 0.5f).gameObject;
		c.CoinText = Label(c.CoinGift.transform, "CoinGiftText", "", 1.5f, 0.45f);
		c.NextGift = Ui("NextGift", g, 1f, 0.3f);
		time.NextGift = Label(c.NextGift.transform, "NextGiftText", "", 1.3f, 0.3f);
		c.GetGiftButton = Click(g, "TakeGiftButton", gui.TakeGiftButton, 0.5f, 0.3f).gameObject;
		c.GetGiftButton2 = Label(g, "TakeGiftHint", "TAP TO OPEN", 0.5f, 0.35f).gameObject;
		c.GiftPlayButton = Click(g, "PlayGiftButton", gui.PlayGiftButton, 0.35f, 0.15f).gameObject;
		// After the coins, the free prize toss (FreeTeamGift), and heads or tails for the coins just won (the
		// tutorial makes the first toss heads). Each closes the gift as it opens, so that leaving the toss goes
		// back to the game-over menu. Heads or tails costs 100 coins (RotateCoin.SecState takes them): with fewer
		// its tap does nothing, as the game-over menu offers the toss only from 100.
		Button prize = Click(g, "GiftPrizeButton", gui.BackGiftButton, 0.65f, 0.15f);
		prize.onClick.AddPersistentListener(gui.PrizeButton);
		c.GiftPlayButton2 = prize.gameObject;
		Click(c.NextGift.transform, "RotateCoinSetState1", () => { if (Soomla.Store.StoreInventory.GetItemBalance("gold_coin") < 100) return; gui.BackGiftButton(); gui.PanelToggle(true); gui.SwitchCD(2); coin.SetState(1); }, 1.5f, 0.22f);
		c.GetGiftButton.SetActive(false);
		c.GetGiftButton2.SetActive(false);
		g.gameObject.SetActive(false);
	}

	/// The team toss: free from the gift, 100 coins to toss again, free as a mission reward.
	static void BuildTeamGift(GUIControl gui, Transform cd)
	{
		Transform g = Ui("TeamGift", canvas).transform;
		FreeTeamGift c = g.gameObject.AddComponent<FreeTeamGift>();
		c.PrizeShadow = Picture(g, "PrizeShadow", "PrizeShadow", 0.5f, 0.45f).gameObject;
		c.Prize = Picture(g, "Prize", null, 0.5f, 0.5f);
		c.PrizeObject = c.Prize.gameObject;
		c.RandomTextObject = Label(g, "RandomText", "", 0.5f, 0.8f);
		c.Txt3 = c.RandomTextObject.gameObject;
		c.itemText = Label(g, "ItemText", "", 0.5f, 0.75f);
		c.Txt1 = c.itemText.gameObject;
		c.TeamNameText = Label(g, "TeamNameText", "", 0.5f, 0.3f);
		c.Txt2 = c.TeamNameText.gameObject;
		c.objectiveText = Label(g, "TeamGiftObjectiveText", "MISSION REWARD", 0.5f, 0.85f).gameObject;
		// Below the screen: FirstState slides it up.
		c.TossButton = Click(g, "TossButton", gui.TossButton, 0.5f, -0.1f).gameObject;
		c.PlayButton = Click(g, "TeamGiftPlayGiftButton", gui.PlayGiftButton, 0.3f, 0.15f).gameObject;
		c.CoinButtonObject = Click(g, "TeamGiftCoinButton", gui.CoinButton, 0.7f, 0.15f).gameObject;
		c.ShareButton = Click(g, "UI_GiftShare", gui.UI_GiftShare, 0.5f, 0.08f).gameObject;
		c.BackButton = Click(g, "WinPrizeBackButton", gui.WinPrizeBackButton, 0.1f, 0.9f).gameObject;
		c.ObjBackButton = Click(g, "TeamGiftObjectiveBackButton", c.ObjectiveBackButton, 0.5f, 0.15f).gameObject;
		c.canvas_cdUI = cd.gameObject;
		// The mission reward opens it without hiding what a toss left on.
		c.Txt1.SetActive(false);
		c.Txt2.SetActive(false);
		c.objectiveText.SetActive(false);
		c.TossButton.SetActive(false);
		c.PlayButton.SetActive(false);
		c.CoinButtonObject.SetActive(false);
		c.ShareButton.SetActive(false);
		c.BackButton.SetActive(false);
		c.ObjBackButton.SetActive(false);
		g.gameObject.SetActive(false);
	}

	/// Heads or tails for 100 coins: heads a team, tails a dive pack.
	static RotateCoin BuildRotateCoin(GUIControl gui)
	{
		Transform g = Ui("RotateCoin", canvas, 0.5f, 0.6f).transform;
		RotateCoin c = g.gameObject.AddComponent<RotateCoin>();
		c.HeadH = Label(g, "Heads", "HEADS", 0.15f, 0.45f).gameObject;
		c.TailT = Label(g, "Tails", "TAILS", 0.85f, 0.45f).gameObject;
		c.Prize1 = Picture(g, "TossPrize1", null, 0.15f, 0.35f).gameObject;
		c.Prize2 = Picture(g, "TossPrize2", null, 0.85f, 0.35f).gameObject;
		c.sprite1 = Blank("tossTeam");
		c.sprite2 = Blank("tossDives");
		c.Shadow = Picture(g, "CoinShadow", "CoinShadow", 0.5f, 0.5f).gameObject;
		c.TryOrNew = Label(g, "TryOrNew", "", 0.5f, 0.75f);
		c.Txt1 = c.TryOrNew.gameObject;
		c.IDText = Label(g, "TossPrizeName", "", 0.5f, 0.3f);
		c.Txt2 = c.IDText.gameObject;
		c.TossButton = Click(g, "RotateCoinSetState2", () => c.SetState(2), 0.5f, -0.1f).gameObject;
		c.CoinButton = Click(g, "RotateCoinSetState3", () => c.SetState(3), 0.7f, 0.15f).gameObject;
		c.ShareButton = Click(g, "RotateCoinUI_GiftShare", gui.UI_GiftShare, 0.5f, 0.08f).gameObject;
		// Play and back both close the toss and go back to the game-over menu.
		Button close = Click(g, "RotateCoinClose", () => c.SetState(-1), 0.3f, 0.15f);
		close.onClick.AddPersistentListener(gui.WinPrizeBackButton);
		c.PlayButton = close.gameObject;
		c.BackButton = c.PlayButton;
		g.gameObject.SetActive(false);
		return c;
	}

	static void LinkStore()
	{
		GUIControl gui = Comp<GUIControl>();
		LevelGUIControl level = Comp<LevelGUIControl>();

		ScrollPanelControl store = Comp<ScrollPanelControl>();
		store.Panel = gui.Panel;
		store.TapButton = level.TapButton;
		store.StoreButton = level.StoreButton;
		store.LeaderButton = level.LeaderButton;
		store.SettingButton = level.SettingPlay;
		store.ObjectiveButton = level.ObjectiveButton;
		store.Ticker = level.Ticker;
		Comp<TeamGen>().panel = gui.Panel;

		StoreItemControl item = Comp<StoreItemControl>();
		item.Panel = gui.Panel;
		item.TapButton = level.TapButton;
		item.StoreButton = level.StoreButton;
		item.LeaderButton = level.LeaderButton;
		item.Ticker = level.Ticker;
		Comp<StorePushItem>().Panel = gui.Panel;

		// The mission reward screens share the systems helper's backdrop.
		FreeTeamGift gift = Comp<FreeTeamGift>();
		gift.panel = Named("ObjectiveRewardPanel");
		gift.tapButton = level.TapButton;
		gift.settingButton = level.SettingPlay;
		gift.storeButton = level.StoreButton;
		gift.leaderButton = level.LeaderButton;
		gift.objectiveButton = level.ObjectiveButton;
		gift.ticker = level.Ticker;

		// For SetBounce, the count-up of the streak into the score.
		TimeControl time = Comp<TimeControl>();
		time.hud = Comp<HUDControl>();
		time.ScoreText = time.hud.currentScore;
		time.Score = time.ScoreText.gameObject;

		// The game-over menu's prize button: "PRIZE" and its countdown, or "WIN PRIZE" when due.
		time.PrizeButton = Named("PrizeButton");
		time.PrizeImage = Named("PrizeImage");
		time.timer = Named("PrizeTimer").GetComponent<Text>();

		GameObject loading = Named("LoadingPanel");
		Comp<TeamGen>().LoadingPnl = loading;
		StorePushControl push = Comp<StorePushControl>();
		push.LoadingPanel = loading;
		push.Connect = loading;
	}
}
