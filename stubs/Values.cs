// Stand-in for the Unity engine: its value types and static services (time, screen, levels, saved
// settings, randomness, input, log), with only the members that the game's scripts call and the
// few that the start needs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, unlike Unity, which throws
		/// IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float sqrMagnitude => x * x + y * y + z * z;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns about z, then x, then y, in degrees.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion about(float degrees, float ax, float ay, float az)
			{
				float h = degrees * (float) Math.PI / 360, s = (float) Math.Sin(h);
				return new Quaternion(ax * s, ay * s, az * s, (float) Math.Cos(h));
			}
			return about(y, 0, 1, 0) * about(x, 1, 0, 0) * about(z, 0, 0, 1);
		}

		public static Quaternion Euler(Vector3 angles) => Euler(angles.x, angles.y, angles.z);

		/// <summary>The turns that Euler takes, read back from the rotation, in 0 to 360 degrees.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float degrees(double radians) => ((float) (radians * 180 / Math.PI) + 360) % 360;
				return new Vector3(
					degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
					degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Matrix4x4
	{
		Vector3 translation, scale;
		Quaternion rotation;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, rotation = q, scale = s };
		public Vector3 MultiplyPoint(Vector3 point) => translation + MultiplyVector(point);
		public Vector3 MultiplyVector(Vector3 vector) => rotation * Vector3.Scale(scale, vector);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float) Math.Floor(f);
		public static float Round(float f) => (float) Math.Round(f);
	}

	/// <summary>One generator for the game; setting the seed makes its draws repeat.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random();
		static int seedValue;

		public static int seed
		{
			get => seedValue;
			set
			{
				seedValue = value;
				generator = new System.Random(value);
			}
		}

		public static float value => (float) generator.NextDouble();
		/// <summary>
		/// Draws lie from min up to but not including max here, since value comes from NextDouble;
		/// Unity's float Range can also return max.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * value;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are plain settable fields fixed at 1920 by 1080 in this stub, while
		/// Unity's Screen reports the real display and gives them no setter.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevelAsync(int index) => Engine.Load(index);
		public static void LoadLevelAsync(string levelName) => Engine.Load(Engine.scenes.FindIndex(s => s.name == levelName));
	}

	/// <summary>Saved settings; they live as long as the program.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the player did in this frame, as the start fed it.</summary>
	public static class Input
	{
		internal static bool fire;
		internal static KeyCode? keyUp;
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		/// <summary>
		/// Any button name but Fire1 reads as not pressed here; Unity throws an ArgumentException
		/// for a button that is not set up in the input manager.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire;
	}
}
