// A plain stand-in for Unity's engine, not Unity itself: only the members that the game's scripts,
// AdsManager and the example host call. It keeps the scene's objects, sends the scripts their
// messages by name and runs frames, coroutines and scene loads. There is no physics, rendering,
// sound or input: the host sends triggers, collisions and button presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => (obj as GameObject)?.Remove();
		public static void DestroyObject(Object obj) => Destroy(obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool self = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		// Active in the scene when it and all its parents are.
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			self = value;
			Engine.Refresh();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Refresh();
			return component;
		}

		public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active.Where(g => g.tag == tag).ToArray();

		// Takes the object and its children out of the scene; their coroutines stop.
		internal void Remove()
		{
			if (destroyed)
				return;
			destroyed = true;
			all.Remove(this);
			transform.parent = null;
			foreach (var component in components)
				component.destroyed = true;
			foreach (var child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				Engine.Refresh();
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;

		public void DetachChildren()
		{
			foreach (var child in children.ToArray())
				child.parent = null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledInScene, started;

		public void StartCoroutine(string methodName) => Engine.Send(this, methodName);
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	/// <summary>
	/// The host's side of the stand-in, which Unity does itself: scene builders, frames and messages.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();
		internal static string scene = "";
		static string pending;
		static bool building, refreshing;
		// Scaled time since the run began.
		static double clock;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		public static List<GameObject> Active => GameObject.all.Where(g => g.activeInHierarchy).ToList();
		static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) => objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();

		// Calls a script's message or method by name, private ones too; one that returns IEnumerator
		// runs as a coroutine. An exception is printed and the game goes on, as Unity logs it.
		public static void Send(MonoBehaviour script, string message, params object[] args)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				if (method.Invoke(script, method.GetParameters().Length == 0 ? null : args) is IEnumerator routine)
					Run(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("exception in " + script.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.WriteLine("exception in " + routine.owner.GetType().Name + ": " + e.Message);
				return false;
			}
			routine.resumeAt = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		// Awake once and OnEnable each time a script's object becomes active in the scene; held back
		// while a scene is built, until the builder has wired every field.
		internal static void Refresh()
		{
			if (building || refreshing)
				return;
			refreshing = true;
			for (bool changed = true; changed;)
			{
				changed = false;
				foreach (var script in Scripts(GameObject.all.ToList()))
				{
					bool active = script.gameObject.activeInHierarchy;
					if (active && !script.enabledInScene)
					{
						script.enabledInScene = changed = true;
						if (!script.awoken)
						{
							script.awoken = true;
							Send(script, "Awake");
						}
						Send(script, "OnEnable");
					}
					else if (!active)
						script.enabledInScene = false;
				}
			}
			refreshing = false;
		}

		// One frame: Start where due, Update, the coroutines whose wait is over, then a scene load.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var script in Scripts(Active))
			{
				if (script.enabledInScene && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (var script in Scripts(Active))
				if (script.enabledInScene && script.started)
					Send(script, "Update");
			foreach (var routine in routines.ToList())
				if (routine.owner.destroyed || clock >= routine.resumeAt && !Step(routine))
					routines.Remove(routine);
			if (pending != null)
				Load();
		}

		internal static void LoadScene(string name)
		{
			if (!Scenes.ContainsKey(name))
				throw new ArgumentException("no scene named '" + name + "'");
			pending = name;
		}

		// Every object goes but those kept by DontDestroyOnLoad, and the scene's builder runs.
		static void Load()
		{
			scene = pending;
			pending = null;
			foreach (var g in GameObject.all.ToList())
				if (!g.kept && g.transform.parent == null)
					g.Remove();
			Console.WriteLine("scene " + scene);
			building = true;
			Scenes[scene]();
			building = false;
			Refresh();
		}

		// Clears the whole run, kept objects and PlayerPrefs too, so that the game starts afresh.
		public static void Reset()
		{
			foreach (var g in GameObject.all.ToList())
				g.Remove();
			routines.Clear();
			Prefs.Clear();
			pending = null;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	// Kept as Euler angles: the scripts only place and turn about one axis.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time
	{
		// The frame's length times timeScale.
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	// Waits that many seconds of scaled time: never ends while Time.timeScale is 0.
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		// One-shots played so far; Unity has no such count.
		public int oneShots;
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) => oneShots++;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	// Ints by key, in memory for the run.
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => Engine.Prefs.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
	}

	public static class Application
	{
		public static string identifier = "com.example.tractortrolley";
		public static void Quit() => Console.WriteLine("application quit");
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log " + message);
	}

	public class SerializeField : Attribute { }

	public static class Random { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		// The alpha that CrossFadeAlpha fades to; Unity keeps it on the canvas renderer, apart from color.
		public float alpha = 1f;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
	}
}
