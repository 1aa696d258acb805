// Stand-in for the Unity engine: the components and assets that the game's scripts use, kept as
// plain state (art and sound are blank placeholders with a name), with plain box physics, an
// orthographic camera and the immediate-mode GUI button.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;

		/// <summary>The renderer's own material: the first read copies a shared one, so that a change
		/// shows on this renderer alone.</summary>
		public Material material
		{
			get
			{
				if (!own && shared != null)
				{
					shared = new Material(shared);
					own = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				own = false;
			}
		}

		internal override Component Copy()
		{
			var c = (Renderer) base.Copy();
			c.own = false;
			return c;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material();
	}

	/// <summary>A picture on the screen: the transform's position and scale are fractions of the
	/// screen, and the pixel inset is added to them.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Where it is drawn, in pixels, origin bottom left.</summary>
		public Rect screenRect
		{
			get
			{
				Vector3 p = transform.position, s = transform.localScale;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
					s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		AudioClip sounding;
		bool looping;
		float end;

		/// <summary>The clip that is heard now, or null.</summary>
		public AudioClip playing => sounding != null && (looping || Time.time < end) ? sounding : null;
		public bool isPlaying => playing != null;

		public void Play()
		{
			if (enabled && clip != null) Sound(clip, loop);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (enabled) Sound(clip, false);
		}

		public void Stop() => sounding = null;

		void Sound(AudioClip c, bool repeat)
		{
			sounding = c;
			looping = repeat;
			end = Time.time + c.length;
		}
	}

	public enum PlayMode
	{
		StopAll
	}

	/// <summary>Plays named clips one at a time; a queued clip starts when the one before it ends, a
	/// looping clip starts over when nothing is queued.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, (float length, bool loop)> clips = new Dictionary<string, (float, bool)>();
		List<string> queue = new List<string>();
		string current;
		float since;

		public void AddClip(string name, float length, bool loop) => clips[name] = (length, loop);

		/// <summary>The clip that plays now, or null.</summary>
		public string playing
		{
			get
			{
				while (current != null && Time.time >= since + clips[current].length)
				{
					since += clips[current].length;
					if (queue.Count > 0)
					{
						current = queue[0];
						queue.RemoveAt(0);
					}
					else if (!clips[current].loop) current = null;
				}
				return current;
			}
		}

		public void Play(string animation, PlayMode mode)
		{
			queue.Clear();
			if (!clips.ContainsKey(animation)) return;
			current = animation;
			since = Time.time;
		}

		public void CrossFade(string animation, float fadeLength) => Play(animation, PlayMode.StopAll);

		public void CrossFadeQueued(string animation, float fadeLength)
		{
			if (playing == null) Play(animation, PlayMode.StopAll);
			else if (clips.ContainsKey(animation)) queue.Add(animation);
		}

		public bool IsPlaying(string name) => playing == name;

		internal override Component Copy()
		{
			var c = (Animation) base.Copy();
			c.queue = new List<string>();
			return c;
		}
	}

	public class Rigidbody : Component
	{
		internal Vector3 velocity;
		internal Collider resting;
		internal List<Collider> inside = new List<Collider>();

		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		internal override Component Copy()
		{
			var c = (Rigidbody) base.Copy();
			c.resting = null;
			c.inside = new List<Collider>();
			return c;
		}
	}

	/// <summary>A box around the object's position, scaled by its own scale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min => transform.position - Vector3.Scale(size, transform.localScale) * 0.5f;
		internal Vector3 max => transform.position + Vector3.Scale(size, transform.localScale) * 0.5f;
	}

	public class ParticleAnimator : Component
	{
		Color[] colors = new Color[5];

		/// <summary>A copy: a change takes effect when it is written back.</summary>
		public Color[] colorAnimation { get => (Color[]) colors.Clone(); set => colors = (Color[]) value.Clone(); }
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x / Screen.width * 2 - 1) * halfWidth, c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((position.y - c.y) / orthographicSize + 1) / 2 * Screen.height, position.z - c.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
	}

	/// <summary>Plain physics: bodies fall under gravity and come to rest on the boxes under them.</summary>
	public static class Physics
	{
		const float gravity = 9.81f;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (Collider c in Colliders())
			{
				float near = 0, far = hitInfo.distance;
				Vector3 min = c.min, max = c.max;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = ray.origin[axis], d = ray.direction[axis];
					if (d == 0)
					{
						if (o < min[axis] || o > max[axis]) near = float.PositiveInfinity;
						continue;
					}
					float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}

		static Collider[] Colliders() => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();

		/// <summary>One fixed step: each body, lowest first, falls onto the highest solid box below it
		/// that it overlaps across; OnCollisionEnter goes to both when it comes to rest on a new one,
		/// and OnTriggerEnter to a trigger box that it enters.</summary>
		internal static void Simulate(float dt)
		{
			Collider[] colliders = Colliders();
			foreach (Collider me in colliders.Where(c => c.GetComponent<Rigidbody>() != null).OrderBy(c => c.transform.position.y).ToArray())
			{
				Rigidbody body = me.GetComponent<Rigidbody>();
				body.velocity.y -= gravity * dt;
				Vector3 min = me.min, max = me.max;
				float bottom = min.y + body.velocity.y * dt;
				Collider floor = null;
				foreach (Collider c in colliders)
				{
					Vector3 cmin = c.min, cmax = c.max;
					if (c == me || c.isTrigger || cmax.x <= min.x || cmin.x >= max.x || cmax.z <= min.z || cmin.z >= max.z || cmin.y + cmax.y >= min.y + max.y) continue;
					if (bottom < cmax.y)
					{
						bottom = cmax.y;
						floor = c;
					}
				}
				body.position += new Vector3(0, bottom - min.y, 0);
				if (floor)
				{
					body.velocity = new Vector3(0, 0, 0);
					if (floor != body.resting)
					{
						me.gameObject.SendMessage("OnCollisionEnter");
						floor.gameObject.SendMessage("OnCollisionEnter");
					}
				}
				body.resting = floor;
				min = me.min;
				max = me.max;
				foreach (Collider c in colliders.Where(c => c.isTrigger))
				{
					Vector3 cmin = c.min, cmax = c.max;
					bool overlaps = cmin.x < max.x && cmax.x > min.x && cmin.y < max.y && cmax.y > min.y && cmin.z < max.z && cmax.z > min.z;
					if (overlaps && !body.inside.Contains(c))
					{
						body.inside.Add(c);
						c.gameObject.SendMessage("OnTriggerEnter", me);
					}
					else if (!overlaps) body.inside.Remove(c);
				}
			}
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>GUI space has its origin top left and goes through the matrix to the screen.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>Draws the button; true in the frame of a click inside it.</summary>
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Vector3 corner = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 size = matrix.MultiplyVector(new Vector3(position.width, position.height, 0));
			var onScreen = new Rect(corner.x, Screen.height - corner.y - size.y, size.x, size.y);
			Engine.buttons.Add((image, onScreen));
			return Input.fire && onScreen.Contains(Input.mousePosition);
		}
	}
}
