// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the example
// and the tests call. No physics, rendering or sound; the player loop that drives it is Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		/// <summary>
		/// Any string can be assigned here, whereas Unity throws when a tag is set that is not
		/// defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Unlike Unity, which runs Awake and OnEnable of an added script at once, this stub runs
		/// nothing here; Engine.Frame calls Start on the next frame in which the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T t)
					found.Add(t);
			return found.ToArray();
		}

		public void SetActive(bool value) { active = value; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		/// <summary>
		/// A message that no script answers is dropped silently here, whereas Unity's SendMessage
		/// by default logs an error when it finds no receiver.
		/// </summary>
		void Send(string methodName, object[] args)
		{
			if (activeInHierarchy)
				foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
					Engine.Call(behaviour, methodName, args);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Later(time, () => Engine.Call(this, methodName, new object[0]));
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.Run(routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Positions are not composed through parents: position and localPosition are one value.</summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }
		public Quaternion localRotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }
	}

	public class Rigidbody : Component { public bool isKinematic; }
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 center, size; }

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Unity prints each component with fixed decimals; this prints up to two and drops
		/// trailing zeros, giving (1, 1, 1), which is the form the tests compare.
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>Holds its Euler angles.</summary>
	public struct Quaternion
	{
		internal Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Array.IndexOf(Engine.keys, key) >= 0; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit()
		{
			Console.WriteLine("the game quits");
			Engine.quit = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
