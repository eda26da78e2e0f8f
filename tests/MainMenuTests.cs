/*
 * Opens the main menu and checks what its first frame seeds and draws, and how its buttons change
 * PlayerPrefs and the intro song. The covered cases are the sound toggle, the reset confirmation,
 * and the play button that shows Loading and switches to Main Scene. Every test works only through
 * clicks at screen coordinates and reads what was drawn.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	/// <summary>
	/// Both intro-song clone names are counted, so a value of 1 means exactly one of the two was
	/// started.
	/// </summary>
	static int IntroSongs => Named("IntroSong1(Clone)").Length + Named("IntroSong2(Clone)").Length;

	[Fact]
	public void StartSeedsDefaultsPlaysAnIntroSongAndShowsTheHighScore()
	{
		Open("Main Menu");
		Run("frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.True(PlayerPrefs.HasKey("HighScore") && PlayerPrefs.HasKey("HighRound") && PlayerPrefs.HasKey("ShowAd"));
		Assert.Equal(1, IntroSongs);
		Assert.True(Drew("\"0 - Round 0\"") && Drew("SoundOn"));
	}

	[Fact]
	public void ExistingHighScoreIsReadNotReseeded()
	{
		PlayerPrefs.SetInt("HighScore", 700);
		PlayerPrefs.SetInt("HighRound", 4);
		Open("Main Menu");
		Run("frames 1");
		Assert.True(Drew("\"700 - Round 4\""));
		Assert.Equal(700, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void StoredSoundOtherThanOneMeansOff()
	{
		// Any stored value other than 1 counts as off; 2 is checked here.
		PlayerPrefs.SetInt("SoundIsOn", 2);
		Open("Main Menu");
		Run("frames 1");
		Assert.Equal(0, IntroSongs);
		Assert.True(Drew("SoundOff"));
	}

	[Fact]
	public void SoundButtonTogglesSavesAndStartsOrRemovesTheSong()
	{
		Open("Main Menu");
		// (240, 80) is the sound button. Two frames let the click be handled and the new state be
		// drawn.
		Run("frames 1", "click 240 80", "frames 2");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.Equal(0, IntroSongs);
		Assert.True(Drew("SoundOff"));
		Run("click 240 80", "frames 2");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.Equal(1, IntroSongs);
		Assert.True(Drew("SoundOn"));
	}

	[Fact]
	public void ResetAsksFirstThenNoClosesAndYesDeletesAndReseeds()
	{
		Open("Main Menu");
		// Sound is turned off first so that the reseed after the reset shows as SoundIsOn
		// returning to 1.
		Run("frames 1", "click 240 80", "frames 1");
		PlayerPrefs.SetInt("HighScore", 900);
		Run("click 870 180", "frames 2");
		Assert.True(Drew("ResetBacker") && !Drew("MainBacker"));
		Run("click 240 360", "frames 2");
		Assert.True(Drew("MainBacker") && !Drew("ResetBacker"));
		// Yes at (240, 170) deletes the keys in that frame, and the reseed to 0 is only seen a
		// frame later.
		Run("click 870 180", "frames 1", "click 240 170", "frames 1");
		Assert.False(PlayerPrefs.HasKey("HighScore"));
		Run("frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.True(Drew("\"0 - Round 0\""));
	}

	[Fact]
	public void PlayShowsLoadingThenOpensTheGame()
	{
		Open("Main Menu");
		Run("frames 1", "click 270 340", "frames 1");
		Assert.True(Drew("Loading"));
		Assert.Equal("Main Scene", UnityEngine.Scene.name);
	}
}
