using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes, built in code: they stand in for Unity's scene files, which are not written. Each gives the
/// scripts what they find by name or are handed in a field; textures are blank placeholders named after their field.
/// </summary>
public static class Scenes
{
	public static readonly string[] Names = { "Main Menu", "Main Scene", "LevelScene", "OptionsRoom", "OptionsRoomTouch" };

	public static bool Build(string name)
	{
		switch (name)
		{
			case "Main Menu": MainMenu(); return true;
			case "Main Scene": MainScene(); return true;
			case "LevelScene": LevelScene(); return true;
			case "OptionsRoom": OptionsRoom(false); return true;
			case "OptionsRoomTouch": OptionsRoom(true); return true;
		}
		return false;
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static void Box(GameObject o, float x, float y, float z, bool trigger = false)
	{
		Collider box = o.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
	}

	static string[] Numbered(string prefix, int count) => Enumerable.Range(1, count).Select(i => prefix + i).ToArray();

	/// <summary>Adds the script with a placeholder for each Texture field and an empty prefab, named after its field, for each field named.</summary>
	static T Script<T>(GameObject o, params string[] prefabs) where T : MonoBehaviour, new()
	{
		T script = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(Texture))
				f.SetValue(script, new Texture(f.Name));
			else if (prefabs.Contains(f.Name))
				f.SetValue(script, UnityEngine.Scene.Prefab(f.Name));
		return script;
	}

	static void MainMenu()
	{
		MainMenuScript menu = Script<MainMenuScript>(Make("MainMenu", 0, 0, 0), "IntroSong1", "IntroSong2");
		menu.SecondCam = Make("SecondCam", 0, 1, -10).AddComponent<Camera>();
		menu.Rooster = Make("Rooster", 0, 0, 0);
		menu.Rooster.AddComponent<Animation>();
		menu.Block = Make("Block", 3, 0, 0);
	}

	/// <summary>
	/// The hero stands at x 5 and moves along z; chickens walk along x from -95 to their stop line at -6 (big
	/// ones -10), and their 4-unit trigger boxes end short of the hero but are wide enough that a thrown block
	/// passes through them.
	/// </summary>
	static void MainScene()
	{
		GameObject manager = Make("GameManager", 0, 0, 0);
		MainScript main = Script<MainScript>(manager, new[] { "NewCamPrefab", "ExplosionPrefab", "ExplosionObject" }
			.Concat(Numbered("Song", 9)).Concat(Numbered("SongEnd", 3)).Concat(Numbered("Course", 4)).ToArray());
		Script<GUIScript>(manager);
		main.MainCam = Make("Main Camera", 40, 25, 0).AddComponent<Camera>();
		main.MainCam.transform.eulerAngles = new Vector3(35, 270, 0);
		main.NewCamPrefab.AddComponent<Camera>();
		main.PlayerObject = Make("Rooster", 5, 0, 0);
		main.PlayerObject.AddComponent<Animation>();
		Box(main.PlayerObject, 1, 1, 1);
		main.PlayerObject.AddComponent<Rigidbody>();
		main.End1Object = Make("End1Object", 20, 5, 0);
		main.End1Object.transform.eulerAngles = new Vector3(10, 270, 0);
		main.End2Object = Make("End2Object", 45, 20, 0);
		main.End2Object.transform.eulerAngles = new Vector3(25, 270, 0);

		main.Block = UnityEngine.Scene.Prefab("Block");
		BlockScript block = Script<BlockScript>(main.Block, new[] { "BlankObject" }.Concat(Numbered("Hit", 7)).ToArray());
		foreach (GameObject hit in new[] { block.Hit1, block.Hit2, block.Hit3, block.Hit4, block.Hit5, block.Hit6, block.Hit7 })
			hit.AddComponent<DestroyHitSound>();
		Box(main.Block, 1, 1, 1, true);
		main.Block.AddComponent<Rigidbody>();

		main.Rooster = UnityEngine.Scene.Prefab("Chicken");
		EnemyScript enemy = Script<EnemyScript>(main.Rooster, "ScoreText", "ChickenSoundObject");
		main.Rooster.AddComponent<Animation>();
		Box(main.Rooster, 4, 4, 4, true);
		enemy.ScoreText.AddComponent<TextMesh>();
		enemy.ScoreText.AddComponent<SetPointsScript>();
		enemy.ChickenSoundObject.AddComponent<DestroyHitSound>();
	}

	/// <summary>
	/// The cat stands on a 20 x 20 floor (off its edge, past x or z 10, it is in the air), a wall runs along
	/// z 6, and the five enemies' hurt boxes stand in a row along z -4, at x -6, -3, 0, 3 and 6.
	/// </summary>
	static void LevelScene()
	{
		GameObject cat = Make("cat", 0, 1, 0);
		cat.AddComponent<Rigidbody>();
		cat.AddComponent<Animation>();
		Box(cat, 1, 1, 1);
		PlayerCollision hurt = cat.AddComponent<PlayerCollision>();
		hurt.BloodEmitterOne = Make("HurtBlood1", 0, 1, 0).AddComponent<ParticleEmitter>();
		hurt.BloodEmitterTwo = Make("HurtBlood2", 0, 1, 0).AddComponent<ParticleEmitter>();
		Box(Make("floor", 0, 0, 0), 20, 1.2f, 20);
		Box(Make("wall", 0, 1, 6), 20, 4, 1);
		for (int i = 1; i <= 5; i++)
		{
			GameObject box = Make("enemyhurtbox_" + i, 3 * i - 9, 1, -4);
			Box(box, 1.5f, 2, 1.5f, true);
			EnemyScriptAngry enemy = box.AddComponent<EnemyScriptAngry>();
			enemy.Health = 2;
			enemy.Points = 50 * i;
		}
		GameObject manager = Make("GameManager", 0, 0, 0);
		MainScriptAngry main = Script<MainScriptAngry>(manager);
		main.cat = cat;
		main.BloodEmitterOne = Make("AttackBlood1", 0, 1, 0).AddComponent<ParticleEmitter>();
		main.BloodEmitterTwo = Make("AttackBlood2", 0, 1, 0).AddComponent<ParticleEmitter>();
		Script<GUICode>(manager);
	}

	/// <summary>
	/// The player stands at the origin facing +z; around it, every 30 degrees of yaw, stand SensCube1 to
	/// SensCube8 (yaw 0 to 210, 8 units away) and hintcover1 to hintcover4 (yaw 240 to 330, 3 units away).
	/// </summary>
	static void OptionsRoom(bool touch)
	{
		GameObject player = Make("Player", 0, 1, 0);
		player.AddComponent<Camera>();
		if (touch)
		{
			player.AddComponent<TouchOptionsTouch>();
			player.AddComponent<TouchObjectsTouchJava>();
		}
		else
		{
			player.AddComponent<TouchOptions>();
			player.AddComponent<TouchObjectsJava>();
		}
		for (int i = 1; i <= 12; i++)
		{
			float yaw = (i - 1) * 30 * MathF.PI / 180, distance = i <= 8 ? 8 : 3;
			GameObject o = Make(i <= 8 ? "SensCube" + i : "hintcover" + (i - 8), distance * MathF.Sin(yaw), 1, distance * MathF.Cos(yaw));
			o.AddComponent<Renderer>();
			Box(o, 1, 1, 1);
		}
		Make("hintcover5", 0, 1, 70).AddComponent<Renderer>();
		Make("hintcover2_2", -18, 1, 3).AddComponent<Renderer>();
		Make("MainTele", 30, 1, 30).transform.eulerAngles = new Vector3(0, 180, 0);
		Make("Teleport", -30, 1, -30);
	}
}
