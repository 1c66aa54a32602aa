// A plain stand-in for the Unity engine, with only the members that src/ and the start call; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		
		public static Object Instantiate(Object original) {
			// The copy keeps the original's name, unlike Unity, which appends (Clone) to it; so
			// here GameObject.Find by that name can return a copy.
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = (GameObject)go.MemberwiseClone();
			copy.parts = go.parts.ConvertAll(c => {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				return k;
			});
			Engine.play.Add(copy);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}
		
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			Transform t = ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		
		public static void Destroy(Object obj) {
			// Takes only GameObjects: a component fails the cast here, unlike Unity, which
			// destroys just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}
	
	public class GameObject : Object {
		public string tag;
		internal List<Component> parts = new List<Component>();
		
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			parts.Add(c);
			return c;
		}
		
		public Component GetComponent(Type type) {
			return parts.Find(type.IsInstanceOfType);
		}
		
		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		
		public static GameObject Find(string name) {
			return Engine.play.Find(o => o.name == name);
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }
		public Animation animation { get { return (Animation)gameObject.GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
		public string tag { get { return gameObject.tag; } }
	}
	
	public class MonoBehaviour : Component {
		/// <summary>
		/// After this first step only WaitForSeconds may be yielded, since each frame casts Current
		/// to it; Unity also accepts null and other yield instructions.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.routines.Add((this, routine));
		}
	}
	
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}
	
	public class Collider : Component {
		public bool enabled = true;
	}
	
	public class Renderer : Component {
		public bool enabled = true;
	}
	
	public class Animator : Component { }
	public class ParticleSystem : Component { }
	
	public class Animation : Component {
		public void Play(string clip) {
			Console.WriteLine(gameObject.name + " plays " + clip);
		}
	}
	
	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine(gameObject.name + " sounds");
		}
	}
	
	public class Camera : Component {
		public static Camera main {
			get { return Engine.play.SelectMany(o => o.parts).OfType<Camera>().FirstOrDefault(); }
		}
		
		// A hundred pixels a unit around the camera's position.
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 c = transform.position;
			return new Ray { origin = new Vector3(c.x + (p.x - Screen.width / 2) / 100, c.y + (p.y - Screen.height / 2) / 100, c.z) };
		}
	}
	
	public struct Ray {
		public Vector3 origin;
	}
	
	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}
	
	public static class Physics {
		// Hits the first enabled collider, a box two units wide, ahead of the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			foreach (GameObject o in Engine.play) {
				Collider c = o.collider;
				Vector3 p = o.transform.position;
				if (c != null && c.enabled && Math.Abs(p.x - ray.origin.x) <= 1 && Math.Abs(p.y - ray.origin.y) <= 1 && p.z - ray.origin.z <= distance) {
					hit.collider = c;
					return true;
				}
			}
			return false;
		}
	}
	
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	
	public struct Quaternion { }
	
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
	
	public class Texture2D { }
	
	public class GUIStyle {
		public static implicit operator GUIStyle(string name) {
			return new GUIStyle();
		}
	}
	
	public static class GUI {
		public static void DrawTexture(Rect position, Texture2D image) { }
		
		public static bool Button(Rect r, Texture2D image, GUIStyle style) {
			Vector3 p = Input.tap.GetValueOrDefault();
			return Input.tap != null && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
		}
		
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.labels.Add(text);
		}
	}
	
	public static class Input {
		internal static Vector3? tap;
		
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && tap != null;
		}
		
		public static Vector3 mousePosition {
			// Throws when there is no tap this frame, unlike Unity, which always gives a pointer
			// position.
			get { return new Vector3(tap.Value.x, Screen.height - tap.Value.y, 0); }
		}
	}
	
	public static class Screen {
		public static int width = 1080, height = 1920;
	}
	
	public static class Time {
		// A power of two, so that the times add up exactly.
		public const float deltaTime = 1f / 64;
		internal static int frames;
		public static float time { get { return frames * deltaTime; } }
	}
	
	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds(float seconds) {
			until = Time.time + seconds;
		}
	}
	
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		
		public static int GetInt(string key) {
			// Values live only in memory for this run, unlike Unity, which keeps them between
			// runs.
			return values.GetValueOrDefault(key);
		}
		
		public static void SetInt(string key, int value) {
			values[key] = value;
		}
	}
	
	public static class Random {
		static System.Random random = new System.Random();
		
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
	
	public static class Application {
		public static string loadedLevelName;
		internal static string next;
		
		public static void LoadLevel(string name) {
			next = name;
		}
		
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}
	
	// The player loop: the levels that the start builds, the objects in play and one frame.
	public static class Engine {
		public static Dictionary<string, Func<GameObject[]>> levels = new Dictionary<string, Func<GameObject[]>>();
		public static List<string> labels = new List<string>();
		internal static List<GameObject> play = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		
		public static void Frame(Vector3? tap) {
			Input.tap = tap;
			labels.Clear();
			List<MonoBehaviour> behaviours = play.SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (started.Add(b))
					Call(b, "Start");
			foreach (MonoBehaviour b in behaviours)
				Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (!play.Contains(r.owner.gameObject) || Time.time >= ((WaitForSeconds)r.routine.Current).until && !r.routine.MoveNext())
					routines.Remove(r);
			foreach (MonoBehaviour b in behaviours)
				Call(b, "OnGUI");
			play.RemoveAll(doomed.Contains);
			doomed.Clear();
			if (Application.next != null) {
				labels.Clear();
				play = new List<GameObject>(levels[Application.next]());
				Application.loadedLevelName = Application.next;
				Application.next = null;
			}
			Time.frames++;
		}
		
		static void Call(MonoBehaviour b, string method) {
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
		}
	}
}
