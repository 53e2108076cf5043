// Stand-in for the Unity engine, which can't be had here. It holds the part of UnityEngine,
// UnityEngine.UI and UnityEngine.SceneManagement that the game's scripts call, and the engine's
// own work for them (Engine: scene loads, Awake, Start, frames, OnGUI). Nothing is drawn: what
// the engine would draw or open is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Not a Unity class: the engine's side that a host drives. Scenes [i] builds the scene with
	/// build index i; Objects are the live objects of the loaded scene.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		public static Action[] Scenes;
		public static readonly List<GameObject> Objects = new List<GameObject> ();

		public static void Load (int buildIndex)
		{
			Objects.Clear ();
			SceneManager.pending = -1;
			SceneManager.active.buildIndex = buildIndex;
			Scenes [buildIndex] ();
			Send ("Awake");
			Send ("Start");
		}

		/// <summary>
		/// One frame: Update on every active object, then the scene load asked for during it.
		/// </summary>
		public static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Send ("Update");
			if (SceneManager.pending >= 0)
			{
				Load (SceneManager.pending);
			}
		}

		public static void Draw ()
		{
			Send ("OnGUI");
		}

		static void Send (string message)
		{
			foreach (GameObject gameObject in Objects.ToArray ())
			{
				if (gameObject.activeSelf && Objects.Contains (gameObject))
				{
					gameObject.SendMessage (message);
				}
			}
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			Engine.Objects.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get { return GetComponent<Transform> (); } }

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.Objects.Find (gameObject => gameObject.activeSelf && gameObject.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private ones included, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ())
			{
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null)
				{
					object[] arguments = method.GetParameters ().Length == 0 ? null : new [] { value };
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	/// <summary>
	/// Objects have no parents here, so localPosition is position.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b + -a) * Math.Clamp (t, 0f, 1f);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Rotates v: v + w t + u × t, with u = (x, y, z) and t = 2 u × v.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 t = new Vector3 (q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
			return v + t * q.w + new Vector3 (q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
		}
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class GUI
	{
		public static void Box (Rect position, string text)
		{
			Console.WriteLine ("GUI.Box: " + text);
		}

		public static void Label (Rect position, string text)
		{
			Console.WriteLine ("GUI.Label: " + text);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory for the run of the program, so a value outlives a scene load.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			ints.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit ()
		{
			quitting?.Invoke ();
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int) Math.Floor (f);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	/// <summary>
	/// LoadScene takes effect at the end of the frame, as in Unity.
	/// </summary>
	public static class SceneManager
	{
		internal static Scene active;
		internal static int pending = -1;

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}
	}
}
