// Stand-in for the Unity engine's values and built-in components, with only the members the
// scripts call: sound, animation and drawing are recorded, not played or rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y); }
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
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

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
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
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public override string ToString ()
		{
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// In this stub, isPlaying stays true once Play is called, unlike Unity, where it turns
		/// false when a clip that does not loop has ended.
		/// </summary>
		public bool isPlaying;
		// Every clip started, in order: clip for Play, the given one for PlayOneShot.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play ()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class Animation : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize = 5f, fieldOfView = 60f;
	}
}
