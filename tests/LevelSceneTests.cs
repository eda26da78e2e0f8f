/*
 * Drives the level scene through the host's touch and frame commands and checks the cat's play
 * against its game state. Level resets the static contact flags before opening the scene, because
 * they outlive a scene. The tests cover walking and turning, the jump timer, the three kinds of
 * attack, floor and wall contact, hurt boxes and death with restart, and the HUD with its fading
 * points popup. WalkTo holds the joystick until a predicate holds, so later steps start from where
 * that condition first became true.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The joystick's centre is at 173.3333 on both axes; the jump button is at (880, 80), attack at (880, 240).</summary>
public class LevelSceneTests : SceneTest
{
	/// <summary>
	/// Each read calls Find again, so after the level restarts these properties return the new cat;
	/// the death test relies on this when it compares them with a reference it held.
	/// </summary>
	static GameObject Cat => Find("cat");
	static Rigidbody Body => Cat.GetComponent<Rigidbody>();
	static string Clip => Cat.GetComponent<Animation>().clip;
	static MainScriptAngry Game => Find("GameManager").GetComponent<MainScriptAngry>();
	static bool Emits(string emitter) => Find(emitter).GetComponent<ParticleEmitter>().emit;

	/// <summary>The level after its first frame, the cat on the floor.</summary>
	static void Level()
	{
		// The contact flags are statics that outlive a scene: a new game starts with them clear.
		MainScriptAngry.CharacterCollidingFloor = MainScriptAngry.CharacterCollidingWall = false;
		Open("LevelScene");
		Run("frames 1");
	}

	/// <summary>Holds the joystick at x, y until the cat is there, then lets go.</summary>
	static void WalkTo(string joystick, Func<bool> there)
	{
		// The finger stays down across frames while Until steps one frame at a time, and release
		// lifts it, so the cat stops on the first frame the condition is true.
		Run("touch " + joystick);
		Until(there);
		Run("release");
	}

	/// <summary>
	/// x 420 is right of the joystick centre at the centre's height, so the cat walks sideways
	/// until the floor flag drops.
	/// </summary>
	static void WalkOffTheFloor() { WalkTo("420 173.3333", () => !MainScriptAngry.CharacterCollidingFloor); }

	/// <summary>Walks down into enemyhurtbox_3, which takes 10 health.</summary>
	static void WalkIntoAnEnemy() { WalkTo("173.3333 0", () => MainScriptAngry.PlayerHealth < 100); }

	[Fact]
	public void JoystickMovesAndTurnsTheCatAndItsKnobFollowsTheFinger()
	{
		Level();
		// Worked: (300, 300) is about 126.67 from the centre on both axes, so the offsets are
		// equal and the cat faces yaw 45. After 10 frames it has moved to 1.8 on x and z. The knob
		// is asserted at (260, 300), not under the finger on x.
		Run("touch 300 300", "frames 10");
		Assert.Equal("(1.8, 1, 1.8)", Cat.transform.position.ToString());
		Assert.Equal(45f, Cat.transform.eulerAngles.y, 2);
		Assert.Equal((260f, 300f), (Game.JoystickPos.x, Game.JoystickPos.y));
		Run("release", "frames 1");
		// Within one frame of release the knob is back at the centre and both speeds are zero.
		Assert.Equal((Game.XCenter, Game.YCenter, 0f, 0f), (Game.JoystickPos.x, Game.JoystickPos.y, Game.XSpeed, Game.YSpeed));
	}

	[Fact]
	public void ASecondFingerIsIgnoredByTheJoystick()
	{
		Level();
		// The first finger at (100, 100) is below and left of the centre, so both speeds are
		// negative; (300, 300) would make them positive.
		Run("touch 100 100", "touch 300 300", "frames 1");
		Assert.True(Game.XSpeed < 0 && Game.YSpeed < 0);
	}

	[Fact]
	public void JumpPushesUpFromTheFloorOncePerTimer()
	{
		Level();
		Run("touch 880 80", "frames 1");
		// The first frame pushes up at 6 and starts JumpTimer at 84. Holding through 84 more
		// frames gives no second push; the 85th frame pushes again, to 12.
		Assert.Equal((6f, 84), (Body.velocity.y, Game.JumpTimer));
		Run("frames 84");
		Assert.Equal(6f, Body.velocity.y);
		Run("frames 1", "release");
		Assert.Equal(12f, Body.velocity.y);
		// Off the floor, a press after the timer has run out leaves vertical velocity at 12.
		WalkOffTheFloor();
		Run("frames 85", "touch 880 80", "frames 1");
		Assert.Equal(12f, Body.velocity.y);
	}

	[Fact]
	public void AttackLungesStandingSpecialAttacksMovingAndAttacksWithoutPushInTheAir()
	{
		Level();
		Run("touch 880 240", "frames 1", "release");
		// Standing still, an attack sets AttackValue 1, plays AttackOne and lunges forward at z
		// velocity 5.6; 29 frames later attackOne is back at 0.
		Assert.Equal((1, "AttackOne", 5.6f), (MainScriptAngry.AttackValue, Clip, Body.velocity.z));
		Run("frames 29");
		Assert.Equal(0, MainScriptAngry.attackOne);
		// With the joystick pushed right, the attack is the special one: AttackValue 2, the Jump
		// clip and velocity (8, 4, 5.6). attackTwo is 0 again after 15 frames.
		Run("touch 420 173.3333", "touch 880 240", "frames 1", "release");
		Assert.Equal((2, "Jump"), (MainScriptAngry.AttackValue, Clip));
		Assert.Equal("(8, 4, 5.6)", Body.velocity.ToString());
		Run("frames 15");
		Assert.Equal(0, MainScriptAngry.attackTwo);
		WalkOffTheFloor();
		// Velocity is saved before the airborne attack so the test can show that the attack adds
		// no push off the floor.
		Vector3 velocity = Body.velocity;
		Run("touch 420 173.3333", "touch 880 240", "frames 1");
		Assert.Equal((1, 1, "AttackOne"), (MainScriptAngry.AttackValue, MainScriptAngry.attackOne - 1, Clip));
		Assert.Equal(velocity.ToString(), Body.velocity.ToString());
	}

	[Fact]
	public void FloorAndWallContactsSetTheFlagsTheWallPushesBackAndTheAnimationFollows()
	{
		Level();
		Assert.True(MainScriptAngry.CharacterCollidingFloor);
		Run("frames 1");
		Assert.Equal("Idle", Clip);
		// A small push (190 against the centre at 173.3333) gives Walk, while the full push toward
		// 420 gives Run by the time the wall is reached.
		Run("touch 190 173.3333", "frames 1");
		Assert.Equal("Walk", Clip);
		Run("release", "touch 173.3333 420");
		Until(() => MainScriptAngry.CharacterCollidingWall);
		Assert.Equal("Run", Clip);
		Run("release", "frames 1");
		// After release against the wall, z velocity falls by 0.12 each frame.
		float z = Body.velocity.z;
		Run("frames 1");
		Assert.Equal(z - 0.12f, Body.velocity.z, 4);
		// The cat walks back until it leaves the wall, then off the floor, where the clip becomes
		// Jump.
		WalkTo("173.3333 0", () => !MainScriptAngry.CharacterCollidingWall);
		WalkOffTheFloor();
		Run("frames 1");
		Assert.Equal("Jump", Clip);
	}

	[Fact]
	public void AHurtBoxTakesHealthOncePerThirtyStepsWithBloodUntilTheCatLeaves()
	{
		Level();
		WalkIntoAnEnemy();
		// Entering enemyhurtbox_3 takes 10 at once. After 29 frames health is unchanged but both
		// blood emitters are on, and the 30th frame takes another 10.
		Assert.Equal(90, MainScriptAngry.PlayerHealth);
		Run("frames 29");
		Assert.Equal(90, MainScriptAngry.PlayerHealth);
		Assert.True(Emits("HurtBlood1") && Emits("HurtBlood2"));
		Run("frames 1");
		Assert.Equal(80, MainScriptAngry.PlayerHealth);
		// Walking out of the box turns both blood emitters off.
		WalkTo("173.3333 420", () => !Emits("HurtBlood1"));
		Assert.False(Emits("HurtBlood2"));
	}

	[Fact]
	public void EachHurtBoxTakesItsOwnDamage()
	{
		// Entry box-1 is the damage of enemyhurtbox_box, e.g. box 5 takes 18, leaving 82 after one
		// frame.
		int[] damage = { 4, 7, 10, 14, 18 };
		for (int box = 1; box <= 5; box++)
		{
			// Reopening the level for each box restarts from full health.
			Level();
			// Set down in the box, as if it had walked there.
			Cat.transform.position = Find("enemyhurtbox_" + box).transform.position;
			Run("frames 1");
			Assert.Equal(100 - damage[box - 1], MainScriptAngry.PlayerHealth);
		}
	}

	[Fact]
	public void AtZeroHealthTheCatDiesAndTheLevelStartsAgain()
	{
		Level();
		GameObject cat = Cat;
		// Set down in the hardest-hitting box, as if it had walked there.
		cat.transform.position = Find("enemyhurtbox_5").transform.position;
		// Box 5 keeps hitting until health reaches zero or less, at which point FordTexture is
		// drawn.
		Until(() => MainScriptAngry.PlayerHealth <= 0);
		Assert.Contains("FordTexture", GUI.Drawn);
		Run("frames 1");
		// A frame later the held cat plays die with mass 8 and angular drag 4. It stays the same
		// object for 99 frames and is replaced on the 100th.
		Assert.Equal(("die", 8f, 4f), (cat.GetComponent<Animation>().clip, cat.GetComponent<Rigidbody>().mass, cat.GetComponent<Rigidbody>().angularDrag));
		Run("frames 99");
		Assert.Same(cat, Cat);
		Run("frames 1");
		Assert.NotSame(cat, Cat);
		Run("frames 1");
		Assert.Equal(100, MainScriptAngry.PlayerHealth);
		Assert.DoesNotContain("FordTexture", GUI.Drawn);
	}

	[Fact]
	public void TheHudDrawsTheControlsHealthScoreAndAFadingPointsPopup()
	{
		Level();
		// Drawing order is the controls, then the health backer and bar, then the score value and
		// label; index 5 is the health bar.
		Assert.Equal(new[] { "joystickbacker", "joystick", "buttonA", "buttonB", "HealthBacker", "HealthBar", "\"" + MainScriptAngry.PlayerScore + "\"", "\"Score\"" }, GUI.Drawn);
		// At full health the bar is 320 * 0.945 wide, and it shrinks in proportion, to 0.9 of that
		// at 90 health.
		Assert.Equal(320 * 0.945f, GUI.DrawnAt[5].width, 3);
		WalkIntoAnEnemy();
		Assert.Equal(320 * 0.945f * 0.9f, GUI.DrawnAt[5].width, 3);
		// As an enemy announces its points when it dies.
		GUICode.ShowPointsValue = 50;
		GUIStyle popup = Find("GameManager").GetComponent<GUICode>().OtherScoreStyle;
		Run("frames 1");
		Assert.Contains("\"+50\"", GUI.Drawn);
		// Alpha holds at 1 for 70 frames, then falls 0.05 a frame: 0.95 on frame 71, about 0.05 on
		// frame 89, and the popup is gone on frame 90.
		Run("frames 70");
		Assert.Equal(1f, popup.normal.textColor.a);
		Run("frames 1");
		Assert.Equal(0.95f, popup.normal.textColor.a, 4);
		Run("frames 18");
		Assert.Contains("\"+50\"", GUI.Drawn);
		Run("frames 1");
		Assert.DoesNotContain("\"+50\"", GUI.Drawn);
	}

	[Fact]
	public void AttacksHurtAnEnemyOnceEachAndKillingItScoresWithAPopup()
	{
		Level();
		EnemyScriptAngry enemy = Find("enemyhurtbox_3").GetComponent<EnemyScriptAngry>();
		WalkIntoAnEnemy();
		int score = MainScriptAngry.PlayerScore;
		// One attack leaves the enemy at 1 health and blood starts the next frame. Through 28 more
		// frames the same attack does not hit again.
		Run("touch 880 240", "frames 1", "release");
		Assert.Equal(1, enemy.Health);
		Run("frames 1");
		Assert.True(Emits("AttackBlood1") && Emits("AttackBlood2"));
		Run("frames 28");
		Assert.Equal(1, enemy.Health);
		Run("touch 880 240", "frames 1", "release");
		// A second attack destroys the enemy, so its gameObject converts to false, and it adds 150
		// to the score with a +150 popup.
		Assert.False(enemy.gameObject);
		Assert.Equal(score + 150, MainScriptAngry.PlayerScore);
		Assert.Contains("\"+150\"", GUI.Drawn);
	}

	[Fact]
	public void ASpecialAttackTakesTwoHealth()
	{
		Level();
		EnemyScriptAngry enemy = Find("enemyhurtbox_3").GetComponent<EnemyScriptAngry>();
		// The finger stays down here, unlike in WalkIntoAnEnemy, so the attack is made with the
		// joystick pushed. It becomes the special attack, AttackValue 2, and kills the enemy in
		// one press where normal attacks needed two.
		Run("touch 173.3333 0");
		Until(() => MainScriptAngry.PlayerHealth < 100);
		Run("touch 880 240", "frames 1");
		Assert.Equal(2, MainScriptAngry.AttackValue);
		Assert.False(enemy.gameObject);
	}
}
