// Stand-in for the Unity engine's own part: the scene, its frame loop, the clock, input, level
// loading and the console. The host (the example or a test) creates objects, sets input and calls
// Engine.Frame; frames are simulated, nothing waits in real time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();

		// One frame: Start once for each new behaviour, Update of active objects, then due Invokes
		// and coroutines. Input set for this frame is cleared after it.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && !b.destroyed)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (!b.destroyed)
					b.Call("Update");
			foreach (MonoBehaviour b in behaviours)
				b.Resume();
			Input.Clear();
		}

		// An empty scene and clock, as when the engine starts.
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray())
				Object.Destroy(o);
			Time.time = 0f;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Input.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
		public static int frameCount;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Destroys what DontDestroyOnLoad did not keep; the host then creates the level's objects.
		public static void LoadLevel (string name)
		{
			foreach (GameObject o in Engine.objects.ToArray())
				if (!o.kept)
					Object.Destroy(o);
			loadedLevelName = name;
		}
	}

	public enum KeyCode
	{
		A = 97
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	// The host sets these for the next frame.
	public static class Input
	{
		public static bool[] mouseButtonsDown = new bool[3];
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static float mouseScrollWheel;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetMouseButtonDown (int button)
		{
			return mouseButtonsDown[button];
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static float GetAxis (string axisName)
		{
			return axisName == "Mouse ScrollWheel" ? mouseScrollWheel : 0f;
		}

		internal static void Clear ()
		{
			mouseButtonsDown = new bool[3];
			keysUp.Clear();
			touches = new Touch[0];
			mouseScrollWheel = 0f;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void LogError (object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}
}
