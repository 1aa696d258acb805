// Stand-in for the Unity engine: its objects, game objects, components, scripts and transforms,
// with only the members that the game's scripts call and the few that the start needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>False for null and for a destroyed object, as in the engine.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
		/// <summary>Removes the game object and its children at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject) obj);
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool active = true;

		/// <summary>Makes an object in the loaded scene, with a Transform.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform) components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name && g.activeInHierarchy);

		/// <summary>Calls the named method on every script of this object; one that returns
		/// IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag => owner.tag;
		public Renderer renderer => GetComponent<Renderer>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

		/// <summary>The components of the type on this object and all below it.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			IEnumerable<Component> all(Transform t) => t.gameObject.components.Where(type.IsInstanceOfType).Concat(t.children.SelectMany(all));
			return all(transform).ToArray();
		}

		/// <summary>The copy that Instantiate makes; a component with state of its own renews it.</summary>
		internal virtual Component Copy() => (Component) MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		/// <summary>Runs the routine to its first yield now, and on from there as the frames pass.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { body = routine };
			if (Engine.Step(r)) routines.Add(r);
		}

		internal override Component Copy()
		{
			var c = (MonoBehaviour) base.Copy();
			c.awoken = c.started = false;
			c.routines = new List<Engine.Routine>();
			return c;
		}
	}

	/// <summary>Position and hierarchy. Only the parent's position carries over to its children.</summary>
	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 p = position;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Transform root => up == null ? this : up.root;
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		internal void Attach(Transform p)
		{
			up = p;
			p.children.Add(this);
		}

		internal override Component Copy()
		{
			var c = (Transform) base.Copy();
			c.up = null;
			c.children = new List<Transform>();
			return c;
		}
	}
}
