// Stand-in for the Unity engine (namespace UnityEngine). Not Unity's code: a plain object tree,
// a frame loop run by the host (Engine.Frame), per-frame input, an orthographic camera, sprites,
// sound that prints what is heard, and the few services the game's scripts call. Only the members
// that src/ calls, plus what a host needs to build scenes and drive frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		public string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return id; }

		// Takes effect at the end of the frame; null is ignored.
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Casts to GameObject, so passing a component throws here, whereas Unity keeps that
		/// component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).transform.root.gameObject.keep = true;
		}

		// Copies the object with its components and children; the copy is active and in the scene.
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here; Unity also takes a component, clones its
			// object and returns the copied component.
			var src = (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			// The copy is always active, while Unity's copy keeps the original's active state.
			copy.active = true;
			Engine.Remap(copy, map);
			Engine.Register(copy);
			return (T)(Object)copy;
		}

		// Active, enabled components in the scene, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.components.OfType<T>().Where(c => c.live && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)).ToArray();
		}

		internal Object CloneFields()
		{
			var o = (Object)MemberwiseClone();
			o.id = ++nextId;
			return o;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, keep;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active) return;
			var tree = transform.Tree().Select(t => t.gameObject).ToList();
			var before = tree.Select(g => g.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == before[i]) continue;
				foreach (Component c in tree[i].components.ToList())
				{
					if (c is Behaviour b && b.enabled) b.Activated(!before[i]);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!prefab) Engine.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && c.live) return t;
			return default(T);
		}

		// Self first, then children depth-first; inactive objects are skipped.
		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			foreach (Transform t in transform.Tree())
			{
				if (!t.gameObject.activeInHierarchy && !prefab) continue;
				foreach (Component c in t.gameObject.components) if (c is T x && c.live) list.Add(x);
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Active objects in the scene only.
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.activeInHierarchy);
		}

		internal void SendMessage(string method)
		{
			foreach (Component c in components.ToList())
			{
				if (c is MonoBehaviour mb && c.live) Engine.Call(mb, method);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool live { get { return !destroyed && gameObject != null && !gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		// A copy made by Instantiate gets its own state here.
		internal virtual void Cloned() { }
		internal virtual void Tick(float dt) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (gameObject != null && gameObject.activeInHierarchy) Activated(value);
			}
		}
		public bool isActiveAndEnabled { get { return on && live && gameObject.activeInHierarchy; } }
		internal virtual void Activated(bool on) { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Activated(bool on)
		{
			Engine.Call(this, on ? "OnEnable" : "OnDisable");
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
	}

	public sealed class Transform : Component
	{
		internal Vector3 local;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		// World position; a child keeps its offset from its parent.
		public Vector3 position
		{
			// Only translation is kept. There is no rotation, and localScale never affects
			// positions, unlike Unity, where a parent's rotation and scale carry over to its
			// children.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Transform parent { get { return up; } set { SetParent(value); } }
		public Transform root { get { return up == null ? this : up.root; } }

		// Keeps the world position.
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			up?.children.Remove(this);
			up = p;
			p?.children.Add(this);
			position = world;
		}

		/// <summary>
		/// Moves the position only. Unity's RotateAround also turns the transform's rotation, which
		/// this stub does not have.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Vector3 k = axis.normalized, v = position - point;
			double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float dot = k.x * v.x + k.y * v.y + k.z * v.z;
			position = point + v * (float)cos + cross * (float)sin + k * (float)(dot * (1 - cos));
		}

		// This transform, then its children depth-first.
		internal IEnumerable<Transform> Tree()
		{
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform t in c.Tree()) yield return t;
		}
	}

	// The frame loop and scene bookkeeping; the host calls Frame once a frame.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static string pendingScene;
		static long invokeSeq;
		static double now;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due, rate;
			public long seq;
		}

		// Takes an object and its children out of the scene, as a prefab asset to copy from.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.transform.Tree())
			{
				t.gameObject.prefab = true;
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components)
				{
					components.Remove(c);
					pendingStart.Remove(c as MonoBehaviour);
				}
			}
			return go;
		}

		// Runs one frame: Starts, Updates, due Invokes, animation, motion, destroys, scene load.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;

			while (true)
			{
				var ready = pendingStart.Where(m => m.isActiveAndEnabled).ToList();
				if (ready.Count == 0) break;
				foreach (MonoBehaviour mb in ready)
				{
					pendingStart.Remove(mb);
					if (!mb.live || mb.started) continue;
					mb.started = true;
					Call(mb, "Start");
				}
			}

			foreach (Component c in components.ToList())
			{
				if (c is MonoBehaviour mb && mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			}

			RunInvokes();

			foreach (Component c in components.ToList())
			{
				if (c.live && c.gameObject.activeInHierarchy) c.Tick(deltaTime);
			}

			FlushDestroys();

			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.ToList())
				{
					if (go.transform.parent == null && !go.keep) destroyQueue.Add(go);
				}
				FlushDestroys();
				SceneManagement.SceneManager.active = scene;
				Console.WriteLine("scene: " + scene);
				SceneManagement.SceneManager.builder?.Invoke(scene);
			}
			Input.EndFrame();
		}

		// Clears the scene, time, input and pending work, as a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) go.destroyed = true;
			objects.Clear();
			components.Clear();
			pendingStart.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			pendingScene = null;
			now = 0;
			Input.EndFrame();
		}

		internal static void Add(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour mb) pendingStart.Add(mb);
			if (c is Behaviour b && c.gameObject.activeInHierarchy) b.Activated(true);
		}

		internal static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name);
			go.active = src.active;
			go.transform.localScale = src.transform.localScale;
			go.transform.SetParent(parent);
			go.transform.local = src.transform.local;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var copy = (Component)c.CloneFields();
				copy.gameObject = go;
				copy.destroyed = false;
				if (copy is MonoBehaviour mb) mb.started = false;
				copy.Cloned();
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// Points references inside the copied tree at the copy, as Unity does.
		internal static void Remap(GameObject root, Dictionary<Object, Object> map)
		{
			foreach (Transform t in root.transform.Tree())
			{
				foreach (Component c in t.gameObject.components)
				{
					if (c is Transform) continue;
					for (Type ty = c.GetType(); ty != typeof(Component); ty = ty.BaseType)
					{
						foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
						}
					}
				}
			}
		}

		internal static void Register(GameObject root)
		{
			foreach (Transform t in root.transform.Tree())
			{
				foreach (Component c in t.gameObject.components)
				{
					if (c is Transform) continue;
					Add(c);
				}
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			methods[(type, name)] = m;
			return m;
		}

		// Calls a script method by name; an exception is printed and the frame goes on.
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Console.WriteLine("exception: " + inner.GetType().Name + ": " + inner.Message + " in " + mb.GetType().Name + "." + name);
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new Invocation { target = mb, method = method, due = now + time, rate = rate, seq = ++invokeSeq });
		}

		static void RunInvokes()
		{
			while (true)
			{
				invokes.RemoveAll(i => i.target.destroyed);
				Invocation next = null;
				foreach (Invocation i in invokes)
				{
					if (i.due > now + 1e-6) continue;
					if (next == null || i.due < next.due || (i.due == next.due && i.seq < next.seq)) next = i;
				}
				if (next == null) return;
				if (next.rate > 0) next.due += next.rate;
				else invokes.Remove(next);
				Call(next.target, next.method);
			}
		}

		static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o.destroyed) continue;
				var gone = new List<Component>();
				if (o is GameObject go)
				{
					foreach (Transform t in go.transform.Tree())
					{
						gone.AddRange(t.gameObject.components);
						t.gameObject.destroyed = true;
						objects.Remove(t.gameObject);
					}
					go.transform.parent?.children.Remove(go.transform);
				}
				else if (o is Component c)
				{
					gone.Add(c);
					c.gameObject.components.Remove(c);
				}
				foreach (Component c in gone)
				{
					if (c is MonoBehaviour mb)
					{
						if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
						Call(mb, "OnDestroy");
					}
					c.destroyed = true;
					components.Remove(c);
					pendingStart.Remove(c as MonoBehaviour);
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>
	/// Only these keys exist, and they take the values 0 to 8, unlike Unity's KeyCode, where Space
	/// is 32 and A is 97.
	/// </summary>
	public enum KeyCode { None, Space, A, UpArrow, DownArrow, RightArrow, LeftArrow, LeftControl, Escape }

	// Input for the coming frame, set by the host and cleared after it (held keys stay).
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static bool mouseDown, mouseUp;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; set; }

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 can be pressed here, so other buttons always give false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void EndFrame()
		{
			touches.Clear();
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		// max is exclusive.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		// max is inclusive.
		public static float Range(float min, float max) { return min + (float)(rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	// Public fields, as Unity's JsonUtility.
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		/// <summary>
		/// System.Text.Json also writes and reads public properties, which Unity's JsonUtility
		/// leaves out.
		/// </summary>
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	/// <summary>
	/// Only these names, numbered from 0, while Unity's SystemLanguage starts at Afrikaans = 0, so
	/// the numeric values differ.
	/// </summary>
	public enum SystemLanguage { Arabic, ChineseSimplified, ChineseTraditional, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		static string dataPath;
		/// <summary>
		/// Settable here and LinuxPlayer by default; in Unity platform is read-only and reports
		/// where the player runs.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static event Action quitting;

		// A folder the host or a test may set; by default a per-user folder.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Assembly-CSharp");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			// Unity's persistentDataPath has no setter.
			set { dataPath = value; }
		}

		// From the process's UI culture.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (c.TwoLetterISOLanguageName == "zh")
					return c.Name == "zh-CN" || c.Name == "zh-SG" || c.Name.StartsWith("zh-Hans") ? SystemLanguage.ChineseSimplified : SystemLanguage.ChineseTraditional;
				string lang = (c.IsNeutralCulture ? c : c.Parent).EnglishName;
				return Enum.TryParse(lang, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Only raises quitting and returns; in a built player, Unity's Quit also shuts the player
		/// down.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}

	public sealed class Camera : Behaviour
	{
		float? fixedAspect;
		public float orthographicSize = 5;
		/// <summary>
		/// Fixed at 750 by 1334 unless set; Unity's pixelWidth and pixelHeight are read-only and
		/// follow the screen.
		/// </summary>
		public int pixelWidth { get; set; } = 750;
		public int pixelHeight { get; set; } = 1334;
		public float aspect { get { return fixedAspect ?? (float)pixelWidth / pixelHeight; } set { fixedAspect = value; } }

		// The scene's active camera.
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / pixelWidth * 2 - 1) * orthographicSize * aspect, c.y + (p.y / pixelHeight * 2 - 1) * orthographicSize, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// Camera rotation is ignored and z comes back 0, whereas Unity returns the point's
			// distance from the camera as z.
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * pixelWidth, ((p.y - c.y) / orthographicSize + 1) / 2 * pixelHeight, 0);
		}
	}

	// Named placeholder.
	public class Sprite : Object
	{
		/// <summary>
		/// Unity's Sprite has no public constructor; sprites there come from Sprite.Create or
		/// imported assets.
		/// </summary>
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component
	{
		Material own;
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
		// Each renderer has its own material.
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
		internal override void Cloned() { if (own != null) own = new Material { color = own.color }; }
	}

	// Named placeholder.
	public class AudioClip : Object
	{
		/// <summary>
		/// Unity's AudioClip has no public constructor; clips there come from AudioClip.Create or
		/// imported assets.
		/// </summary>
		public AudioClip(string name) { this.name = name; }
	}

	// Prints what is heard.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Stays true after Play until Pause or Stop, since nothing ends the clip; in Unity it
		/// turns false when a clip finishes playing.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Console.WriteLine("music: play " + clip?.name); }
		public void Pause() { isPlaying = false; Console.WriteLine("music: pause " + clip?.name); }
		public void Stop() { isPlaying = false; Console.WriteLine("music: stop " + clip?.name); }
		public void PlayOneShot(AudioClip c) { Console.WriteLine("sound: " + c.name); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		// A push over one 0.02 s physics step, for a mass of 1.
		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
		/// <summary>
		/// gravityScale is never read, so bodies move only by their velocity; in Unity a
		/// gravityScale above 0 also pulls them down.
		/// </summary>
		internal override void Tick(float dt) { transform.position = transform.position + (Vector3)(velocity * dt); }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	// Plays the host's clips: each event sends its message to the object at time / speed.
	public class Animator : Behaviour
	{
		public float speed = 1;
		public List<AnimationClip> clips = new List<AnimationClip>();
		// Plays whenever the object becomes active.
		public AnimationClip defaultClip;
		AnimationClip current;
		float played;
		int next;
		bool fresh = true;

		public void Play(string stateName)
		{
			current = clips.Find(c => c.name == stateName) ?? (defaultClip?.name == stateName ? defaultClip : null);
			played = 0;
			next = 0;
			fresh = false;
		}

		internal override void Activated(bool on) { fresh = on; }
		internal override void Cloned() { fresh = true; current = null; }

		internal override void Tick(float dt)
		{
			if (fresh && defaultClip != null) Play(defaultClip.name);
			fresh = false;
			if (current == null || !enabled) return;
			played += dt * speed;
			AnimationClip clip = current;
			while (current == clip && next < clip.events.Count && clip.events[next].time <= played + 1e-4f)
			{
				gameObject.SendMessage(clip.events[next++].functionName);
			}
			if (current == clip && next >= clip.events.Count) current = null;
		}
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1;
	}

	public class Collider2D : Behaviour { }

	public class Collision
	{
		public GameObject gameObject { get; set; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; set; }
	}

	// There is no Java VM here.
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { throw new NotSupportedException("no Java VM for " + methodName); }
		public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException("no Java VM for " + methodName); }
	}

	// Game Center's scores, through the one local user (see SocialPlatforms).
	public static class Social
	{
		internal static SocialPlatforms.LocalUser user = new SocialPlatforms.LocalUser();
		public static SocialPlatforms.ILocalUser localUser { get { return user; } }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("gamecenter: score " + score + " to " + board);
			callback?.Invoke(true);
		}
	}
}
