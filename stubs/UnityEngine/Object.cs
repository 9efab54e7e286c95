// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with only the members that the scripts, the iTween replacement, the example and
// the tests call. Engine.Frame runs them; nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
				return;
			Engine.objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			obj.kept = true;
		}

		// As in the engine, a destroyed object counts as false.
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		// Calls the method on every behaviour of the object, as the engine delivers OnMouseDown.
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b)
					b.Call(methodName);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		// Runs the body at once up to its first yield; Resume carries it on in later frames.
		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (Step(r))
				routines.Add(r);
		}

		public void Invoke (string methodName, float time)
		{
			StartCoroutine(CallLater(methodName, time));
		}

		IEnumerator CallLater (string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		// Finds the method by name, private ones too, as the engine does.
		internal void Call (string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		bool Step (Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}

		// The coroutines due this frame: a yield of null waits one frame, WaitForSeconds its time.
		internal void Resume ()
		{
			foreach (Routine r in routines.ToArray())
				if (!destroyed && r.frame < Time.frameCount && r.resumeAt <= Time.time && !Step(r))
					routines.Remove(r);
		}
	}
}
