/*
 * Drives the game through Session and host commands, then checks the printed output, object
 * positions and runner state. Bare and Floor are platform tunings passed to Session.Game.
 * Runner.distanceTraveled is static and read directly, and the private state field is read by
 * reflection. Frame counts assume the 0.02 s step, so a 3 s countdown takes about 150 waits.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Zeroes both tunings, so a test that needs an obstacle or booster spawns it itself.
	/// </summary>
	static void Bare(Platform platform)
	{
		platform.maxObstacles = 0;
		platform.boosterSpawnRate = 0;
	}

	static void Floor(Platform platform)
	{
		// A gap narrower than the runner is wide would leave it both on and off at once.
		Bare(platform);
		platform.platformOffset = new Vector3(0.55f, 0, 0);
	}

	/// <summary>
	/// Looked up on each read, because a scene load replaces the runner object.
	/// </summary>
	static Rigidbody2D Body => Program.Find("runner").GetComponent<Rigidbody2D>();

	[Fact]
	public void ARunCountsDownStartsJumpsEndsAndRestarts()
	{
		Session.Game(Bare);
		// One frame into the countdown no boost icon shows yet; after 161 frames three do (boost2
		// shown, boost3 hidden). After 30 more the runner stands at y 1 on a platform.
		Session.Do("wait 1");
		Assert.False(Session.Shown("boost0"));
		Session.Do("wait 160");
		Assert.True(Session.Shown("boost2"));
		Assert.False(Session.Shown("boost3"));
		Session.Do("wait 30");
		Assert.Equal(1, Session.At("runner").y, 3);
		Assert.Contains("sound jump", Session.Do("tap runner"));
		// Each of three air jumps prints smoke and its sound. They spend every boost, so boost0
		// hides and a fifth tap prints nothing.
		string boosts = Session.Do("tap runner", "tap runner", "tap runner");
		Assert.Equal(3, boosts.Split("animation smoke Begin\nsound air jump").Length - 1);
		Assert.False(Session.Shown("boost0"));
		Assert.Equal("", Session.Do("tap runner"));
		string end = Session.Do("wait 400");
		Assert.Contains("Play Games: score " + (int)Runner.distanceTraveled + " to LEADERBOARD_ID_EASY", end);
		// A tap after game over starts a new countdown, which returns the runner to (0, 2) and
		// digit0 to mainScorePosition.
		Session.Do("tap runner");
		Assert.Equal(new Vector3(0, 2, 0), Session.At("runner"));
		Assert.Equal(new Vector3(9, 5, 0), Session.At("digit0"));
	}

	[Fact]
	public void WithSoundOffAJumpIsSilent()
	{
		Session.Start();
		// Sound effects are toggled off before the easy game starts. The later jump prints
		// nothing, yet it still gives upward velocity.
		Session.Do("tap options", "tap sfxButton", "tap tutorialButton", "tap backButton", "tap newGame", "tap easyButton", "wait 200");
		Assert.Equal("", Session.Do("tap runner"));
		Assert.True(Body.velocity.y > 0);
	}

	[Fact]
	public void SpeedGrowsToItsCapAndTheStateTurnsRocket()
	{
		Session.Game(Floor);
		// After 600 frames the speed sits at Easy's cap of 8, above its transition speed of 6, so
		// the state is Rocket.
		Session.Do("wait 600");
		Assert.Equal(8, Body.velocity.x, 1);
		Runner runner = Program.Find("runner").GetComponent<Runner>();
		Assert.Equal(GrannyState.Rocket, typeof(Runner).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(runner));
	}

	[Fact]
	public void PlatformsKeepComingAheadOfTheRunner()
	{
		Session.Game(Floor);
		Session.Do("wait 800");
		Assert.True(Session.At("runner").x > 80);
		Assert.Equal(1, Session.At("runner").y, 3);
		// Recycling keeps at least one platform more than 10 units ahead of the runner.
		Assert.True(Enumerable.Range(0, 4).Max(i => Session.At("platform" + i).x) > Session.At("runner").x + 10);
	}

	[Fact]
	public void AnObstacleSlowsTheRunnerOnceAndCannotHitTwice()
	{
		Session.Game(Bare);
		Session.Do("wait 1");
		Obstacle obstacle = Program.Find("obstacle0b").GetComponent<Obstacle>();
		// A second Spawn of an obstacle that is already shown returns false.
		Assert.True(obstacle.Spawn());
		Assert.False(obstacle.Spawn());
		Assert.Single(Session.Do("wait 300").Split('\n'), l => l == "sound crash");
		// Back before the hidden-hit obstacle, the runner passes it with no second penalty.
		Program.Find("runner").transform.position = new Vector3(4, 1, 0);
		Assert.DoesNotContain("crash", Session.Do("wait 30"));
	}

	[Fact]
	public void ABoosterAddsOneBoostUpToTenAndHidesAtGameOver()
	{
		Session.Game(Bare);
		Session.Do("wait 1");
		Booster booster = Program.Find("booster0").GetComponent<Booster>();
		booster.Spawn();
		Program.Find("booster1").GetComponent<Booster>().Spawn();
		// At least one pickup lifts the count from three, so boost3 shows. Six more AddBoost calls
		// reach the cap of ten, and the next call is refused.
		Assert.Contains("sound pickup", Session.Do("wait 250"));
		Assert.True(Session.Shown("boost3"));
		Assert.False(Session.Shown("booster0"));
		Runner runner = Program.Find("runner").GetComponent<Runner>();
		for (int i = 0; i < 6; ++i)
		{
			runner.AddBoost();
		}
		Assert.False(runner.AddBoost());
		booster.Spawn();
		Program.Find("runner").transform.position = new Vector3(3, 1, 0);
		Assert.DoesNotContain("pickup", Session.Do("wait 20"));
		Assert.True(Session.Shown("booster0") && Session.Shown("boost9"));
		// Game over hides both boosters through their GameOver handlers.
		Session.Do("wait 300");
		Assert.False(Session.Shown("booster1") || Session.Shown("booster0"));
	}

	[Fact]
	public void TheSkylineMovesWithTheRunnerWrapsAndGoesBackAtTheCountdown()
	{
		Session.Game(Floor);
		Session.Do("wait 170");
		Assert.True(Session.At("skyline1").x < 0.3f);
		Session.Do("wait 500");
		// Far enough for both quads to have wrapped, and they still lie 1.6 apart.
		Assert.True(Runner.distanceTraveled * 0.05f > 3.2f);
		Vector3 first = Session.At("skyline1"), second = Session.At("skyline2");
		Assert.True(System.Math.Min(first.x, second.x) > -1.35f);
		Assert.Equal(1.6f, System.Math.Abs(first.x - second.x), 3);
		// Dropping below gameOverY ends the run. The tap then starts a countdown that puts
		// skyline1 back at (0.3, -0.4, -1).
		Program.Find("runner").transform.position = new Vector3(0, -6, 0);
		Session.Do("wait 1", "tap runner");
		Assert.Equal(new Vector3(0.3f, -0.4f, -1f), Session.At("skyline1"));
	}

	[Fact]
	public void TheHudShowsTheDistanceOnesDigitOnTheRight()
	{
		Session.Game(Floor);
		Session.Do("wait 400");
		int distance = (int)Runner.distanceTraveled;
		Assert.True(distance > 10);
		Assert.Equal(new Vector3(9, 5, 0), Session.At("digit0"));
		for (int i = 0; i < 2; ++i, distance /= 10)
		{
			Vector2 corner = Program.Find("digit" + i).GetComponent<MeshFilter>().mesh.uv[0];
			// Decodes the digit from the bottom-left UV corner as column plus 4 times the row
			// counted from the top. For example, 6 has the corner at (0.5, 0.5): column 0.5 × 4 =
			// 2 and row (0.75 − 0.5) × 4 = 1, giving 2 + 4 = 6. Digit i holds the 10^i place.
			Assert.Equal(distance % 10, (int)(corner.x * 4 + 0.5f) + 4 * (int)((0.75f - corner.y) * 4 + 0.5f));
		}
		Program.Find("runner").transform.position = new Vector3(0, -6, 0);
		Session.Do("wait 1");
		Assert.Equal(new Vector3(2, 0, 0), Session.At("digit0"));
	}
}
