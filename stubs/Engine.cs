// Stand-in for the Unity engine: the player's loop, which the start drives. It lays out the
// registered scenes, runs the frames (Start, FixedUpdate and the physics, the pointer's messages,
// Update, coroutines, OnGUI, then the frame's Destroy calls and level load), and takes the
// player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		/// <summary>The scenes by build index: a name and what lays it out.</summary>
		public static readonly List<(string name, Action layout)> scenes = new List<(string, Action)>();
		public static Action<int, string> sceneLoaded = delegate { };
		public static Action<object> log = Console.WriteLine;
		/// <summary>The GUI buttons drawn in the last frame, with their screen rects.</summary>
		public static readonly List<(Texture texture, Rect rect)> buttons = new List<(Texture, Rect)>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static int frameCount;
		static int? nextLevel;
		static GUITexture hovered;

		internal class Routine
		{
			internal IEnumerator body;
			internal float at;
			internal int frame;
		}

		/// <summary>Every object of the loaded scene, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> sceneObjects => objects;

		/// <summary>Takes the object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		/// <summary>Ends the loaded scene, lays out the one at the index and wakes its scripts.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in objects.ToArray()) Remove(g);
			doomed.Clear();
			hovered = null;
			nextLevel = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			scenes[index].layout();
			foreach (MonoBehaviour b in Scripts()) Awake(b);
			sceneLoaded(index, scenes[index].name);
		}

		internal static void Load(int index)
		{
			if (index >= 0 && index < scenes.Count) nextLevel = index;
			else Debug.Log("Level " + index + " couldn't be loaded: it is not in the build.");
		}

		public static void Frame() => Frame(null, null, null, null);
		public static void Click(float x, float y) => Frame(new Vector3(x, y, 0), null, null, null);
		public static void Touch(float x, float y) => Frame(null, new Vector3(x, y, 0), null, null);
		public static void Point(float x, float y) => Frame(null, null, new Vector3(x, y, 0), null);
		public static void KeyUp(KeyCode key) => Frame(null, null, null, key);

		public static void Wait(float seconds)
		{
			for (int i = (int) Math.Round(seconds / frameTime); i > 0; i--) Frame();
		}

		static void Frame(Vector3? click, Vector3? touch, Vector3? point, KeyCode? key)
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.fire = click.HasValue;
			Input.mousePosition = click ?? point ?? Input.mousePosition;
			Input.touches = touch.HasValue ? new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(touch.Value.x, touch.Value.y) } } : new Touch[0];
			Input.keyUp = key;
			foreach (MonoBehaviour b in Scripts())
			{
				if (b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Run("FixedUpdate");
			Physics.Simulate(Time.deltaTime);
			if (point.HasValue) Hover(point.Value);
			if (click.HasValue) (GuiTextureAt(click.Value, "OnMouseDown")?.gameObject ?? Pointed(click.Value))?.SendMessage("OnMouseDown");
			Run("Update");
			foreach (MonoBehaviour b in Scripts())
			{
				foreach (Routine r in b.routines.ToArray())
				{
					if (frameCount >= r.frame && Time.time >= r.at && !Step(r)) b.routines.Remove(r);
				}
			}
			buttons.Clear();
			Run("OnGUI");
			Input.fire = false;
			Input.touches = new Touch[0];
			Input.keyUp = null;
			foreach (GameObject g in doomed.ToArray()) Remove(g);
			doomed.Clear();
			if (nextLevel is int level) LoadLevel(level);
		}

		static MonoBehaviour[] Scripts() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		static void Run(string message)
		{
			foreach (MonoBehaviour b in Scripts())
			{
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, message);
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			}
			return m;
		}

		/// <summary>Calls a script's method, with the value where it takes one; an exception is
		/// logged, and the frame goes on.</summary>
		internal static void Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return false;
			}
			r.frame = frameCount + 1;
			r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		/// <summary>The topmost shown GUITexture under the screen point whose scripts answer the message.</summary>
		static GUITexture GuiTextureAt(Vector3 point, string message) =>
			objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<GUITexture>()).LastOrDefault(t => t != null && t.enabled
				&& t.screenRect.Contains(point) && t.gameObject.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), message) != null));

		static GameObject Pointed(Vector3 point)
		{
			Camera camera = Camera.main;
			return camera && Physics.Raycast(camera.ScreenPointToRay(point), out RaycastHit hit) ? hit.collider.gameObject : null;
		}

		static void Hover(Vector3 point)
		{
			GUITexture over = GuiTextureAt(point, "FingerOver");
			if (over == hovered) return;
			if (hovered) hovered.gameObject.SendMessage("FingerExit");
			hovered = over;
			if (over) over.gameObject.SendMessage("FingerOver");
		}

		/// <summary>Copies the object with its children and components; references inside the copied
		/// objects point to the copies. The copy is named "NAME(Clone)" and its scripts wake.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(original as GameObject ?? ((Component) original).gameObject, copies);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			MonoBehaviour[] scripts = copies.Values.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in scripts)
			{
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.GetValue(b) is Object value && copies.TryGetValue(value, out Object mine)) f.SetValue(b, mine);
				}
			}
			foreach (MonoBehaviour b in scripts) Awake(b);
			return copies[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> copies)
		{
			var g = new GameObject(source.name) { tag = source.tag };
			g.SetActive(source.activeSelf);
			copies[source] = g;
			g.components = source.components.Select(c =>
			{
				Component k = c.Copy();
				k.owner = g;
				copies[c] = k;
				return k;
			}).ToList();
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copies).transform.Attach(g.transform);
			return g;
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
		}
	}
}
