using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own PlayerPrefs file and drives a scene through the host's commands.</summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected SceneTest() { Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs); }

	public void Dispose() { File.Delete(prefs); }

	protected static void Open(string scene) { Assert.True(Host.Open(scene)); }

	/// <summary>Runs host commands, one a line.</summary>
	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Host.Execute(line));
	}

	/// <summary>Runs frames until done, 3000 at most.</summary>
	protected static void Until(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 3000);
			Run("frames 1");
		}
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static GameObject[] Named(string name) => UnityEngine.Scene.Objects.Where(o => o.name == name).ToArray();

	protected static bool Drew(string what) => GUI.Drawn.Contains(what);
}
