// Replacement for the iTween tween library (outside code that no registry serves), written from its
// callers, with only the members they call. Each tween is a coroutine of an iTween component added to
// its target, so it advances with the engine's frames and stops with its object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static GameObject cameraFade;
	static System.Random random = new System.Random();

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves the position by at most x, y and z around where it stood, less as time runs out.
	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 start = transform.position, amount = Amount(args);
		Tween(target, args, p => transform.position = start + new Vector3(amount.x * Random(), amount.y * Random(), amount.z * Random()) * (1f - p));
	}

	// Swings the scale out by x, y and z and back to where it was.
	public static void PunchScale (GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 start = transform.localScale, amount = Amount(args);
		Tween(target, args, p => transform.localScale = start + amount * (p < 1f ? MathF.Sin(MathF.PI * p) : 0f));
	}

	// Eases the scale to x, y and z with easeInOutExpo, the ease every caller asks for.
	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 start = transform.localScale, end = Amount(args);
		Tween(target, args, p => transform.localScale = start + (end - start) * (p < 1f ? EaseInOutExpo(p) : 1f));
	}

	// The screen-covering fade, clear at first; one at a time.
	public static GameObject CameraFadeAdd ()
	{
		if (!cameraFade)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
		}
		return cameraFade;
	}

	public static void CameraFadeTo (float amount, float time)
	{
		SpriteRenderer fade = cameraFade.GetComponent<SpriteRenderer>();
		float from = fade.color.a;
		Tween(cameraFade, Hash("time", time), p => fade.color = new Color(0f, 0f, 0f, Mathf.Lerp(from, amount, p)));
	}

	public static void CameraFadeFrom (float amount, float time)
	{
		cameraFade.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, amount);
		CameraFadeTo(0f, time);
	}

	static Vector3 Amount (Hashtable args)
	{
		return new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
	}

	static float Random ()
	{
		return (float)random.NextDouble() * 2f - 1f;
	}

	static float EaseInOutExpo (float p)
	{
		return p < 0.5f ? MathF.Pow(2f, 20f * p - 10f) / 2f : 1f - MathF.Pow(2f, 10f - 20f * p) / 2f;
	}

	static void Tween (GameObject target, Hashtable args, Action<float> apply)
	{
		target.AddComponent<iTween>().StartCoroutine(Run((float)args["time"], (args["loopType"] as string) == "loop", apply));
	}

	// Applies the share of time passed, once a frame, ending at 1; loopType "loop" starts again for ever.
	static IEnumerator Run (float time, bool loop, Action<float> apply)
	{
		do
		{
			for (float t = 0f; t < time; t += Time.deltaTime)
			{
				apply(t / time);
				yield return null;
			}
			apply(1f);
		}
		while (loop);
	}
}
