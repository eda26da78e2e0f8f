/*
 * Runs the main menu. Start copies the sound flag, best score and best round from PlayerPrefs into
 * statics, saving a default for any missing key. OnGUI then draws the immediate-mode menu from
 * those statics. MainScript reads SoundIsOn during play. DecidingReset switches OnGUI between the
 * normal menu and a reset confirmation, whose confirm button deletes every saved key and loads the
 * Main Menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuScript : MonoBehaviour
{
	[NonSerialized]
	public static int SoundIsOn;

	/// <summary>
	/// HighScore and HighRound are only loaded in Start, so a best saved during play shows only
	/// after this script starts again.
	/// </summary>
	[NonSerialized]
	public static int HighScore;

	[NonSerialized]
	public static int HighRound;

	public Camera SecondCam;

	public Texture MainBacker;

	public Texture SoundOn;

	public Texture SoundOff;

	public Texture Loading;

	public Texture ResetBacker;

	public GameObject Rooster;

	public GameObject Block;

	public GUIStyle HighScoreStyle;

	public GUIStyle BlankButtonStyle;

	public float GUIScale;

	public int IsLoading;

	public GameObject IntroSong1;

	public GameObject IntroSong2;

	public GameObject CurrentAudio;

	public int DecidingReset;

	public virtual void Start()
	{
		// Font size steps with screen height: a height of 480 or less keeps 28, 720 gives 28*1.8 =
		// 50.4, truncated to 50, and 1440 gives 28*2.7 = 75.6, so 75.
		int baseFontSize = 28;
		if (Screen.height <= 480)
		{
			HighScoreStyle.fontSize = baseFontSize;
		}
		else if (Screen.height > 480 && Screen.height < 720)
		{
			HighScoreStyle.fontSize = (int)(baseFontSize * 1.4f);
		}
		else if (Screen.height >= 720 && Screen.height <= 1080)
		{
			HighScoreStyle.fontSize = (int)(baseFontSize * 1.8f);
		}
		else if (Screen.height > 1080)
		{
			HighScoreStyle.fontSize = (int)(baseFontSize * 2.7f);
		}
		DecidingReset = 0;
		// A missing key counts as sound on and is saved as 1. Any stored value other than 1 reads
		// as off.
		if (!PlayerPrefs.HasKey("SoundIsOn"))
		{
			PlayerPrefs.SetInt("SoundIsOn", 1);
			SoundIsOn = 1;
		}
		else if (PlayerPrefs.GetInt("SoundIsOn") == 1)
		{
			SoundIsOn = 1;
		}
		else
		{
			SoundIsOn = 0;
		}
		if (SoundIsOn == 1)
		{
			PlayIntroSong();
		}
		if (PlayerPrefs.HasKey("HighScore"))
		{
			HighScore = PlayerPrefs.GetInt("HighScore");
		}
		else
		{
			PlayerPrefs.SetInt("HighScore", 0);
			HighScore = 0;
		}
		if (PlayerPrefs.HasKey("HighRound"))
		{
			HighRound = PlayerPrefs.GetInt("HighRound");
		}
		else
		{
			PlayerPrefs.SetInt("HighRound", 0);
			HighRound = 0;
		}
		// ShowAd is only created here, with 0. MainScript sets it to 1 during its death sequence.
		if (!PlayerPrefs.HasKey("ShowAd"))
		{
			PlayerPrefs.SetInt("ShowAd", 0);
		}
		// Integer division comes before the conversion to float, so an odd height loses half a
		// pixel. For example, 481 gives 240.
		GUIScale = Screen.height / 2;
		IsLoading = 0;
	}

	/// <summary>
	/// Range with int arguments excludes the maximum, so song is 1 or 2. The spawned object is kept
	/// so the sound toggle can destroy it.
	/// </summary>
	public virtual void PlayIntroSong()
	{
		int song = UnityEngine.Random.Range(1, 3);
		if (song == 1)
		{
			CurrentAudio = Instantiate(IntroSong1, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (song == 2)
		{
			CurrentAudio = Instantiate(IntroSong2, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
	}

	public virtual void Update()
	{
		Rooster.GetComponent<Animation>().Play("Menu");
		float spin = Block.transform.eulerAngles.z + 1f;
		Vector3 eulerAngles = Block.transform.eulerAngles;
		eulerAngles.z = spin;
		Block.transform.eulerAngles = eulerAngles;
	}

	public virtual void OnGUI()
	{
		if (DecidingReset == 0)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), MainBacker);
			if (SoundIsOn == 1)
			{
				GUI.DrawTexture(new Rect(0f, Screen.height - Screen.height / 4, Screen.width / 2, Screen.height / 4), SoundOn);
			}
			else
			{
				GUI.DrawTexture(new Rect(0f, Screen.height - Screen.height / 4, Screen.width / 2, Screen.height / 4), SoundOff);
			}
			// This blank button shares the sound icon's rect. Each press flips the saved flag and
			// the static together, and either starts an intro song or destroys the current one.
			if (GUI.Button(new Rect(0f, Screen.height - Screen.height / 4, Screen.width / 2, Screen.height / 4), string.Empty, BlankButtonStyle))
			{
				if (SoundIsOn == 0)
				{
					PlayerPrefs.SetInt("SoundIsOn", 1);
					SoundIsOn = 1;
					PlayIntroSong();
				}
				else
				{
					PlayerPrefs.SetInt("SoundIsOn", 0);
					SoundIsOn = 0;
					Destroy(CurrentAudio);
				}
			}
			// IsLoading is set before the load call, so the Loading texture check further down
			// covers the menu in this same GUI pass.
			if (GUI.Button(new Rect(Screen.width / 18, Screen.height / 2.95f, Screen.width / 2.2f, Screen.height / 4), string.Empty, BlankButtonStyle))
			{
				IsLoading = 1;
				Application.LoadLevel("Main Scene");
			}
			GUI.Label(new Rect(Screen.width * 0.77f, Screen.height * 0.53f, 0f, 0f), HighScore + " - Round " + HighRound, HighScoreStyle);
			if (IsLoading == 1)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), Loading);
			}
			SecondCam.Render();
		}
		if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.66f, Screen.width * 0.22f, Screen.height * 0.12f), string.Empty, BlankButtonStyle))
		{
			DecidingReset = 1;
		}
		if (DecidingReset == 1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), ResetBacker);
			if (GUI.Button(new Rect(Screen.width * 0.065f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.17f), string.Empty, BlankButtonStyle))
			{
				DecidingReset = 0;
			}
			if (GUI.Button(new Rect(Screen.width * 0.065f, Screen.height * 0.65f, Screen.width * 0.38f, Screen.height * 0.17f), string.Empty, BlankButtonStyle))
			{
				// Removes every saved key, including HighScore, HighRound and SoundIsOn, before
				// the Main Menu scene is loaded.
				PlayerPrefs.DeleteAll();
				Application.LoadLevel("Main Menu");
			}
		}
	}
}
