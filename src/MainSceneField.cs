using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The field and its play. The pitch runs along z: the striker's end at +z (keeper behind it, the
/// scoreboard beyond at z 15), the bowler's end at -z, where a run counts. A batsman's trigger reaches
/// a crease when his centre is 1.5 from the middle (Bowl reads close calls at z -1.4 to -1.6).
/// </summary>
public static partial class MainScene
{
	static readonly Vector3 strikerSpot = new Vector3(0, 0.12f, 2.2f);

	static void BuildField()
	{
		GST gst = Obj("GST", managers).AddComponent<GST>();
		gst.powerShotThreshold = 6;
		// Levels 0..7; each keeps balls <= balls*SR + extra <= 4*balls. Row 0 is also the tutorial's,
		// whose overs need extra 2..10 (LevelGenerator adds this extra to the tutorial's runs).
		gst.stressTable = new StressData[]
		{
			Stress(1f, 1.3f, 6, 7, 2, 4),
			Stress(1.2f, 1.5f, 6, 7, 2, 4),
			Stress(1.4f, 1.7f, 6, 7, 1, 3),
			Stress(1.5f, 1.8f, 6, 8, 1, 3),
			Stress(1.6f, 2f, 6, 8, 1, 2),
			Stress(1.8f, 2.2f, 6, 8, 0, 2),
			Stress(2f, 2.4f, 6, 8, 0, 1),
			Stress(2.2f, 2.6f, 6, 8, 0, 1)
		};
		Obj("LevelGenerator", managers).AddComponent<LevelGenerator>();
		TeamHandler teams = Obj("TeamHandler", managers).AddComponent<TeamHandler>();
		HashSet<string> sheets = new HashSet<string>();
		foreach (TeamID t in System.Enum.GetValues(typeof(TeamID)))
		{
			sheets.Add(teams.GetTeamSpriteSheet(t));
		}
		foreach (string s in sheets)
		{
			Resources.Register("Teams/" + s, Blank("Batsman_Front"), Blank("Batsman_Back"), Blank("Bowler_Pose1"), Blank("Wicketkeeper_Sitting"), Blank("Fielder_StandSide"), Blank("Fielder_Front"), Blank("Fielder_Back"));
		}

		GameObject ground = Obj("Ground");
		ground.transform.position = new Vector3(0, -0.5f, 0);
		Box(ground, new Vector3(40, 1, 40)).isTrigger = false;

		// Starts at the scoreboard view that CameraScript zooms to; the trigger catches a six.
		GameObject cam = Obj("MainCamera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 6.16f, 6.85f);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraMovement>();
		Box(cam, new Vector3(2, 2, 2));
		CameraScript view = cam.AddComponent<CameraScript>();
		view.initialPosition = new Vector3(0, 6.3f, -0.38f);
		view.zoomRotationSpeed = 60;
		view.zoomSpeed = 6;
		view.moveSpeed = 10;

		GameObject ball = Obj("Ball", null, "Ball");
		ball.transform.position = new Vector3(0, 0.075f, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>().radius = 0.075f;
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<BallControl>();
		Obj("Ball Shadow", ball.transform);

		GameObject crease = Obj("Crease", null, "Crease");
		crease.AddComponent<Glow>();
		Obj("Crease1Glow", crease.transform).AddComponent<MeshRenderer>();
		Obj("Crease2Glow", crease.transform).AddComponent<MeshRenderer>();
		Crease("Crease1", 2.4f, false);
		// Batsman2 starts in the counting crease, so his first touch there counts no run.
		Crease("Crease2", -2.4f, true).oldName = "Batsman2";

		GameObject keeperSign = Obj("KeeperSign");
		GameObject bowlerSign = Obj("BowlerSign");
		keeperSign.SetActive(false);
		bowlerSign.SetActive(false);
		Wicket striker = Stumps("Wicket1", 2.6f, keeperSign, bowlerSign);
		striker.strikerEnd = true;
		Stumps("Wicket2", -2.6f, keeperSign, bowlerSign);

		// Each batsman runs in his own lane, 0.3 to his side, so only one crosses a pickup (placed
		// 0.2 to Batsman1's side while he is on strike); the striker waits in the middle. A batsman is
		// 0.3 wide, so the striker, on his way to his lane where the two cross, misses the other's pickup.
		Batter("Batsman1", 0.3f, true);
		Batter("Batsman2", -0.3f, false);

		GameObject keeper = Obj("Keeper", null, "Keeper");
		keeper.transform.position = new Vector3(0.4f, 0.5f, 3.5f);
		keeper.AddComponent<Animator>();
		Obj("WicketBody", Obj("Body", keeper.transform).transform).AddComponent<SpriteRenderer>();
		keeper.AddComponent<WicketKeeperAnimation>();
		keeper.AddComponent<WicketKeeperMovement>().speed = 4;
		WicketKeeperControl keeping = keeper.AddComponent<WicketKeeperControl>();
		keeping.initialPosition = keeper.transform.position;
		keeping.stumpPos = new Vector3(0.7f, 0, 3);
		keeping.actualStumpPos = new Vector3(0.3f, 0, 2.9f);
		keeping.animationTime = 0.5f;

		GameObject bowler = Obj("Bowlerr", null, "Bowlerr");
		bowler.AddComponent<Animator>();
		Obj("BowlerBody", Obj("BowlerObject", bowler.transform).transform).AddComponent<SpriteRenderer>();
		bowler.AddComponent<BowlerAnimation>();
		bowler.AddComponent<BowlerMovement>().speed = 5;
		BowlerControl bowling = bowler.AddComponent<BowlerControl>();
		bowling.initialPosition = new Vector3(0.6f, 0.5f, -7);
		bowling.runUpPos = bowling.initialPosition;
		bowling.throwPosition = new Vector3(0.4f, 0.5f, -2.9f);
		bowling.finalPosition = new Vector3(0.5f, 0.5f, -1.8f);
		bowling.stumpPos = new Vector3(0.8f, 0, -3);
		bowling.actualStumpPos = new Vector3(0.3f, 0, -2.9f);
		bowling.animationTime = 0.5f;
		GameObject wide = Obj("WideMeshText");
		wide.AddComponent<TextMesh>().text = "WIDE";
		wide.AddComponent<Disable>();
		wide.SetActive(false);
		bowling.WideMeshText = wide;

		// Run windows: seconds from the hit to the throw reaching the stumps; the batsmen get 0.8 s
		// more (the grab and the stumper). The first run ends 2.1 s after the hit, each later one 2.3 s
		// after a late tap or 1.2 s after a perfect one: one or two runs need no perfect run, three
		// need one, four two.
		Bowl bowl = Obj("Bowler", null, "Bowler").AddComponent<Bowl>();
		bowl.batsmanPos = new Vector3(0, 0.5f, 2.2f);
		bowl.bowlerPos = new Vector3(0.4f, 1.6f, -2.6f);
		bowl.fielderReaction = 0.5f;
		bowl.maxTime = 5.5f;
		bowl.overThrowPercentage = 5;
		bowl.oneRunBall = new Vector2(1.9f, 2.5f);
		bowl.twoRunBall = new Vector2(3.4f, 4f);
		bowl.threeRunBall = new Vector2(4.6f, 5.2f);
		bowl.fourRunBall = new Vector2(5.6f, 6.2f);
		bowl.overThrowBall = new Vector2(3, 4);
		bowling.BowlScript = bowl;

		GameObject umpire = Obj("Umpire", null, "Umpire");
		umpire.transform.position = new Vector3(-0.8f, 0.5f, -3.4f);
		Obj("UmpireBody", umpire.transform).AddComponent<SpriteRenderer>();
		UmpireAnim umpiring = umpire.AddComponent<UmpireAnim>();
		umpiring.NotOutSprite = Blank("Umpire_NotOut");
		umpiring.OutSprite = Blank("Umpire_Out");

		PlaceFielders field = Obj("FieldList", null, "FieldList").AddComponent<PlaceFielders>();
		field.fielderName = "Fielder";
		field.upperLeftQuadrant = Spots(-6, 5, -4, 8, -8, 2);
		field.upperRightQuadrant = Spots(6, 5, 4, 8, 8, 2);
		field.bottomLeftQuadrant = Spots(-6, -4, -3, -8, -8, -1);
		field.bottomRightQuadrant = Spots(6, -4, 3, -8, 8, -1);
		field.centerBox = Spots(-3, 0, 3, 0, -2, -4, 2, -4);

		GameObject fielder = Obj("Fielder");
		Box(fielder, Vector3.one);
		Obj("Smilie", fielder.transform).AddComponent<TextMesh>();
		GameObject look = Obj("FielderObject", fielder.transform);
		look.AddComponent<Animator>();
		look.AddComponent<AnimatorFielder>();
		Obj("FielderBody", Obj("Body", look.transform).transform).AddComponent<SpriteRenderer>();
		fielder.AddComponent<FielderAnimation>();
		fielder.AddComponent<FielderMovement>().speed = 6;
		FielderControl fielding = fielder.AddComponent<FielderControl>();
		fielding.throwBackSpeed = 6;
		fielding.ballName = "Ball";
		fielding.maxFieldX = 11;
		fielding.maxFieldZ = 11;
		fielding.animationDelay = 0.3f;
		fielding.batsmanPos = strikerSpot;
		fielding.minDistanceFromBatsman = 2.5f;
		Prefab("Fielder", fielder);

		CoinSpawner spawner = Obj("CoinSpawner", null, "CoinSpawner").AddComponent<CoinSpawner>();
		spawner.probabilites = new float[] { 0.6f, 0.5f, 0.6f, 0.7f, 0.8f };
		spawner.diveProbs = new float[] { 0.2f, 0.2f, 0.25f, 0.3f, 0.3f };
		spawner.coinName = "Coin";
		spawner.powerUpName = "PowerUp";
		spawner.waitTime = 0.5f;
		Coin coin = Pickup("Coin").AddComponent<Coin>();
		coin.batsman1Name = "Batsman1";
		coin.batsman2Name = "Batsman2";
		Prefab("Coin", coin.gameObject);
		PowerUpScript dive = Pickup("PowerUp").AddComponent<PowerUpScript>();
		dive.batsman1Name = "Batsman1";
		dive.batsman2Name = "Batsman2";
		Prefab("PowerUp", dive.gameObject);

		Prefab("winParticle", Obj("winParticle"));
		Prefab("CoinParticale", Obj("CoinParticale"));
	}

	static void LinkField()
	{
		Comp<GST>().gui = Comp<GUIControl>();
		Comp<GUIControl>().ball = Comp<BallControl>();
		Comp<TeamHandler>().levelGUI = Comp<LevelGUIControl>();
		CameraScript view = Comp<CameraScript>();
		view.Siddhu = Comp<SixSiddhu>().gameObject;
		view.sixMeter = Comp<MeterUIscript>().gameObject;
		view.PauseButton = Comp<HUDControl>().pausebutton;
		foreach (string name in new string[] { "Batsman1", "Batsman2" })
		{
			Batsman b = Named(name).GetComponent<Batsman>();
			b.perfectText = Comp<PerfectGUI>().transform;
			b.LateText = Named("LateText").transform;
		}
	}

	static StressData Stress(float minSR, float maxSR, int minBalls, int maxBalls, int minExtra, int maxExtra)
	{
		StressData d = new StressData();
		d.minSR = minSR;
		d.maxSR = maxSR;
		d.minBalls = minBalls;
		d.maxBalls = maxBalls;
		d.minExtra = minExtra;
		d.maxExtra = maxExtra;
		return d;
	}

	/// A trigger box (solid when isTrigger is cleared) of that size around the object's position.
	static BoxCollider Box(GameObject g, Vector3 size)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = true;
		return b;
	}

	/// Fielder spots from x, z pairs, standing on the ground.
	static List<Vector3> Spots(params float[] xz)
	{
		List<Vector3> list = new List<Vector3>();
		for (int i = 0; i < xz.Length; i += 2)
		{
			list.Add(new Vector3(xz[i], 0.5f, xz[i + 1]));
		}
		return list;
	}

	/// A crease trigger reaching from 1.7 to 3.1 from the middle.
	static CreaseScript Crease(string name, float z, bool counts)
	{
		GameObject g = Obj(name, null, name);
		g.transform.position = new Vector3(0, 0.5f, z);
		Box(g, new Vector3(3, 1, 1.4f));
		CreaseScript c = g.AddComponent<CreaseScript>();
		c.batsman1Name = "Batsman1";
		c.batsman2Name = "Batsman2";
		c.isKeepingCount = counts;
		return c;
	}

	/// Standing on the ground, where a throw at it lands; wide enough for a throw 0.3 beside it.
	static Wicket Stumps(string name, float z, GameObject keeperSign, GameObject bowlerSign)
	{
		GameObject g = Obj(name, null, name);
		g.transform.position = new Vector3(0, 0, z);
		Box(g, new Vector3(0.9f, 1.4f, 0.3f)).center = new Vector3(0, 0.35f, 0);
		g.AddComponent<Animator>();
		Wicket w = g.AddComponent<Wicket>();
		w.Keeper_sign = keeperSign;
		w.Bowler_sign = bowlerSign;
		return w;
	}

	static void Batter(string name, float lane, bool striker)
	{
		GameObject g = Obj(name, null, name);
		Vector3 runnerSpot = new Vector3(lane, 0.12f, -2.2f);
		g.transform.position = striker ? strikerSpot : runnerSpot;
		Box(g, new Vector3(0.3f, 1.2f, 0.4f)).center = new Vector3(0, 0.5f, 0);
		g.AddComponent<Rigidbody>().isKinematic = true;
		GameObject look = Obj("BatsmanObject", g.transform);
		look.AddComponent<Animator>();
		look.AddComponent<AnimatorBatsman>();
		Obj("BatsmanBody", look.transform).AddComponent<SpriteRenderer>();
		Obj("BatsmanShadow", look.transform);
		g.AddComponent<BatsmanAnimation>();
		// As fast as a dive (speed 2 + diveSpeed 3): SetSpeed caps at it, so a lower cap would slow the
		// dives.
		g.AddComponent<BatsmanMovement>().maxSpeed = 5;
		g.AddComponent<BatsmanInput>();
		Batsman b = g.AddComponent<Batsman>();
		b.strikerEnd = striker;
		b.strikerPos = new Vector3(lane, 0.12f, 2.2f);
		b.runnerPos = runnerSpot;
		b.initStrikerPos = strikerSpot;
		b.initRunnerPos = runnerSpot;
		// The perfect-run window: from entering the far crease (z -1.5) to z -2.0, 0.25 s at speed 2.
		b.boosterMaxZ = -2;
		// Shorter than the quickest shot's flight, so a tap during the flight starts a run.
		b.inputDelay = 0.2f;
		// The tutorial asks for the dive about 2 short of the crease.
		b.diveBy = 2;
	}

	/// A coin or dive pickup, 0.3 across; CoolSpawner grows it from nothing.
	static GameObject Pickup(string name)
	{
		GameObject g = Obj(name);
		g.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		Box(g, Vector3.one);
		g.AddComponent<CoolSpawner>();
		return g;
	}
}
