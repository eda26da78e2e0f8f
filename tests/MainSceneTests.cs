/*
 * Plays the rooster game from the menu's play button and checks the intro, hero movement, block
 * throws, chicken spawning and pecking, scoring, round bonuses, upgrades and the death outro.
 * FirstChicken replays games until the first chicken has the wanted size. ThrowAt turns a target
 * point into a touch, and Hit uses it to time a throw against a walking chicken. KillAll repeats
 * Hit until a round can clear. Each test reads the static MainScript and GUIScript state together
 * with the objects and images that appear in the scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainSceneTests : SceneTest
{
	static GameObject Hero => Find("Rooster");
	/// <summary>
	/// The scene is read again on every call, so removed chickens drop out.
	/// </summary>
	static EnemyScript[] Chickens => Named("Chicken(Clone)").Select(c => c.GetComponent<EnemyScript>()).ToArray();

	/// <summary>From the menu's play button, as a player starts a game; sound is on by default.</summary>
	static void Play()
	{
		Open("Main Menu");
		Run("frames 1", "click 270 340", "frames 1");
	}

	/// <summary>Plays new games until the first chicken, just started, is big or small as asked.</summary>
	static EnemyScript FirstChicken(int big)
	{
		// 322 frames is just past the 321st frame, where the intro test sees the first spawn, and
		// before the second spawn, so Single holds. Big can differ between games, so up to 200
		// games are tried.
		for (int game = 0; game < 200; game++)
		{
			Play();
			Run("frames 322");
			if (Chickens.Single().Big == big)
				return Chickens[0];
		}
		throw new Exception("no such chicken");
	}

	/// <summary>Once reloaded, throws a block whose end marker lands at (x, z): the inverse of MainScript's and BlockScript's aim.</summary>
	static void ThrowAt(float x, float z)
	{
		Until(() => MainScript.CanShoot <= 1);
		// Worked: for x = -6, touchX = 960 * (10 + 2.727) / 50 ≈ 244.4.
		float touchX = 960 * (10 - x / 2.2f) / 50;
		// z above 2 maps up from 320, e.g. z = 9.7 gives 320 - 640 * 7.7 / 77 = 256. z below -2.2
		// is first capped at -4.34 and then mapped the other way, and anything in between touches
		// at 320.
		float touchY = z > 2 ? 320 - 640 * (z - 2) / 77 : z < -2.2f ? 320 - 640 * (Math.Min(z, -4.34f) + 4.3333f) / 55 : 320;
		// Invariant formatting writes a dot as the decimal separator whatever the current culture.
		Run(FormattableString.Invariant($"touch {touchX} {touchY}"), "frames 1", "release");
	}

	/// <summary>
	/// Throws at the chicken's stop line 40 steps before it gets there, when the block does (and before the
	/// chicken behind it comes near), and waits until it is hit.
	/// </summary>
	static void Hit(EnemyScript chicken)
	{
		// Worked: a small chicken with StopLocation -6 and Speed 0.25 gets its throw once x
		// reaches -16.
		Until(() => chicken.transform.position.x >= chicken.StopLocation - 40 * chicken.Speed);
		int health = chicken.Health;
		ThrowAt(chicken.StopLocation, chicken.transform.position.z);
		// The wait ends on either a drop in health or the chicken no longer being alive.
		Until(() => chicken.Health < health || chicken.Alive < 1);
	}

	/// <summary>Hits chickens until every one left is hit and not yet scored: the next frame clears the round.</summary>
	static void KillAll()
	{
		// The loop stops once as many chickens are hit (Alive 0) as EnemiesLeft still counts.
		while (Chickens.Count(c => c.Alive == 0) < MainScript.EnemiesLeft)
		{
			// Later chickens may not have spawned yet, so this waits for one that is alive.
			Until(() => Chickens.Any(c => c.Alive == 1));
			Hit(Chickens.First(c => c.Alive == 1));
		}
	}

	/// <summary>Clears the round at once, as if every chicken were killed, and waits for the upgrade menu.</summary>
	static void UpgradeMenu()
	{
		Play();
		Run("frames 270");
		// With EnemiesLeft zeroed after the 270-frame intro, the round clears, and the menu is
		// drawn within 150 frames.
		MainScript.EnemiesLeft = 0;
		Run("frames 150");
		Assert.True(Drew("UpgradeMenu"));
	}

	[Fact]
	public void StartLaysACoursePlaysASongAndRunsTheIntro()
	{
		Play();
		Run("frames 30");
		Assert.Single(UnityEngine.Scene.Objects, o => o.name.StartsWith("Course"));
		Assert.Single(UnityEngine.Scene.Objects, o => o.name.StartsWith("Song"));
		Assert.Equal("Wave", Hero.GetComponent<Animation>().clip);
		Assert.Equal((1000f, 1, 3), (MainScript.Health, MainScript.Round, MainScript.EnemiesLeft));
		Run("frames 240");
		// IntroTimer is 0 at frame 270, but the first chicken only appears 51 frames later.
		Assert.Equal(0, MainScript.IntroTimer);
		Assert.Empty(Chickens);
		Run("frames 51");
		Assert.Single(Chickens);
	}

	[Fact]
	public void LeftFifthTouchMovesAndTurnsTheHeroThenIdleEasesBack()
	{
		Play();
		// x 100 is inside the left fifth of the 960-wide screen. Three frames at y 600 give z -1.5
		// and yaw 330, and one frame at y 40 moves z up by 0.5.
		Run("frames 270", "touch 100 600", "frames 3");
		Assert.Equal(-1.5f, Hero.transform.position.z);
		Assert.Equal(330f, Hero.transform.eulerAngles.y);
		Assert.Equal("Run", Hero.GetComponent<Animation>().clip);
		Run("release", "frames 2");
		Assert.Equal(0f, Hero.transform.eulerAngles.y);
		Assert.Equal("Idle_fix", Hero.GetComponent<Animation>().clip);
		Run("touch 100 40", "frames 1");
		Assert.Equal(-1f, Hero.transform.position.z);
	}

	[Fact]
	public void ThrowSendsAGrowingSpinningBlockThatIsRemovedWithItsMarkers()
	{
		Play();
		Run("frames 270", "touch 600 320", "frames 1", "release");
		Assert.Equal("Attack", Hero.GetComponent<Animation>().clip);
		// A throw sets CanShoot to 75, and ThrowAt waits for it to fall to 1 or below.
		Assert.Equal(75, MainScript.CanShoot);
		Run("touch 600 320", "frames 11", "release");
		GameObject block = Assert.Single(Named("Block(Clone)"));
		Assert.Equal(2, Named("BlankObject(Clone)").Length);
		// Held for 11 frames, the block has grown 0.065 a frame past the first: 1 + 0.065 * 10 =
		// 1.65.
		Assert.Equal(1 + 0.065f * 10, block.transform.localScale.x, 3);
		Assert.Equal(55f, block.transform.eulerAngles.y, 3);
		Run("frames 28");
		// After 28 frames the second marker is at x -46.75, and two frames later the block and
		// both markers are gone.
		Assert.Equal(new Vector3(-46.75f, 0, 0).ToString(), Named("BlankObject(Clone)")[1].transform.position.ToString());
		Run("frames 2");
		Assert.Empty(Named("Block(Clone)"));
		Assert.Empty(Named("BlankObject(Clone)"));
	}

	[Fact]
	public void ChickensSpawnEveryFiftyFramesWalkToTheirLineAndPeck()
	{
		Play();
		Run("frames 322");
		EnemyScript chicken = Chickens.Single();
		Assert.Equal(chicken.Big == 1 ? (2, 1.45f, -10f, 0.17f) : (1, 1f, -6f, 0.25f),
			(chicken.Health, chicken.transform.localScale.x, chicken.StopLocation, chicken.Speed));
		float x = chicken.transform.position.x;
		Run("frames 50");
		// A chicken moves Speed along x each frame, so 50 frames move a small one 12.5, and a
		// second chicken spawns on the 51st.
		Assert.Equal(x + 50 * chicken.Speed, chicken.transform.position.x, 2);
		Assert.Equal("Walk", chicken.GetComponent<Animation>().clip);
		Run("frames 1");
		Assert.Equal(2, Chickens.Length);
		Until(() => chicken.transform.position.x >= chicken.StopLocation);
		Run("frames 1");
		// Expected health is the current health minus the AttackDamage of every chicken at or past
		// its line, since each of them pecks on the next frame.
		float health = MainScript.Health - Chickens.Where(c => c.transform.position.x >= c.StopLocation).Sum(c => c.AttackDamage);
		Run("frames 1");
		Assert.Equal("Peck", chicken.GetComponent<Animation>().clip);
		Assert.Equal(health, MainScript.Health);
	}

	[Fact]
	public void AHitChickenScoresShowsItsPointsSinksAndIsRemoved()
	{
		EnemyScript chicken = FirstChicken(0);
		Hit(chicken);
		Assert.Single(Named("Hit1(Clone)"));
		Run("frames 1");
		// The hit is scored a frame later: 100 points, and EnemiesLeft goes from 3 to 2. The +100
		// text appears the frame after that.
		Assert.Equal((100, 2), (MainScript.Points, MainScript.EnemiesLeft));
		Assert.Equal("Die", chicken.GetComponent<Animation>().clip);
		Run("frames 1");
		GameObject text = Assert.Single(Named("ScoreText(Clone)"));
		Assert.Equal("+100", text.GetComponent<TextMesh>().text);
		Run("frames 70");
		Assert.True(chicken.transform.position.y < 0 && text.transform.position.y < 0);
		Run("frames 10");
		// Destroyed objects convert to false, so this passes only when both the chicken and its
		// text are gone.
		Assert.False(chicken.gameObject || text);
	}

	[Fact]
	public void HitSoundsAreRemovedAfterThirtyOneSteps()
	{
		Hit(FirstChicken(0));
		Run("frames 30");
		Assert.Single(Named("Hit1(Clone)"));
		Run("frames 1");
		Assert.Empty(Named("Hit1(Clone)"));
	}

	[Fact]
	public void TheHudShowsHealthReloadPointsRoundEnemiesAndTheSlidingBanner()
	{
		Play();
		Run("frames 269");
		Assert.Empty(GUI.Drawn);
		Run("frames 1");
		// Nothing is drawn during the first 269 frames. On frame 270 the bar images are drawn
		// twice, followed by points 0, round 1, 3 enemies left and the banner.
		Assert.Equal(new[] { "HealthBarBack", "HealthBar", "\"1000/1000\"", "HealthBarBack", "HealthBar", "\"0\"", "\"1\"", "\"3\"", "\"Round 1\"" }, GUI.Drawn);
		GUIScript gui = Find("GameManager").GetComponent<GUIScript>();
		Run("frames 60");
		// The banner slides 4 a frame from -160, so after 61 drawn frames it is at 84.
		Assert.Equal(-160 + 4 * 61, gui.ShowRoundCurrentY);
		Run("frames 140");
		Assert.DoesNotContain("\"Round 1\"", GUI.Drawn);
		Until(() => MainScript.Health < 1000);
		Assert.Contains("\"" + MainScript.Health + "/1000\"", GUI.Drawn);
	}

	[Fact]
	public void ClearingARoundPaysABonusAndItsUpgradeMenuStartsTheNext()
	{
		Play();
		KillAll();
		int points = MainScript.Points;
		Run("frames 1");
		// The bonus lands on the frame after the last kill and falls between 1100 and 5000.
		Assert.InRange(MainScript.Points - points, 1100, 5000);
		Assert.Equal((0, 1, 0.275f), (MainScript.EnemiesLeft, GUIScript.MenuDelay, MainScript.GlobalSpeed));
		points = MainScript.Points;
		Run("frames 148");
		Assert.Equal(points, MainScript.Points);
		Assert.DoesNotContain("UpgradeMenu", GUI.Drawn);
		Run("frames 1");
		Assert.Contains("UpgradeMenu", GUI.Drawn);
		// A click at (480, 321) starts round 2 with SizeMultiplier 1.25 and seven or eight
		// enemies; the menu is gone a frame later.
		Run("click 480 321", "frames 1");
		Assert.Equal((2, 1.25f), (MainScript.Round, MainScript.SizeMultiplier));
		Assert.InRange(MainScript.EnemiesLeft, 7, 8);
		Run("frames 1");
		Assert.DoesNotContain("UpgradeMenu", GUI.Drawn);
	}

	[Fact]
	public void ReloadUpgradeLowersShootDelayOnlyWhileAboveFive()
	{
		UpgradeMenu();
		// (480, 525) is the reload option. ShootDelay is 73 in round 2, but a delay of 5 stays at
		// 5 in round 3.
		Run("click 480 525", "frames 1");
		Assert.Equal((2, 73), (MainScript.Round, MainScript.ShootDelay));
		// The next round cleared at once, with the reload already down to 5.
		MainScript.EnemiesLeft = 0;
		MainScript.ShootDelay = 5;
		Run("frames 150", "click 480 525", "frames 1");
		Assert.Equal((3, 5), (MainScript.Round, MainScript.ShootDelay));
	}

	[Fact]
	public void HealthUpgradeAddsThreeHundredUpToAThousand()
	{
		UpgradeMenu();
		// Hurt down to 900 meanwhile.
		MainScript.Health = 900;
		// (480, 113) is the health option: 900 + 300 = 1200 is capped at 1000.
		Run("click 480 113", "frames 1");
		Assert.Equal((2, 1000f), (MainScript.Round, MainScript.Health));
	}

	[Fact]
	public void ABlockPassingTwoChickensScoresTheSecondHitHigher()
	{
		EnemyScript first, second;
		do
		{
			first = FirstChicken(0);
			Run("frames 51");
			second = Chickens[1];
		}
		while (second.Big == 1);
		// -16 is the throw moment Hit would use for a small chicken: -6 less 40 * 0.25.
		Until(() => first.transform.position.x >= -16);
		float z = first.transform.position.z;
		// The second chicken is set down halfway along the throw's path, so the block reaches it first.
		second.transform.position = new Vector3(0, 0, z * 5 / 11);
		ThrowAt(-6, z);
		Until(() => first.Alive < 1);
		Run("frames 1");
		// The first chicken hit scores 100 and the second 130.
		Assert.Equal(100 + 130, MainScript.Points);
	}

	[Fact]
	public void ABigChickenTakesTwoHitsAndDoublesItsPoints()
	{
		EnemyScript chicken = FirstChicken(1);
		// No more chickens this round, so that none walks into the throws at this slow one.
		MainScript.EnemiesToSpawn = 0;
		Hit(chicken);
		Run("frames 1");
		// After one hit the big chicken is still alive with 1 health and nothing is scored; the
		// second hit scores 200.
		Assert.Equal((1, 1, 0), (chicken.Alive, chicken.Health, MainScript.Points));
		Hit(chicken);
		Run("frames 1");
		Assert.Equal((200, 2), (MainScript.Points, MainScript.EnemiesLeft));
	}

	[Fact]
	public void DeathRunsTheOutroSavesTheHighScoreAndReturnsToTheMenu()
	{
		Hit(FirstChicken(0));
		// After that single hit no more throws are made, so the remaining chickens wear health
		// down until the outro starts.
		Until(() => MainScript.OutroTimer > 0);
		Assert.Equal("Die", Hero.GetComponent<Animation>().clip);
		GameObject camera = Camera.main.gameObject;
		Assert.Equal("NewCamPrefab(Clone)", camera.name);
		Assert.Equal((100, 1, 1), (PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("HighRound"), MainScript.GotHighScore));
		Run("frames 100");
		Assert.Equal(Find("End2Object").transform.position.ToString(), camera.transform.position.ToString());
		Assert.True(Hero.GetComponent<Rigidbody>().velocity.x < 0);
		Assert.Equal(4, Named("ExplosionPrefab(Clone)").Length);
		// At 210 frames only WhiteFade is drawn, explosions have gone from 4 to 8, and ShowAd is
		// 1. Sixty frames later the end song and end screen appear, and (480, 100) returns to the
		// menu.
		Run("frames 110");
		Assert.Equal(new[] { "WhiteFade" }, GUI.Drawn);
		Assert.Equal((8, 1), (Named("ExplosionPrefab(Clone)").Length, PlayerPrefs.GetInt("ShowAd")));
		Run("frames 60");
		Assert.Single(UnityEngine.Scene.Objects, o => o.name.StartsWith("SongEnd"));
		Assert.Equal(new[] { "EndScreen", "Rooster", "HighScore", "\"100\"", "\"1\"" }, GUI.Drawn);
		Run("click 480 100", "frames 2");
		Assert.Contains("\"100 - Round 1\"", GUI.Drawn);
	}

	[Fact]
	public void AScoreThatDoesNotBeatTheHighScoreLeavesItAlone()
	{
		PlayerPrefs.SetInt("HighScore", 5000);
		Play();
		// No throw is ever made, so the score stays 0 and the stored 5000 is left alone.
		Until(() => MainScript.OutroTimer > 260);
		Assert.Equal((5000, 0), (PlayerPrefs.GetInt("HighScore"), MainScript.GotHighScore));
		Assert.DoesNotContain("HighScore", GUI.Drawn);
	}
}
