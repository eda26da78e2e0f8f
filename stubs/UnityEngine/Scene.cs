// Stand-in for Unity's engine, not the real thing: the scene and the frame loop the host calls once a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static string levelToLoad;

		/// <summary>Live scene objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.FindAll(o => o.alive);
		public static string name { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>Set by the host: builds the named scene into the emptied one; false when it has no such scene.</summary>
		public static Func<string, bool> builder;

		/// <summary>Empties the scene and builds the named one.</summary>
		public static bool Load(string sceneName)
		{
			objects.Clear();
			touching.Clear();
			name = sceneName;
			return builder(sceneName);
		}

		/// <summary>A prefab: an object kept out of the scene, never updated or found, only copied.</summary>
		public static GameObject Prefab(string prefabName)
		{
			GameObject o = new GameObject(prefabName);
			objects.Remove(o);
			return o;
		}

		public static void Frame()
		{
			frameCount++;
			foreach (Component c in Scripts())
				if (!c.started)
				{
					c.started = true;
					Send(c, "Start");
				}
			SendToStarted("FixedUpdate");
			Contacts();
			SendToStarted("Update");
			GUI.drawn.Clear();
			GUI.places.Clear();
			SendToStarted("OnGUI");
			Input.EndFrame();
			objects.RemoveAll(o => o.destroyed);
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				if (!Load(level))
					Console.WriteLine("no scene named \"" + level + "\"");
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				if (o.alive)
					foreach (Component c in o.components)
						if (c is MonoBehaviour m)
							list.Add(m);
			return list;
		}

		static void SendToStarted(string message)
		{
			foreach (Component c in Scripts())
				if (c.started)
					Send(c, message);
		}

		/// <summary>Calls the named message on a script that has it; an exception is logged and the frame goes on, as in Unity.</summary>
		static void Send(Component c, string message, object argument = null)
		{
			if (!c.alive)
				return;
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null || m.GetParameters().Length != (argument == null ? 0 : 1))
				return;
			try
			{
				m.Invoke(c, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(c.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		/// <summary>Overlapping collider boxes where at least one object has a Rigidbody get trigger or collision messages.</summary>
		static void Contacts()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in objects)
				if (o.alive && o.GetComponent<Collider>() is Collider c)
					colliders.Add(c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>() || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (trigger && !touching.Contains((a, b)))
						Tell(a, b, "OnTriggerEnter", true);
					Tell(a, b, trigger ? "OnTriggerStay" : "OnCollisionStay", trigger);
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a.alive && b.alive)
					Tell(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit", a.isTrigger || b.isTrigger);
			touching = now;
		}

		static void Tell(Collider a, Collider b, string message, bool trigger)
		{
			TellScripts(a, b, message, trigger);
			TellScripts(b, a, message, trigger);
		}

		/// <summary>To every script on the first collider's object, about the other: a Collider for a trigger, else a Collision.</summary>
		static void TellScripts(Collider to, Collider other, string message, bool trigger)
		{
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour)
					Send(c, message, trigger ? other : new Collision { gameObject = other.gameObject });
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame the scene is emptied and the named one built.</summary>
		public static void LoadLevel(string name) { Scene.levelToLoad = name; }
	}

	public static class Time
	{
		/// <summary>One frame is one fixed step.</summary>
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width => 960;
		public static int height => 640;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
