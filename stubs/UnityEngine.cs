// Stand-in for the Unity engine, which does not run here and is not rebuilt. It holds only the
// members that the game's scripts call, plus Engine, the player loop that Unity keeps to itself and
// that the start (example/) drives. There are no scene files: an object is made when it is first
// named, and a component when it is first asked for. Nothing is drawn; state is kept to be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove (component);
		}
	}

	public class GameObject : Object
	{
		public readonly string name;
		public readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		/// <summary>The object of that name in the loaded scene, made when it is first named.</summary>
		public static GameObject Find (string name)
		{
			if (!Engine.Objects.TryGetValue (name, out var found))
				Engine.Objects [name] = found = new GameObject (name);
			return found;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes (typeof(RequireComponent), true))
				if (!components.Any (required.type.IsInstanceOfType))
					AddComponent (required.type);
			var component = (Component)Activator.CreateInstance (componentType);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>The component of that type, made when it is first asked for.</summary>
		public T GetComponent<T> ()
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return (T)(object)AddComponent (typeof(T));
		}

		/// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (!Broadcast (methodName, value))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Broadcast (string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (methodName, value);
			return received;
		}

		public override string ToString ()
		{
			return name + ": " + string.Join (", ", components);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string ToString ()
		{
			return GetType ().Name;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;
		public string name => gameObject.name;

		public override string ToString ()
		{
			return "at " + position + " scale " + localScale + " rotation " + eulerAngles;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal bool Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || destroyed)
				return false;
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			return true;
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Routine { owner = this, body = routine });
		}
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

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return string.Format ("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;

		public override string ToString () => "Renderer order " + sortingOrder;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;

		public override string ToString () => "AudioSource " + (isPlaying ? "playing" : "stopped");
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void Emit (int count) => particleCount += count;

		public override string ToString () => "ParticleSystem " + (isPlaying ? "playing" : "stopped") + ", " + particleCount + " emitted";
	}

	public class BoxCollider : Component
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type) => this.type = type;
	}

	/// <summary>An orthographic camera: 100 pixels a unit, the origin at the screen's bottom left.</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3 (p.x / 100, p.y / 100, p.z);
		public Vector3 WorldToScreenPoint (Vector3 p) => new Vector3 (p.x * 100, p.y * 100, p.z);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode key) => Engine.Keys.Contains (key) && !Engine.held.Contains (key);
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Time
	{
		/// <summary>A power of two, so that the frames add up to whole seconds exactly.</summary>
		public static float deltaTime => 1f / 64;
		public static float time => Engine.frame * deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name) => Engine.levelToLoad = name;
		public static void LoadLevel (int index) => LoadLevel (Engine.BuildOrder [index]);
		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// The player loop, which Unity keeps inside: not one of its classes. Each frame: Start on new
	/// scripts, the input, OnMouseDrag while the pointer is held, Update, the coroutines that are
	/// due, then LateUpdate; a scene asked for is loaded at the end of the frame.
	/// </summary>
	public static class Engine
	{
		public static string[] BuildOrder = new string[0];
		/// <summary>Called as a scene loads, to make what the scene holds of the scripts.</summary>
		public static Action<string> SceneLoading;
		public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject> ();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode> ();
		/// <summary>The keys held before this frame's input, so that GetKeyDown is true only in the frame a key goes down.</summary>
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static GameObject pressed;
		internal static int frame;
		internal static string levelToLoad;
		static readonly List<Routine> routines = new List<Routine> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int dueFrame;
			public float dueTime;
		}

		static List<MonoBehaviour> Scripts () => Objects.Values.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		/// <summary>Runs a frame; input, the player's touches and keys, comes after Start as in Unity.</summary>
		public static void Frame (Action input = null)
		{
			frame++;
			held = new HashSet<KeyCode> (Keys);
			for (var fresh = Scripts ().FindAll (s => !s.started); fresh.Count > 0; fresh = Scripts ().FindAll (s => !s.started))
				foreach (var script in fresh) {
					script.started = true;
					script.Call ("Start");
				}
			input?.Invoke ();
			pressed?.Broadcast ("OnMouseDrag");
			Scripts ().ForEach (s => s.Call ("Update"));
			foreach (var routine in routines.ToList ())
				if (frame >= routine.dueFrame && Time.time >= routine.dueTime)
					Resume (routine);
			Scripts ().ForEach (s => s.Call ("LateUpdate"));
			if (levelToLoad != null)
				Load ();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Max (1, Math.Ceiling (seconds / Time.deltaTime)); i++)
				Frame ();
		}

		/// <summary>The pointer goes down on the object, then to the world point, and stays held.</summary>
		public static void Press (GameObject target, Vector3 point)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
			pressed = target;
			target.Broadcast ("OnMouseDown");
			Input.mousePosition = Camera.main.WorldToScreenPoint (point);
		}

		public static void Release ()
		{
			pressed?.Broadcast ("OnMouseUp");
			pressed = null;
		}

		internal static void Resume (Routine routine)
		{
			routines.Remove (routine);
			if (routine.owner.destroyed || !routine.body.MoveNext ())
				return;
			routine.dueFrame = frame + 1;
			routine.dueTime = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add (routine);
		}

		static void Load ()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (var gameObject in Objects.Values)
				gameObject.components.ForEach (c => c.destroyed = true);
			Objects.Clear ();
			routines.Clear ();
			pressed = null;
			Application.loadedLevel = Array.IndexOf (BuildOrder, name);
			Console.WriteLine ("Scene: " + name);
			SceneLoading?.Invoke (name);
		}
	}
}
