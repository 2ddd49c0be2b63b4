// Stand-in for the Unity engine's value types and the components the scripts use: plain data, no
// rendering, sound or physics. A Quaternion holds its rotation as Euler angles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
	}

	/// <summary>
	/// Unlike Unity's Quaternion, which stores x, y, z and w, this one holds only Euler angles.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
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

		public static Color black => new Color (0, 0, 0, 1);

		public static Color Lerp (Color from, Color to, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class Animator : Behaviour
	{
		private Dictionary<string, int> integers = new Dictionary<string, int> ();

		public int GetInteger (string name) => integers.GetValueOrDefault (name);

		public void SetInteger (string name, int value) => integers[name] = value;
	}

	public class CharacterController : Component
	{
	}

	public class Material : Object
	{
		public Material (string name) => this.name = name;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The seconds are ignored here; in Unity, a coroutine yielding this waits that long.
		/// </summary>
		public WaitForSeconds (float seconds)
		{
		}
	}
}
