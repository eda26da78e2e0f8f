/*
 * Runs a play session from tick counters. Start resets the static game state, picks one of four
 * course prefabs and, when menu sound is on, one of nine songs. In FixedUpdate, IntroTimer counts
 * down from 270 before input and spawning begin. After that, touches left of the move zone steer
 * the player object along z, and touches right of it fire shots. Health at zero or below starts
 * OutroTimer, which counts up through a camera fly-out, timed explosions, score saving and an
 * ending song.
 */
using System;
using UnityEngine;

[Serializable]
public class MainScript : MonoBehaviour
{
	/// <summary>
	/// These statics keep their values across scene loads, which is why Start resets them. Other
	/// scripts read them, such as SetPointsScript reading LastPointValue.
	/// </summary>
	[NonSerialized]
	public static float BulletXPos;

	[NonSerialized]
	public static float BulletYPos;

	[NonSerialized]
	public static Vector3 BulletStart;

	[NonSerialized]
	public static Vector3 BulletEnd;

	[NonSerialized]
	public static float LastEnemyYPos;

	[NonSerialized]
	public static float Health;

	[NonSerialized]
	public static float MaxHealth;

	[NonSerialized]
	public static int LastPointValue;

	[NonSerialized]
	public static int Points;

	[NonSerialized]
	public static int Round;

	[NonSerialized]
	public static int RoundOver;

	[NonSerialized]
	public static int RoundTimer;

	[NonSerialized]
	public static int EnemiesAlive;

	[NonSerialized]
	public static int EnemiesLeft;

	[NonSerialized]
	public static int EnemiesToSpawn;

	[NonSerialized]
	public static int CanShoot;

	[NonSerialized]
	public static int ShootDelay;

	[NonSerialized]
	public static float SizeMultiplier;

	[NonSerialized]
	public static float GlobalSpeed;

	[NonSerialized]
	public static int IntroTimer;

	[NonSerialized]
	public static int OutroTimer;

	[NonSerialized]
	public static int GotHighScore;

	[NonSerialized]
	public static float ScreenRatio;

	[NonSerialized]
	public static int TapCount;

	public Camera MainCam;

	public GameObject NewCam;

	public GameObject NewCamPrefab;

	public int MoveZoneWidth;

	public GameObject PlayerObject;

	public GameObject Block;

	public GameObject Rooster;

	public int MovingUp;

	public int MovingDown;

	public int HoldKey;

	public int SpawnTimer;

	public GameObject CurrentEnemy;

	public int AttackPlaying;

	public GameObject End1Object;

	public GameObject End2Object;

	public AnimationClip OutroAnimation;

	public AnimationClip IntroAnimation;

	public float DeathAnimationTime;

	public GameObject ExplosionPrefab;

	public GameObject CurrentExplosion;

	public AudioClip ExplosionSound;

	public GameObject ExplosionObject;

	public GameObject ExplosionAudio;

	public GameObject CurrentAudio;

	public GameObject Song1;

	public GameObject Song2;

	public GameObject Song3;

	public GameObject Song4;

	public GameObject Song5;

	public GameObject Song6;

	public GameObject Song7;

	public GameObject Song8;

	public GameObject Song9;

	public GameObject SongEnd1;

	public GameObject SongEnd2;

	public GameObject SongEnd3;

	public GameObject Course1;

	public GameObject Course2;

	public GameObject Course3;

	public GameObject Course4;

	public GameObject CurrentCourse;

	public virtual void Start()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		ScreenRatio = screenHeight / screenWidth;
		// The field of view scales with height over width. A 1920x1080 screen gives 0.5625*105,
		// about 59 degrees.
		MainCam.fieldOfView = ScreenRatio * 105f;
		DeathAnimationTime = 0f;
		IntroTimer = 270;
		OutroTimer = 0;
		MoveZoneWidth = Screen.width / 5;
		CanShoot = 1;
		MovingUp = 0;
		MovingDown = 0;
		LastEnemyYPos = 0f;
		HoldKey = 0;
		SpawnTimer = 0;
		MaxHealth = 1000f;
		Health = 1000f;
		LastPointValue = 0;
		Points = 0;
		Round = 1;
		RoundTimer = 400;
		RoundOver = 0;
		EnemiesAlive = 0;
		EnemiesLeft = 3;
		EnemiesToSpawn = 3;
		ShootDelay = 75;
		SizeMultiplier = 1f;
		GlobalSpeed = 0.25f;
		AttackPlaying = 0;
		GotHighScore = 0;
		// Int Range excludes the maximum, so course is 1 to 4 and the song below is 1 to 9.
		int course = UnityEngine.Random.Range(1, 5);
		if (course == 1)
		{
			CurrentCourse = Instantiate(Course1, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (course == 2)
		{
			CurrentCourse = Instantiate(Course2, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (course == 3)
		{
			CurrentCourse = Instantiate(Course3, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (course == 4)
		{
			CurrentCourse = Instantiate(Course4, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		if (MainMenuScript.SoundIsOn == 1)
		{
			int song = UnityEngine.Random.Range(1, 10);
			if (song == 1)
			{
				CurrentAudio = Instantiate(Song1, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 2)
			{
				CurrentAudio = Instantiate(Song2, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 3)
			{
				CurrentAudio = Instantiate(Song3, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 4)
			{
				CurrentAudio = Instantiate(Song4, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 5)
			{
				CurrentAudio = Instantiate(Song5, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 6)
			{
				CurrentAudio = Instantiate(Song6, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 7)
			{
				CurrentAudio = Instantiate(Song7, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 8)
			{
				CurrentAudio = Instantiate(Song8, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (song == 9)
			{
				CurrentAudio = Instantiate(Song9, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		Touch touch = default(Touch);
		if (IntroTimer > 0)
		{
			IntroTimer--;
		}
		// Wave plays 30 ticks in, when IntroTimer has counted 270 down to 240.
		if (IntroTimer == 240)
		{
			PlayerObject.GetComponent<Animation>().Play("Wave");
		}
		// SpawnTimer counts from 0 to 50, and the tick that finds 50 spawns a Rooster. So one
		// appears every 51 ticks until EnemiesToSpawn reaches 0.
		if (IntroTimer == 0 && !(Health <= 0f))
		{
			EnemiesAlive = 0;
			if (EnemiesToSpawn > 0)
			{
				if (SpawnTimer >= 50)
				{
					CurrentEnemy = Instantiate(Rooster, new Vector3(-150f, 0f, 0f), Quaternion.Euler(0f, 90f, 0f)) as GameObject;
					EnemiesToSpawn--;
					SpawnTimer = 0;
				}
				else
				{
					SpawnTimer++;
				}
			}
		}
		int moveTouchTaken = 0;
		int fired = 0;
		TapCount = Input.touchCount;
		// touch is overwritten each pass, so the fire step after the loop uses the last touch of
		// the tick.
		for (int i = 0; i < TapCount; i++)
		{
			touch = Input.GetTouch(i);
			if (IntroTimer == 0 && OutroTimer == 0)
			{
				// The direction flags are cleared for every touch, so after the loop they reflect
				// only the last touch handled.
				MovingUp = 0;
				MovingDown = 0;
				// Only the first move-zone touch in a tick moves the hero, because moveTouchTaken
				// latches to 1.
				if (TapCount > 0 && touch.position.x < MoveZoneWidth && moveTouchTaken == 0)
				{
					// Target z is the touch height mapped to -25 at the top edge, 0 at the middle
					// and 25 at the bottom. The player object moves toward it 0.5 a tick.
					float touchOffsetY = touch.position.y / Screen.height - 0.5f;
					int steps = 0;
					if (PlayerObject.transform.position.z < touchOffsetY * 50f * -1f)
					{
						Vector3 position = PlayerObject.transform.position;
						position.z += 0.5f;
						PlayerObject.transform.position = position;
						steps++;
						MovingDown = 1;
					}
					if (PlayerObject.transform.position.z > touchOffsetY * 50f * -1f)
					{
						Vector3 position2 = PlayerObject.transform.position;
						position2.z -= 0.5f;
						PlayerObject.transform.position = position2;
						steps++;
						MovingUp = 1;
					}
					// Both checks fire when a step overshoots. With z at 24.8 and target 25, z
					// goes to 25.3 and back to 24.8, steps becomes 2 and both flags clear. Run is
					// then not cross-faded, so the player stands still near the target.
					if (MovingUp == 1 && MovingDown == 1)
					{
						MovingUp = 0;
						MovingDown = 0;
					}
					if (steps == 1)
					{
						PlayerObject.GetComponent<Animation>().CrossFade("Run");
					}
					moveTouchTaken = 1;
				}
				// eulerAngles.y reads back between 0 and 360. Starting from 0, moving up turns by
				// -10 a tick until the yaw reaches 280, and moving down turns by +10 until it
				// reaches 90.
				if (MovingUp == 1 && (PlayerObject.transform.rotation.eulerAngles.y <= 100f || PlayerObject.transform.rotation.eulerAngles.y > 280f))
				{
					float upYaw = PlayerObject.transform.rotation.eulerAngles.y - 10f;
					Quaternion rotation = PlayerObject.transform.rotation;
					Vector3 eulerAngles = rotation.eulerAngles;
					eulerAngles.y = upYaw;
					rotation.eulerAngles = eulerAngles;
					PlayerObject.transform.rotation = rotation;
				}
				if (MovingDown != 1 || (PlayerObject.transform.rotation.eulerAngles.y < 270f && PlayerObject.transform.rotation.eulerAngles.y >= 90f))
				{
					continue;
				}
				float downYaw = PlayerObject.transform.rotation.eulerAngles.y + 10f;
				Quaternion rotation2 = PlayerObject.transform.rotation;
				Vector3 eulerAngles2 = rotation2.eulerAngles;
				eulerAngles2.y = downYaw;
				rotation2.eulerAngles = eulerAngles2;
				PlayerObject.transform.rotation = rotation2;
			}
		}
		if (IntroTimer == 0 && OutroTimer == 0)
		{
			// With no steering, the yaw moves back toward 0 by 10 a tick from either side, and
			// anything at 350 or above snaps to 0. From 5, the subtraction gives -5, which reads
			// back as 355, and the snap turns it into 0 in the same tick.
			if (TapCount == 0 || (MovingUp == 0 && MovingDown == 0))
			{
				if (AttackPlaying == 0)
				{
					PlayerObject.GetComponent<Animation>().CrossFade("Idle_fix");
				}
				if (PlayerObject.transform.rotation.eulerAngles.y != 0f)
				{
					if (PlayerObject.transform.rotation.eulerAngles.y >= 270f)
					{
						float yaw = PlayerObject.transform.rotation.eulerAngles.y + 10f;
						Quaternion rotation3 = PlayerObject.transform.rotation;
						Vector3 eulerAngles3 = rotation3.eulerAngles;
						eulerAngles3.y = yaw;
						rotation3.eulerAngles = eulerAngles3;
						PlayerObject.transform.rotation = rotation3;
					}
					if (PlayerObject.transform.rotation.eulerAngles.y <= 100f)
					{
						float yaw = PlayerObject.transform.rotation.eulerAngles.y - 10f;
						Quaternion rotation4 = PlayerObject.transform.rotation;
						Vector3 eulerAngles4 = rotation4.eulerAngles;
						eulerAngles4.y = yaw;
						rotation4.eulerAngles = eulerAngles4;
						PlayerObject.transform.rotation = rotation4;
					}
				}
				if (PlayerObject.transform.rotation.eulerAngles.y >= 350f)
				{
					Quaternion rotation5 = PlayerObject.transform.rotation;
					Vector3 eulerAngles5 = rotation5.eulerAngles;
					eulerAngles5.y = 0f;
					rotation5.eulerAngles = eulerAngles5;
					PlayerObject.transform.rotation = rotation5;
				}
			}
			// A shot sets AttackPlaying to 1 at the end of its tick. The counter rises each tick
			// and resets on reaching 22, so the idle cross-fade is held off for 21 ticks.
			if (AttackPlaying > 0)
			{
				AttackPlaying++;
			}
			if (AttackPlaying >= 22)
			{
				AttackPlaying = 0;
			}
			// A shot sets CanShoot to ShootDelay, 75, and the else branch counts it down. It
			// reaches 1 on the 74th tick, so a held touch fires on every 75th tick.
			// GUIScript.MenuDelay must also be under 150.
			if (CanShoot <= 1 && GUIScript.MenuDelay < 150 && fired == 0)
			{
				if (TapCount > 0 && touch.position.x > MoveZoneWidth)
				{
					PlayerObject.GetComponent<Animation>().CrossFade("Attack");
					AttackPlaying = 1;
					BulletStart = new Vector3(PlayerObject.transform.position.x, 0f, PlayerObject.transform.position.z);
					// Aim x runs from 10 at the left edge to 0 at the move-zone edge, a fifth
					// across, and -40 at the right. Aim z runs from 17.5 at the bottom to -12.5 at
					// the top, because the upper half adds 10 times the offset.
					float touchX = touch.position.x / Screen.width;
					BulletXPos = touchX * -50f + 10f;
					float touchOffsetY = touch.position.y / Screen.height - 0.5f;
					BulletYPos = touchOffsetY * -35f;
					if (touchOffsetY > 0f)
					{
						BulletYPos += touchOffsetY * 10f;
					}
					BulletEnd = new Vector3(BulletXPos, 0f, BulletYPos);
					Instantiate(Block, BulletStart, Quaternion.Euler(0f, 0f, 0f));
					CanShoot = ShootDelay;
					fired = 1;
				}
			}
			else
			{
				CanShoot--;
			}
		}
		// OutroTimer advances before the death check sets it to 1. So the death tick runs the
		// OutroTimer == 1 steps below, and the count reaches 2 on the next tick.
		if (OutroTimer > 0)
		{
			OutroTimer++;
		}
		// This runs once. The new camera must exist before the glide below, which also runs in
		// this tick.
		if (Health <= 0f && OutroTimer == 0)
		{
			PlayerObject.GetComponent<Animation>().Play("Die");
			Destroy(MainCam);
			NewCam = Instantiate(NewCamPrefab, End1Object.transform.position, End1Object.transform.rotation) as GameObject;
			OutroTimer = 1;
		}
		if (!(Health > 0f))
		{
			// DeathAnimationTime rises 0.01 a tick, and Lerp clamps t at 1, so the camera reaches
			// End2 after 100 ticks and stays there.
			NewCam.transform.position = Vector3.Lerp(End1Object.transform.position, End2Object.transform.position, DeathAnimationTime);
			NewCam.transform.localRotation = Quaternion.Lerp(End1Object.transform.rotation, End2Object.transform.rotation, DeathAnimationTime);
			DeathAnimationTime += 0.01f;
		}
		if (OutroTimer == 1)
		{
			if (MainMenuScript.SoundIsOn == 1)
			{
				ExplosionAudio = Instantiate(ExplosionObject, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			// This compares against the stored best, not MainMenuScript.HighScore. Score and round
			// are saved together only when the score is beaten, so a tie saves nothing.
			if (Points > PlayerPrefs.GetInt("HighScore"))
			{
				PlayerPrefs.SetInt("HighScore", Points);
				PlayerPrefs.SetInt("HighRound", Round);
				GotHighScore = 1;
			}
		}
		// Tick schedule: music stops at 1, explosions fire from 20 to 200, ShowAd is set at 140,
		// and at 265 one of three ending songs starts if sound is on.
		if (OutroTimer == 1)
		{
			Destroy(CurrentAudio);
		}
		else if (OutroTimer == 20)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(5f, 0f, 18f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 40)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(5f, 0f, -18f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 60)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(5f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 80)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(22f, 0f, 2f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 110)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(22f, 10f, -2f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 140)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(22f, 18f, 2f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			PlayerPrefs.SetInt("ShowAd", 1);
		}
		else if (OutroTimer == 170)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(28f, 15f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 200)
		{
			CurrentExplosion = Instantiate(ExplosionPrefab, new Vector3(25f, 25f, 1f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		}
		else if (OutroTimer == 265 && MainMenuScript.SoundIsOn == 1)
		{
			int endSong = UnityEngine.Random.Range(1, 4);
			if (endSong == 1)
			{
				CurrentAudio = Instantiate(SongEnd1, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (endSong == 2)
			{
				CurrentAudio = Instantiate(SongEnd2, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
			else if (endSong == 3)
			{
				CurrentAudio = Instantiate(SongEnd3, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
			}
		}
	}
}
