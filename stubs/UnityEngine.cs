// A plain stand-in for the Unity engine, which cannot run here and which no registry serves. It
// holds only the types and members that the game's scripts call, doing what they rely on, and a
// small driver (Host) through which the example program and the tests play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new Transform();

		private readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		/// <summary>
		/// A new object belongs to the loaded scene and is dropped with it.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Host.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy)
			{
				Notify(value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>
		/// Sends the message to this object's scripts and to those of the children whose state
		/// follows it.
		/// </summary>
		private void Notify(string message)
		{
			SendMessage(message);
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf)
				{
					transform.GetChild(i).gameObject.Notify(message);
				}
			}
		}

		public void SendMessage(string methodName)
		{
			foreach (var script in scripts.ToList())
			{
				Host.Send(script, methodName);
			}
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var script = new T { gameObject = this };
			scripts.Add(script);
			if (activeInHierarchy)
			{
				Host.Send(script, "OnEnable");
			}
			return script;
		}

		public T[] GetComponents<T>() => scripts.OfType<T>().ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>
	/// The driver: the example program and the tests play the engine's part through it.
	/// </summary>
	public static class Host
	{
		/// <summary>
		/// The builder of each scene, by index; Application.LoadLevel calls it.
		/// </summary>
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		/// <summary>
		/// The objects of the loaded scene.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		public static bool quit;

		private static readonly List<(MonoBehaviour owner, IEnumerator body)> routines = new List<(MonoBehaviour owner, IEnumerator body)>();

		public static void Tap(float x, float y) => GUI.tap = (x, y);

		public static void Press(KeyCode key) => Input.pressed = key;

		/// <summary>
		/// One frame: Start, Update, coroutines and OnGUI of the scripts on active objects, then a
		/// level load that was asked for; true when it loaded one.
		/// </summary>
		public static bool Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var waiting = routines.ToArray();
			var scripts = scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
			{
				if (!script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			Call(scripts, "Update");
			foreach (var routine in waiting)
			{
				if (routine.owner.gameObject.activeInHierarchy && (!(routine.body.Current is WaitForSeconds wait) || (wait.seconds -= Time.deltaTime) <= 0f))
				{
					routines.Remove(routine);
					Guard(() => { if (routine.body.MoveNext()) routines.Add(routine); });
				}
			}
			GUI.drawn.Clear();
			Call(scripts, "OnGUI");
			Input.pressed = null;
			GUI.tap = null;
			if (!(Application.levelToLoad is int level))
			{
				return false;
			}
			Application.levelToLoad = null;
			foreach (var root in scene.Where(o => o.transform.parent == null).ToList())
			{
				root.SetActive(false);
			}
			scene.Clear();
			routines.Clear();
			GUI.drawn.Clear();
			Application.loadedLevel = level;
			scenes[level]();
			return true;
		}


		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
			{
				routines.Add((owner, body));
			}
		}

		private static void Call(List<MonoBehaviour> scripts, string message)
		{
			foreach (var script in scripts)
			{
				if (script.gameObject.activeInHierarchy)
				{
					Send(script, message);
				}
			}
		}

		/// <summary>
		/// Calls a script's message by name, private ones too.
		/// </summary>
		internal static void Send(MonoBehaviour script, string message) =>
			Guard(() => script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null));

		/// <summary>
		/// A script's exception is written to the log and the frame goes on.
		/// </summary>
		private static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log("Exception: " + (e is TargetInvocationException ? e.InnerException : e));
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;

		public static float timeScale = 1f;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Screen
	{
		public static int width;

		public static int height;
	}

	public static class Application
	{
		public static int loadedLevel;

		internal static int? levelToLoad;

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) => levelToLoad = index;

		public static void Quit() => Host.quit = true;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>
	/// Keeps ints in a small file beside the program, so progress survives a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		private static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Read().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		/// <summary>
		/// SetInt has already written the file.
		/// </summary>
		public static void Save()
		{
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A Texture for the file of that name in the Resources folder beside the program, or null.
		/// </summary>
		public static Object Load(string path) =>
			Directory.EnumerateFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Any() ? new Texture { name = path } : null;
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => $"{x:0} {y:0} {width:0} {height:0}";
	}

	public class GUIStyle
	{
		public int fontSize;

		public float fixedWidth;

		public float fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;

		public GUIStyle horizontalSlider = new GUIStyle();

		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static int depth;

		/// <summary>
		/// What OnGUI drew in the last frame, for the host to show.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();

		internal static (float x, float y)? tap;

		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add("label " + text);

		public static void DrawTexture(Rect position, Texture image) =>
			drawn.Add("texture " + (image ?? throw new ArgumentNullException(nameof(image))).name);

		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image?.name, style);

		/// <summary>
		/// True when this frame's tap falls in the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button " + position + " " + text);
			return tap is { } point && point.x >= position.x && point.x < position.x + position.width && point.y >= position.y && point.y < position.y + position.height;
		}
	}

	public static class AudioListener
	{
		public static bool pause;

		public static float volume = 1f;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>
	/// The key pressed this frame counts as held and as just pressed.
	/// </summary>
	public static class Input
	{
		internal static KeyCode? pressed;

		public static bool GetKey(KeyCode key) => pressed == key;

		public static bool GetKeyDown(KeyCode key) => pressed == key;
	}

	/// <summary>
	/// The engine's log is standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator() => Debug.Log("Handheld: activity indicator started");
	}

	public class AndroidJavaClass
	{
	}

	public class AndroidJavaObject
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
