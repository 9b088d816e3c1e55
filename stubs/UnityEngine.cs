// A plain stand-in for the Unity engine: only the members that the game's scripts and the other stubs call,
// with Unity's meaning, and Engine, the frame loop that Unity keeps to itself. Nothing is drawn or heard:
// each sound prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Gone(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Gone(a) && Gone(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Marks the object gone at once and sends neither OnDisable nor OnDestroy; Unity waits
		/// until after the current frame's updates to destroy, and sends both.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			Engine.objects.Remove(g);
			foreach (Component part in g.components) part.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).kept = true; }
		public static Object FindObjectOfType(Type type)
		{
			return Engine.Objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
		/// <summary>
		/// Copies only the object's own components, field by field, and keeps the original's
		/// parent; Unity also copies the children, leaves the clone without a parent and calls
		/// Awake and OnEnable on an active clone at once, where here Start on the next frame is its
		/// first message.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = original.transform.parent;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (Component c in original.components) copy.components.Add(c.CopyTo(copy));
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		internal bool Live { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live); } }

		/// <summary>
		/// Turning an object off stops its coroutines as in Unity, but no OnDisable is sent.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (!value) Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			else if (!Engine.building) foreach (Component c in components.ToList()) Engine.Send(c, "OnEnable");
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.building && Live) Engine.Wake(c);
			return c;
		}
		/// <summary>
		/// The Transform is never in components, so GetComponent&lt;Transform&gt;() gives null
		/// here, unlike Unity.
		/// </summary>
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.FirstOrDefault(g => g.tag == tag); }
		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.SendAll(this, methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Run(routine, null); }
		public void StartCoroutine(string methodName)
		{
			Run((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null), methodName);
		}
		/// <summary>Stops the coroutines that StartCoroutine started by methodName on this behaviour.</summary>
		public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
		void Run(IEnumerator routine, string methodName)
		{
			if (routine.MoveNext()) Engine.routines.Add(new Engine.Routine { owner = this, body = routine, frame = Engine.frame, name = methodName });
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 kept = position; parentTransform = value; position = kept; }
		}
		public void Translate(Vector3 amount) { localPosition = localPosition + amount; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		public static Vector3 Normalize(Vector3 v)
		{
			float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return length > 1e-5f ? v * (1 / length) : new Vector3(0, 0, 0);
		}
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds { public Vector3 size; }
	public class Renderer : Component { public Bounds bounds; }
	public class Camera : Component { }
	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 size; }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;
		/// <summary>
		/// Stays true until Stop because no clip ever ends here; in Unity a clip that does not loop
		/// stops by itself.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Speak(clip);
		}
		public void PlayOneShot(AudioClip shot) { Speak(shot); }
		public void Stop() { isPlaying = false; }
		void Speak(AudioClip sound) { Console.WriteLine("sound {0}: {1} at volume {2}", gameObject.name, sound == null ? "nothing" : sound.name, volume); }
	}

	public sealed class WaitForSeconds
	{
		internal float left;
		public WaitForSeconds(float seconds) { left = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool down, up;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Random
	{
		public static float Range(float min, float max) { return min + (float)Engine.random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.pending = index; }
	}

	public static class Resources
	{
		/// <summary>
		/// Any file of that name in a Resources folder beside the program counts and always gives
		/// an AudioClip; Unity loads assets built into the game, of their own type.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
			return found ? new AudioClip { name = path } : null;
		}
	}

	/// <summary>
	/// Unity's saved settings, kept in the file that PLAYERPREFS names (else PlayerPrefs.txt here): read at
	/// first use, written on each Set.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string Store { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					if (File.Exists(Store))
						foreach (string[] pair in File.ReadAllLines(Store).Select(l => l.Split('\t'))) prefs[pair[0]] = pair[1];
				}
				return prefs;
			}
		}
		/// <summary>
		/// Writes the whole file on every Set; Unity keeps changes in memory until PlayerPrefs.Save
		/// or quit.
		/// </summary>
		static void Set(string key, IConvertible value)
		{
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
			File.WriteAllLines(Store, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
	}

	/// <summary>
	/// The engine's own loop, for the example and the tests: the level builders by index, the finger, and one
	/// frame at a time.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public string name;
		}

		public static Action[] levels;
		public static int level;
		public static bool finger;
		internal static System.Random random = new System.Random(9);
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static int frame, pending = -1;
		static bool fingerBefore;
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The objects that are active in the loaded level and those kept from before.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.Live).ToList(); } }

		/// <summary>Replaces every object not kept by DontDestroyOnLoad with level index's own.</summary>
		public static void Load(int index)
		{
			pending = -1;
			foreach (GameObject g in objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
			routines.RemoveAll(r => r.owner.destroyed);
			level = index;
			int first = objects.Count;
			building = true;
			levels[index]();
			building = false;
			foreach (Component c in objects.Skip(first).Where(g => g.Live).SelectMany(g => g.components).ToList()) Wake(c);
		}
		internal static void Wake(Component c)
		{
			Send(c, "Awake");
			Send(c, "OnEnable");
		}

		public static void Frame(float seconds)
		{
			frame++;
			Input.down = finger && !fingerBefore;
			Input.up = !finger && fingerBefore;
			fingerBefore = finger;
			Time.deltaTime = seconds * Time.timeScale;

			List<MonoBehaviour> behaviours = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed && b.gameObject.Live)) Send(b, "Update");

			foreach (Routine r in routines.Where(r => r.frame < frame).ToList())
			{
				if (!routines.Contains(r)) continue;
				if (r.body.Current is WaitForSeconds wait && (wait.left -= Time.deltaTime) > 1e-4f) continue;
				if (!r.body.MoveNext()) routines.Remove(r);
			}

			List<BoxCollider> boxes = Objects.Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Vector3 gap = a.transform.position - b.transform.position;
					if (Math.Abs(gap.x) * 2 >= a.size.x + b.size.x || Math.Abs(gap.y) * 2 >= a.size.y + b.size.y) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					SendAll(a.gameObject, "OnTriggerEnter", b);
					SendAll(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;

			if (pending >= 0) Load(pending);
		}

		/// <summary>Calls a message's method on one component, whatever its visibility; false when it has none.</summary>
		internal static bool Send(Component c, string name, object value = null)
		{
			(Type, string) key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			ParameterInfo[] ps = method.GetParameters();
			object arg = ps.Length == 0 ? null : value is IConvertible ? Convert.ChangeType(value, ps[0].ParameterType) : value;
			method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { arg }, null);
			return true;
		}
		internal static bool SendAll(GameObject g, string name, object value)
		{
			bool received = false;
			foreach (Component c in g.components.ToList()) received |= Send(c, name, value);
			return received;
		}
	}
}
