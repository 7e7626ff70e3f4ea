/*
 * Two launch checks drive the game through Play and Host. The first confirms that the level
 * screen's "GET READY" appears after two seconds and by eight, and that nothing else shows before
 * it. The second taps to play, steps 480 frames, and checks that the bowler ran up and the ball
 * came within 1 of the striker.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void LaunchShowsTheLevelScreenAfterTheIntro()
	{
		Play.Load();
		// The first frame: no text of the level screen, the HUD's score or game over, and no tap to play.
		Assert.DoesNotContain("Canvas/Level/", Play.Screen);
		Assert.DoesNotContain("Canvas/HUD/Score", Play.Screen);
		Assert.DoesNotContain("Canvas/GameOver/", Play.Screen);
		Assert.False(Host.Tap("TapToPlay"));
		Host.Wait(2);
		Assert.DoesNotContain("GET READY", Play.Screen);
		Host.Wait(6);
		Assert.Contains("GET READY", Play.Screen);
		Assert.Contains("MatchLabel: YOU VS ", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TapToPlayStartsTheMatchAndTheBowlerBowls()
	{
		Play.Load(Play.TutorialDone);
		Host.Wait(8);
		Play.Tap("TapToPlay");
		Assert.Contains("HUD/UP2/BallsLeft", Play.Screen);
		float bowlerStart = Play.Where("Bowlerr").z;
		float closest = float.MaxValue;
		// 8 * 60 frames, the same count that MatchTests' Wait steps for eight seconds.
		for (int i = 0; i < 8 * 60; i++)
		{
			Host.Frame();
			closest = Mathf.Min(closest, Vector3.Distance(Play.Where("Ball"), Play.Where("Batsman1")));
		}
		Assert.True(Play.Where("Bowlerr").z > bowlerStart, "the bowler ran up");
		Assert.True(closest < 1f, "the ball reached the striker");
		Assert.Empty(Host.Exceptions);
	}
}
