// Stand-in for Unity's engine, not the real thing: objects, components and the scene they live in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => o is not null && o.alive;

		/// <summary>A copy of a GameObject placed in the scene, named as Unity names clones; its scripts start next frame.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		/// <summary>A GameObject leaves the scene at the end of the frame; a component leaves its object.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is null)
				return;
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component { }

	/// <summary>The scripts' base. The engine finds Start, Update and the other messages by name.</summary>
	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Scene.objects.Add(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		/// <summary>As Unity's serializer does, null GUIStyle fields get a new GUIStyle.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject o in Scene.objects)
				if (o.alive && o.name == name)
					return o;
			return null;
		}
	}

	/// <summary>No hierarchy: localRotation is the rotation.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
	}
}
