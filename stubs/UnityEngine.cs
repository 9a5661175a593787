// Stand-in for the Unity engine, which can't run here: only the members that src/ and the start
// call. It runs scenes frame by frame as Unity does and renders nothing; the start prints the screen,
// and AudioSource prints a line for each sound that it starts or stops.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// The host's part: the start builds each scene through build and runs the frames.
	/// </summary>
	public static class Engine {
		public static System.Action<string> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static string nextLevel;

		public static void Load (string name) {
			objects.RemoveAll(o => !o.kept);
			scene = name;
			build(name);
		}

		// Awake of every new component, then Start once, then Update; a level load ends the frame.
		public static void Frame () {
			List<MonoBehaviour> all = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour b in all.Where(b => !b.awoken)){
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach(MonoBehaviour b in all.Where(b => !b.started)){
				b.started = true;
				Call(b, "Start");
			}
			foreach(MonoBehaviour b in all)
				Call(b, "Update");
			Input.mouseDown = false;
			Input.buttonDown = null;
			if(nextLevel != null){
				string name = nextLevel;
				nextLevel = null;
				Load(name);
			}
		}

		// The scripts' messages are private, so they are called by name.
		static void Call (MonoBehaviour b, string message) {
			b.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(b, null);
		}
	}

	public class Object {
		public string name;

		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }

		public static void Destroy (GameObject obj) { Engine.objects.Remove(obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.RemoveAll(o => c is Transform && o is Transform);
			components.Add(c);
			if(c is Transform t) transform = t;
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) { activeSelf = value; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	/// <summary>
	/// Enumerates its children, as Unity's does.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public IEnumerator GetEnumerator () {
			return Engine.objects.Where(o => o.transform.parent == this).Select(o => o.transform).ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform {}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool enabled = true;
		public bool flipX;
		public int sortingOrder;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Component {
		public static Camera main { get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		// Screen and world are one to one.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	/// <summary>
	/// A box of size around its object's position.
	/// </summary>
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint (Vector2 point) {
			return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null
				&& System.Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && System.Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
		}
	}

	/// <summary>
	/// Holds for one frame what the host presses.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static string buttonDown;

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }

		public static bool GetButtonDown (string buttonName) { return buttonName == buttonDown; }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static int Min (int a, int b) { return System.Math.Min(a, b); }

		public static int Max (params int[] values) { return values.Max(); }
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static void InitState (int seed) { random = new System.Random(seed); }

		// The maximum is excluded.
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Application {
		public static void LoadLevel (string name) { Engine.nextLevel = name; }
	}

	public class AudioClip : Object {}

	/// <summary>
	/// The speaker's stand-in: prints each sound that it starts or stops.
	/// </summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		private bool playing;

		public void Play () {
			playing = true;
			System.Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : "") + " at " + volume);
		}

		public void Stop () {
			if(playing) System.Console.WriteLine("sound: " + clip.name + " stopped");
			playing = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			System.Console.WriteLine("sound: " + clip.name + " at " + volumeScale);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () { return new Scene { name = Engine.scene }; }
	}
}
