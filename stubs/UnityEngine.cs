// Stand-in for the Unity engine (UnityEngine, Unity 4 API). Unity can't be had here: this plain
// replacement lets the game's scripts run with the members they call, and Engine (at the end) is the
// little a host needs to drive it: register scene builders, step a frame, inject input. Nothing is
// drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f) { return Math.Abs(f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The max is excluded for whole numbers and included for floats, as in Unity.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		/// <summary>
		/// Always the fixed Engine.step (0.02 s unless changed), whereas Unity's deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 × 720 and writable, whereas Unity's Screen.width and Screen.height are
		/// read-only and follow the actual window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static NetworkReachability? reachability;

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		/// <summary>
		/// Asks the machine for a network interface that is up and not loopback; a test may set it.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachability.HasValue)
					return reachability.Value;
				bool up = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Any(n =>
					n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
					n.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback);
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { reachability = value; }
		}

		/// <summary>
		/// Only prints the address; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key and value a line, so they last between runs as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedFrom != path)
			{
				values = new Dictionary<string, string>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						if (line.Contains('\t'))
							values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			// Every Set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or a normal quit.
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			string text;
			return Values().TryGetValue(key, out text) && int.TryParse(text, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string text;
			return Values().TryGetValue(key, out text) ? text : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static void SetString(string key, string value) { Set(key, value); }
	}

	public enum KeyCode { None, Space, LeftControl, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseDown, mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object && this == (Object)other; }

		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Only a GameObject can be copied in this stub; passing a component throws
		/// InvalidCastException. Unity copies the component's GameObject and returns the matching
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Instantiate((GameObject)original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored in this stub.
			return Engine.Instantiate((GameObject)original, position);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add(Tuple.Create(obj, Engine.now + t));
		}

		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).keep = true; }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, inScene = true;

		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal GameObject(string name, Transform copy)
		{
			this.name = name;
			transform = copy;
			copy.gameObject = this;
			components.Add(copy);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && inScene && activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			List<GameObject> was = Engine.Tree(this).Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (Engine.building || !inScene)
				return;
			if (value)
				foreach (Component c in Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
					Engine.Wake(c);
			else
				foreach (Component c in was.SelectMany(g => g.components).ToList())
				{
					if (c is Behaviour && ((Behaviour)c).enabled)
						Engine.Send(c, "OnDisable");
					foreach (Coroutine r in Engine.coroutines.Where(r => r.owner == c))
						r.routine = null;
				}
		}

		public void SendMessage(string methodName)
		{
			// Nothing is logged when no component has the method, unlike Unity's default
			// SendMessage, which requires a receiver and logs an error.
			foreach (Component c in components.ToList())
				Engine.Send(c, methodName);
		}

		/// <summary>
		/// Matches the name alone; Unity also accepts a hierarchy path with '/' separators.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		/// <summary>
		/// Called on a copy made by Instantiate, before its references are pointed at the copied tree.
		/// </summary>
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && gameObject.inScene && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Method(GetType(), methodName);
			// A method name that is not found returns null silently, whereas Unity logs an error.
			return m == null ? null : Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
				c.routine = null;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		/// <summary>
		/// Parents move their children by translation only.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Keeps the world position, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		internal override void Copied() { children = new List<Transform>(); parentTransform = null; }

		internal void Attach(Transform to)
		{
			parentTransform = to;
			to.children.Add(this);
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Behaviour
	{
		Material shared;

		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }

		internal override void Copied() { shared = shared?.Copy(); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		/// <summary>
		/// Nothing is played.
		/// </summary>
		public void Play() { }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	/// <summary>
	/// An orthographic camera looking down +z over the whole screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); }
		}

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			float x = p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * Aspect;
			float y = p.y + (position.y / Screen.height * 2 - 1) * orthographicSize;
			return new Ray(new Vector3(x, y, p.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float x = ((position.x - p.x) / (orthographicSize * Aspect) + 1) / 2 * Screen.width;
			float y = ((position.y - p.y) / orthographicSize + 1) / 2 * Screen.height;
			return new Vector3(x, y, position.z - p.z);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return Engine.Corner(this, -0.5f); } }
		internal Vector3 Max { get { return Engine.Corner(this, 0.5f); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal HashSet<Collider> contacts = new HashSet<Collider>();

		internal override void Copied() { contacts = new HashSet<Collider>(); }
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }

		/// <summary>
		/// Hits the nearest enabled collider under the ray's point, within the distance, on a layer
		/// of the mask.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 o = ray.origin;
			// The ray's direction is ignored and only a line along +z from the origin is tested,
			// against box colliders only. Unity casts along the given direction against every
			// collider type.
			foreach (BoxCollider c in Engine.Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				Vector3 min = c.Min, max = c.Max;
				float d = Math.Max(0, min.z - o.z);
				if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y && max.z >= o.z && d <= distance && (hitInfo.collider == null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d, point = new Vector3(o.x, o.y, o.z + d) };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// What Unity's player does around the scripts: scenes, the frame loop, messages, coroutines,
	/// physics and destroys. A host registers scene builders, loads the first scene, injects input
	/// and steps frames.
	/// </summary>
	public static class Engine
	{
		public static float step = 0.02f;
		public static bool quit;
		internal static double now, levelStart;
		internal static int frame;
		internal static bool building;
		internal static string pendingLoad;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Tuple<Object, double>> destroys = new List<Tuple<Object, double>>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Queue<Action> input = new Queue<Action>();

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// <summary>
		/// Starts afresh in a scene: everything goes, the objects kept across loads too.
		/// </summary>
		public static void Start(string scene)
		{
			foreach (GameObject g in objects)
				g.keep = false;
			quit = false;
			input.Clear();
			Load(scene);
		}

		/// <summary>
		/// Objects built here stay out of the scene: never updated nor found, only copied.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				g.inScene = false;
				objects.Remove(g);
			}
			return go;
		}

		/// <summary>
		/// Queues input for the next frame: each action sets what Input reports in it.
		/// </summary>
		public static void Key(KeyCode key) { input.Enqueue(() => Input.keysDown.Add(key)); }

		public static void Mouse(Vector3 position, bool held)
		{
			input.Enqueue(() =>
			{
				Input.mouseDown = held && !Input.mouseHeld;
				Input.mouseUp = !held && Input.mouseHeld;
				Input.mouseHeld = held;
				Input.mousePosition = position;
			});
		}

		public static void Wait(float seconds)
		{
			for (double end = now + seconds - step / 2; now < end && !quit; )
				Step();
		}

		public static void Step()
		{
			frame++;
			now += step;
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseUp = false;
			if (input.Count > 0)
				input.Dequeue()();
			foreach (Behaviour b in Live())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					Send(b, "Start");
				}
			StepPhysics();
			Call("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (c.frame < frame && now >= c.until - 1e-6)
					Advance(c);
			coroutines.RemoveAll(c => c.routine == null);
			Call("LateUpdate");
			foreach (var d in destroys.Where(d => d.Item2 <= now + 1e-6).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Item1);
			}
			if (pendingLoad != null)
				Load(pendingLoad);
		}

		static void Load(string scene)
		{
			pendingLoad = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
				DestroyNow(g);
			Application.loadedLevelName = scene;
			levelStart = now;
			Console.WriteLine("[scene " + scene + "]");
			int first = objects.Count;
			building = true;
			scenes[scene]();
			building = false;
			WakeAll(objects.Skip(first).ToList());
		}

		/// <summary>
		/// Awake and OnEnable for the components of the new objects that are active.
		/// </summary>
		static void WakeAll(List<GameObject> created)
		{
			foreach (GameObject g in created)
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						Wake(c);
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject))
					yield return g;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					Send(b, message);
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Send(b, "OnEnable");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}

		/// <summary>
		/// Calls a message by name, with its argument where the method takes one; an exception is
		/// printed as Unity's console would and the frame goes on.
		/// </summary>
		internal static void Send(Component c, string message, object arg = null)
		{
			if (!(c is MonoBehaviour))
				return;
			MethodInfo m = Method(c.GetType(), message);
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator)
					StartCoroutine((MonoBehaviour)c, (IEnumerator)result, message);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + message + ")");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.routine == null || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
			{
				c.routine = null;
				return;
			}
			try
			{
				if (!c.routine.MoveNext())
				{
					c.routine = null;
					return;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
				c.routine = null;
				return;
			}
			// Any yielded value other than WaitForSeconds, a Coroutine included, waits one frame
			// in this stub; Unity waits for a yielded Coroutine to finish.
			WaitForSeconds wait = c.routine?.Current as WaitForSeconds;
			c.frame = frame;
			c.until = wait == null ? 0 : now + wait.seconds;
		}

		internal static GameObject Instantiate(GameObject original, Vector3? position)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						Object mapped;
						if (v is Object && map.TryGetValue((Object)v, out mapped))
							f.SetValue(c, mapped);
						else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
						{
							Array a = (Array)((Array)v).Clone();
							for (int i = 0; i < a.Length; i++)
								if (a.GetValue(i) != null && map.TryGetValue((Object)a.GetValue(i), out mapped))
									a.SetValue(mapped, i);
							f.SetValue(c, a);
						}
					}
			if (position.HasValue)
				copy.transform.position = position.Value;
			WakeAll(Tree(copy).ToList());
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			Transform t = (Transform)source.transform.Copy();
			t.Copied();
			GameObject go = new GameObject(source.name, t) { tag = source.tag, active = source.active };
			objects.Add(go);
			map[source] = go;
			map[source.transform] = t;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				if (copy is Behaviour)
					((Behaviour)copy).awoken = ((Behaviour)copy).started = false;
				copy.Copied();
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.Attach(t);
			return go;
		}

		static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (go.destroyed)
				return;
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		internal static Vector3 Corner(BoxCollider c, float side)
		{
			Vector3 p = c.transform.position, s = c.transform.localScale;
			return new Vector3(p.x + (c.center.x + side * c.size.x) * Math.Abs(s.x), p.y + (c.center.y + side * c.size.y) * Math.Abs(s.y), p.z + (c.center.z + side * c.size.z) * Math.Abs(s.z));
		}

		internal static List<BoxCollider> Colliders()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>
		/// Gravity moves the rigidbodies; a body falling onto a solid collider is held on top of it,
		/// with OnCollisionEnter and OnCollisionExit as the contact starts and ends; a trigger that
		/// starts to overlap a body sends OnTriggerEnter to both sides.
		/// </summary>
		static void StepPhysics()
		{
			List<BoxCollider> colliders = Colliders();
			foreach (Rigidbody rb in objects.Where(g => g.activeInHierarchy).Select(g => g.rigidbody).Where(r => r != null).ToList())
			{
				rb.velocity = rb.velocity + Physics.gravity * step;
				rb.transform.position = rb.transform.position + rb.velocity * step;
				BoxCollider own = rb.GetComponent<BoxCollider>();
				var contacts = new HashSet<Collider>();
				if (own != null && own.enabled && !own.isTrigger)
					foreach (BoxCollider c in colliders.Where(c => !c.isTrigger && c.gameObject != rb.gameObject))
					{
						Vector3 min = own.Min, max = own.Max, top = c.Max;
						if (min.x >= top.x || max.x <= c.Min.x || min.z > top.z || max.z < c.Min.z)
							continue;
						float before = min.y - rb.velocity.y * step;
						if (rb.velocity.y <= 0 && min.y < top.y + 0.01f && before >= top.y - 0.01f)
						{
							rb.transform.position = rb.transform.position + new Vector3(0, top.y - min.y, 0);
							rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
							contacts.Add(c);
						}
					}
				foreach (Collider c in contacts.Except(rb.contacts).ToList())
					Touch(own, c, "OnCollisionEnter");
				foreach (Collider c in rb.contacts.Except(contacts).ToList())
					if (!c.destroyed)
						Touch(own, c, "OnCollisionExit");
				rb.contacts = contacts;
			}
			var overlaps = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody != null || b.rigidbody != null) && a.gameObject != b.gameObject && Overlap(a, b))
						overlaps.Add(Tuple.Create<Collider, Collider>(a, b));
				}
			// Only OnTriggerEnter is sent; unlike Unity, there is no OnTriggerStay or
			// OnTriggerExit.
			foreach (var pair in overlaps.Except(touching).ToList())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed)
				{
					foreach (Component c in pair.Item1.gameObject.components.ToList())
						Send(c, "OnTriggerEnter", pair.Item2);
					foreach (Component c in pair.Item2.gameObject.components.ToList())
						Send(c, "OnTriggerEnter", pair.Item1);
				}
			touching = overlaps;
		}

		static void Touch(Collider own, Collider other, string message)
		{
			foreach (Component c in own.gameObject.components.ToList())
				Send(c, message, new Collision { collider = other });
			foreach (Component c in other.gameObject.components.ToList())
				Send(c, message, new Collision { collider = own });
		}
	}
}
