using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>Stands in for Unity loading a scene and feeding it input: builds scenes, runs frames, reads commands.</summary>
public static class Host
{
	/// <summary>Builds the named scene; false when there is no such scene.</summary>
	public static bool Open(string scene)
	{
		// Fingers still down from an earlier scene would otherwise count as touches in the new
		// one.
		Input.Release();
		// Set before Load, which calls it to build the emptied scene.
		UnityEngine.Scene.builder = Scenes.Build;
		return UnityEngine.Scene.Load(scene);
	}

	/// <summary>Carries out one command line and returns what it prints.</summary>
	public static string Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// A word that does not parse becomes NaN, so "touch 10 x" gives [10, NaN] and valid is
		// false.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		bool valid = !numbers.Any(float.IsNaN);
		switch (words[0])
		{
			case "frames" when valid && numbers.Length == 1 && numbers[0] >= 0:
				// The cast truncates, so "frames 2.7" runs 2 frames.
				for (int i = 0; i < (int)numbers[0]; i++)
					UnityEngine.Scene.Frame();
				return "";
			case "touch" when valid && numbers.Length == 2:
				Input.Press(numbers[0], numbers[1]);
				return "";
			case "release" when words.Length == 1:
				Input.Release();
				return "";
			case "click" when valid && numbers.Length == 2:
				Input.Click(numbers[0], numbers[1]);
				return "";
			case "key" when words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key):
				Input.Key(key);
				return "";
			// Camera.main converts to false when no live camera exists, so turn then falls through
			// to the usage text.
			case "turn" when valid && numbers.Length == 1 && Camera.main:
				Transform player = Camera.main.transform;
				player.eulerAngles = player.eulerAngles + new Vector3(0, numbers[0], 0);
				return "";
			case "show" when words.Length == 1:
				return Show();
		}
		return "can't read \"" + line + "\"; commands: frames N, touch X Y, release, click X Y, key E|P, turn D, show";
	}

	static string Show()
	{
		List<string> lines = new List<string> { "frame " + UnityEngine.Scene.frameCount + ", scene " + UnityEngine.Scene.name };
		foreach (GameObject o in UnityEngine.Scene.Objects)
		{
			string text = "  " + o.name + " " + o.transform.position + " yaw " + o.transform.eulerAngles.y.ToString("0.#", CultureInfo.InvariantCulture);
			if (o.GetComponent<Animation>() is Animation a && a.clip != null)
				text += " anim " + a.clip;
			if (o.GetComponent<TextMesh>() is TextMesh t)
				text += " text \"" + t.text + "\"";
			if (o.GetComponent<Renderer>() is Renderer r)
				text += " alpha " + r.material.color.a.ToString("0.###", CultureInfo.InvariantCulture);
			if (o.GetComponent<Rigidbody>() is Rigidbody b)
				text += " velocity " + b.velocity;
			if (o.GetComponent<ParticleEmitter>() is ParticleEmitter e)
				text += " emit " + (e.emit ? "on" : "off");
			lines.Add(text);
		}
		lines.Add("drawn: " + string.Join(", ", GUI.Drawn));
		lines.Add("prefs: " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
		return string.Join(Environment.NewLine, lines);
	}
}
