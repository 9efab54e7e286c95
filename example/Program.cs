// The start: does the engine's part for the game's scripts. It creates the objects that the title
// and puzzle scenes hold, with their inspector values, runs frames of simulated time, feeds input as
// a player would and prints what the objects hold at each step.
using System;
using Google2u;
using UnityEngine;

static class Program
{
	// The puzzle's magic circle rows: id; fit position; unfit colour; fit colour; object name.
	const string rows = "1;0,1.5,0;255,255,255,128;255,200,0,255; Circle A\n"
		+ "2;-1.2,-0.8,0;255,255,255;0,200,255,255;Circle B \n"
		+ "3;1.2,-0.8,0;255,255,255,128;255,0,120,255;Circle C";

	/// <summary>
	/// Name of the level whose objects were last created. Run compares it with
	/// Application.loadedLevelName to detect a load, and the loops in Main wait on it.
	/// </summary>
	static string built;
	/// <summary>
	/// Source of the first Music object ever made, kept so that each load's report shows whether it
	/// kept playing across loads.
	/// </summary>
	static AudioSource firstMusic;
	static Camera camera;
	static SpriteRenderer label;
	static GameObject text;
	static GameObject[] levels;
	static Puzzle puzzle;
	static MagicCircle_DataRow[] circles;

	static void Main ()
	{
		Application.LoadLevel("title");
		Run(0.5f);
		Vector3 sway = camera.transform.position;
		Say("title", string.Format("sway ({0:F4}, {1:F4}), size {2}, label alpha {3}, level scale {4}", sway.x, sway.y, camera.orthographicSize, label.color.a, levels[0].transform.localScale));
		// Engine.Frame clears input after one frame, so this is a single click on the title.
		Input.mouseButtonsDown[0] = true;
		Run(1.1f);
		Say("click", "title text shown " + text.activeSelf + ", level scales " + levels[0].transform.localScale + " " + levels[1].transform.localScale);
		Input.mouseScrollWheel = 0.2f;
		Run(0.1f);
		Say("mouse wheel", "size " + camera.orthographicSize);
		// Two touches 200 pixels apart, each moved 0.4 outward, so their distance grew by 0.8 this
		// frame. Like all input, they last one frame.
		Input.touches = new[] {
			new Touch { position = new Vector2(100f, 300f), deltaPosition = new Vector2(-0.4f, 0f) },
			new Touch { position = new Vector2(300f, 300f), deltaPosition = new Vector2(0.4f, 0f) } };
		Run(0.1f);
		Say("pinch apart", "size " + camera.orthographicSize);
		Run(0.8f);
		Say("guide", "label alpha " + label.color.a.ToString("F2"));
		// Delivered as the engine delivers a click on the object.
		levels[0].SendMessage("OnMouseDown");
		Run(0.3f);
		Say("level 1 clicked", "scale " + levels[0].transform.localScale + ", fade alpha " + Fade());
		// On the first frame after the button loads the level, Run creates the puzzle's objects
		// and sets built, which ends this wait.
		while (built == "title")
			Run(1f / 60f);
		Say("puzzle", "fade alpha " + Fade() + ", pieces to place " + puzzle.puzzleFinishCount);
		Run(1.6f);
		Say("faded in", "fade alpha " + Fade());
		// Each row becomes an object at its fit position and is then counted as placed. Because
		// puzzleFinishCount equals the row count, the last call finishes the puzzle.
		foreach (MagicCircle_DataRow circle in circles)
		{
			new GameObject(circle._objectName).transform.position = circle._fitPosition;
			puzzle.AddCount();
			Say("placed " + circle._objectName, "count " + puzzle.puzzleCount);
			Run(0.5f);
		}
		// The title camera was destroyed when the puzzle loaded, so the object found with this tag
		// is the puzzle's camera.
		Say("finished", "vintage amount " + GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CC_Vintage>().amount);
		Run(5f);
		Say("fading out", "fade alpha " + Fade());
		// Waits for the puzzle to load the title again after its fade out.
		while (built == "puzzle")
			Run(1f / 60f);
	}

	static string Fade ()
	{
		// CameraFadeAdd returns the existing fade object or creates a clear one, so the alpha can
		// be read before any fade has run.
		return iTween.CameraFadeAdd().GetComponent<SpriteRenderer>().color.a.ToString("F2");
	}

	static void Say (string step, string what)
	{
		// Simulated time, right-aligned to five places with two decimals, e.g. " 0.50s".
		Console.WriteLine("{0,5:F2}s {1}: {2}", Time.time, step, what);
	}

	// Runs frames; when a level is loaded, creates its objects as its scene would.
	static void Run (float seconds)
	{
		// Rounds to whole 60 Hz frames: 1.1 s gives 66.5, so 66 frames, and 1/60 s gives one.
		for (int i = (int)(seconds * 60f + 0.5f); i > 0; i--)
		{
			bool loaded = built != Application.loadedLevelName;
			// The level's objects are created before the frame, so their Start runs in that same
			// frame, as in a loaded scene.
			if (loaded)
			{
				built = Application.loadedLevelName;
				if (built == "title")
					Title();
				else
					Puzzle();
			}
			Engine.Frame(1f / 60f);
			// Reported after the frame, so the new Music object's DisableDestroy has had its
			// Start. The tests expect a later copy to be gone by then and the first source to have
			// played once.
			if (loaded)
				Say("loaded " + built, "music objects " + Engine.objects.FindAll(o => o.name == "Music").Count + ", first playing " + firstMusic.isPlaying + ", started " + firstMusic.played.Count + " time");
		}
	}

	static Camera CameraAndMusic ()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		GameObject music = new GameObject("Music");
		music.AddComponent<DisableDestroy>();
		AudioSource source = music.AddComponent<AudioSource>();
		if (firstMusic == null)
			firstMusic = source;
		return camera.AddComponent<Camera>();
	}

	static void Title ()
	{
		camera = CameraAndMusic();
		camera.orthographic = true;
		camera.orthographicSize = 1.5f;
		camera.gameObject.AddComponent<Zoom>();
		camera.gameObject.AddComponent<CameraSway>();
		text = new GameObject("Title Text");
		GameObject guide = new GameObject("Guide Label");
		label = guide.AddComponent<SpriteRenderer>();
		GuideFade fade = guide.AddComponent<GuideFade>();
		fade.startVisible = true;
		fade.firstVisibleTime = fade.fadeTime = fade.visibleLength = 1f;
		fade.fadeLength = fade.visibleTime = 0.5f;
		LevelManager manager = new GameObject("Level Manager").AddComponent<LevelManager>();
		manager.text = text;
		manager.levels = levels = new GameObject[2];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = new GameObject("Level " + (i + 1));
			// Buttons start at a tenth of full size, and the tests show that LevelManager scales
			// them to 1 after the click.
			levels[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			levels[i].AddComponent<LevelButton>().levelName = "puzzle";
		}
	}

	static void Puzzle ()
	{
		// The puzzle's camera carries the Vintage effect, whose amount finishing the puzzle raises
		// to 1.
		CameraAndMusic().gameObject.AddComponent<CC_Vintage>();
		GameObject board = new GameObject("Puzzle");
		// Puzzle's clips are recorded on this AudioSource and its Animation is started, so both
		// are added before the first frame runs its Start.
		board.AddComponent<AudioSource>();
		board.AddComponent<Animation>();
		puzzle = board.AddComponent<Puzzle>();
		puzzle.snap = new AudioClip();
		puzzle.finished = new AudioClip();
		string[] lines = rows.Split('\n');
		circles = new MagicCircle_DataRow[lines.Length];
		for (int i = 0; i < lines.Length; i++)
		{
			string[] columns = lines[i].Split(';');
			circles[i] = new MagicCircle_DataRow(columns[0], columns[1], columns[2], columns[3], columns[4]);
			Say("row", circles[i].ToString());
		}
		// Three rows, so the third AddCount finishes the puzzle.
		puzzle.puzzleFinishCount = circles.Length;
	}
}
