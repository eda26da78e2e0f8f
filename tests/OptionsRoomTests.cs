/*
 * Checks the options room, shared between a keyboard room and a touch room that each supply their
 * own Press at the screen's centre. Start opens the room and runs one frame, and Face turns the
 * player to an absolute yaw so that a press lands on a chosen cube or sign. The shared tests cover
 * the saved sensitivity level shown by cube alphas, signs that fade and move the player, the press
 * distance, and the half-second re-arm.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests both versions share; each version presses its own way at what the screen's centre aims at.
/// SensCube N stands at yaw 30(N-1), hintcover N at yaw 210 + 30N.
/// </summary>
public abstract class OptionsRoomTest : SceneTest
{
	protected abstract string Room { get; }
	/// <summary>One press at the screen's centre.</summary>
	protected abstract void Press();

	protected static GameObject Player => Find("Player");
	static float Alpha(string name) => Find(name).GetComponent<Renderer>().material.color.a;
	/// <summary>
	/// Alphas of SensCube1 to SensCube8 in order, so index i-1 belongs to cube i.
	/// </summary>
	static float[] Cubes => Enumerable.Range(1, 8).Select(i => Alpha("SensCube" + i)).ToArray();
	/// <summary>
	/// Alpha is 1 for the chosen cube and 0.2 for the others.
	/// </summary>
	static float[] Chosen(int level) => Enumerable.Range(1, 8).Select(i => i == level ? 1f : 0.2f).ToArray();

	protected void Start()
	{
		Open(Room);
		Run("frames 1");
	}

	/// <summary>
	/// The turn is the difference from the current yaw, e.g. from yaw 0, Face(120) turns 120 and
	/// faces SensCube5.
	/// </summary>
	protected static void Face(float yaw) { Run("turn " + (yaw - Player.transform.eulerAngles.y)); }

	/// <summary>
	/// Worked: sign 1 gives yaw 240, and sign 4 gives 330.
	/// </summary>
	protected static void FaceSign(int sign) { Face(210 + 30 * sign); }

	[Fact]
	public void StartDimsEveryCubeButTheSavedLevelOrThree()
	{
		Start();
		Assert.Equal(Chosen(3), Cubes);
		Assert.Equal(3, PlayerPrefs.GetInt("SensKey"));
		PlayerPrefs.SetInt("SensKey", 6);
		Start();
		Assert.Equal(Chosen(6), Cubes);
	}

	[Fact]
	public void ASavedLevelOutsideOneToEightLeavesEveryCubeDimmed()
	{
		PlayerPrefs.SetInt("SensKey", 9);
		Start();
		Assert.Equal(Enumerable.Repeat(0.2f, 8), Cubes);
		// An out-of-range saved level is kept as it is, not reset to 3.
		Assert.Equal(9, PlayerPrefs.GetInt("SensKey"));
	}

	[Fact]
	public void PressingACubeChoosesItsLevelAndTheChoiceIsThereNextTime()
	{
		Start();
		Face(120);
		Press();
		Assert.Equal(Chosen(5), Cubes);
		Assert.Equal(5, PlayerPrefs.GetInt("SensKey"));
		Face(30);
		Press();
		Assert.Equal(Chosen(2), Cubes);
		Start();
		Assert.Equal(Chosen(2), Cubes);
	}

	[Fact]
	public void WithLevelKeySavedThePlayerStartsAtMainTele()
	{
		PlayerPrefs.SetInt("LevelKey", 1);
		Start();
		Assert.Equal(Find("MainTele").transform.position.ToString(), Player.transform.position.ToString());
		Assert.Equal(180f, Player.transform.eulerAngles.y);
	}

	[Fact]
	public void SignsPressedTwiceFadeMoveThePlayerAndSaveLevelKey()
	{
		foreach (int sign in new[] { 1, 3 })
		{
			Start();
			FaceSign(sign);
			Press();
			// The first press only arms the sign. The second starts the fade at between 0.9 and
			// 0.99, and 40 frames later alpha is 0.
			Assert.Equal(1f, Alpha("hintcover" + sign));
			Press();
			Assert.InRange(Alpha("hintcover" + sign), 0.9f, 0.99f);
			Run("frames 40");
			Assert.Equal(0f, Alpha("hintcover" + sign), 3);
		}
		Start();
		FaceSign(2);
		Press();
		Press();
		// Sign 2 moves the player to (-17.5, 1, 0) without saving LevelKey, while sign 4 moves it
		// to (0, 1, 68.9) and saves LevelKey 1.
		Assert.Equal("(-17.5, 1, 0)", Player.transform.position.ToString());
		Assert.True(Alpha("hintcover2_2") < 1);
		Assert.False(PlayerPrefs.HasKey("LevelKey"));
		Start();
		FaceSign(4);
		Press();
		Press();
		Assert.Equal("(0, 1, 68.9)", Player.transform.position.ToString());
		Assert.True(Alpha("hintcover5") < 1);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelKey"));
	}

	[Fact]
	public void ASignBeyondFourAndAHalfUnitsIsNotPressed()
	{
		Start();
		FaceSign(1);
		// Three units back from where it stood, as if it had walked there.
		Player.transform.position = Player.transform.position - Player.transform.forward * 3;
		Press();
		Press();
		Press();
		Assert.Equal(1f, Alpha("hintcover1"));
	}

	[Fact]
	public void APressAfterHalfASecondOnlyArmsAgain()
	{
		Start();
		FaceSign(1);
		Press();
		// After a 30-frame gap the next press only re-arms, and the one after that starts the
		// fade.
		Run("frames 30");
		Press();
		Assert.Equal(1f, Alpha("hintcover1"));
		Press();
		Assert.True(Alpha("hintcover1") < 1);
	}
}

/// <summary>The keyboard version: E presses, P teleports.</summary>
public class OptionsRoomKeyboardTests : OptionsRoomTest
{
	protected override string Room => "OptionsRoom";

	protected override void Press() { Run("key E", "frames 1"); }

	[Fact]
	public void PMovesThePlayerToTeleport()
	{
		Start();
		Run("key P", "frames 1");
		Assert.Equal(Find("Teleport").transform.position.ToString(), Find("Player").transform.position.ToString());
	}
}

/// <summary>The touch version: a tap at the screen's centre, then the finger lifts for a frame.</summary>
public class OptionsRoomTouchTests : OptionsRoomTest
{
	protected override string Room => "OptionsRoomTouch";

	/// <summary>
	/// Lifting for a frame makes the next Press a new touch.
	/// </summary>
	protected override void Press() { Run("touch 480 320", "frames 1", "release", "frames 1"); }

	[Fact]
	public void OneTouchHeldOnSignTwoOrFourOnlyArmsIt()
	{
		foreach (int sign in new[] { 2, 4 })
		{
			Start();
			FaceSign(sign);
			// A single touch held for two frames counts as one press, so signs 2 and 4 only arm
			// and the player stays at (0, 1, 0).
			Run("touch 480 320", "frames 2", "release", "frames 1");
			Assert.Equal("(0, 1, 0)", Player.transform.position.ToString());
		}
		Assert.False(PlayerPrefs.HasKey("LevelKey"));
	}
}
