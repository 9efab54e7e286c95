using System;
using System.IO;
using Google2u;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's scripts joined as a scene joins them, played by the engine stand-in's frames.
public class GameTests
{
	public GameTests ()
	{
		Engine.Reset();
		DisableDestroy.isAudioOn = false;
	}

	/// <summary>
	/// Rounds to whole frames: 0.55 s gives 33.5, so 33 frames, and 0.1 s gives 6.
	/// </summary>
	static void Run (float seconds)
	{
		for (int i = (int)(seconds * 60f + 0.5f); i > 0; i--)
			Engine.Frame(1f / 60f);
	}

	[Fact]
	public void CameraSwaysWithinItsAmountForEver ()
	{
		Transform camera = new GameObject("Main Camera").AddComponent<CameraSway>().transform;
		Vector3 p = camera.position;
		for (int i = 0; i < 400; i++)
		{
			// On each of 400 frames, the sway stays within 0.01 of the origin on every axis.
			Assert.True(Math.Abs(p.x) <= 0.01f && Math.Abs(p.y) <= 0.01f && Math.Abs(p.z) <= 0.01f);
			Engine.Frame(1f / 60f);
			// The old p is read before the assignment, so this checks that the position moved in
			// this frame and keeps the new one for the next check.
			Assert.NotEqual(p, p = camera.position);
		}
	}

	static AudioSource Music ()
	{
		GameObject music = new GameObject("Music");
		music.AddComponent<DisableDestroy>();
		return music.AddComponent<AudioSource>();
	}

	[Fact]
	public void FirstMusicLastsAndLaterCopiesGo ()
	{
		AudioSource first = Music();
		Engine.Frame(0.1f);
		// LoadLevel destroys every object that was not kept. The list holding only the first
		// object shows that it survived and that the copy made after the load was removed in the
		// next frame without playing.
		Application.LoadLevel("puzzle");
		AudioSource copy = Music();
		Engine.Frame(0.1f);
		Assert.True(first.isPlaying);
		Assert.Single(first.played);
		Assert.Equal(new[] { first.gameObject }, Engine.objects);
		Assert.Empty(copy.played);
	}

	[Fact]
	public void RowReadsColumnsAndLogsBadParts ()
	{
		// The empty part of the position is skipped, the three-part colour gets alpha 255 and the
		// name is trimmed.
		MagicCircle_DataRow row = new MagicCircle_DataRow("1", "1,,2.5,3", "255,128,0", "1,2,3,4", " circle ");
		Assert.Equal("(1.0, 2.5, 3.0)", row[0]);
		Assert.Equal("RGBA(255, 128, 0, 255)", row.GetStringData("unfitColor"));
		Assert.Equal("RGBA(1, 2, 3, 4)", row.GetStringDataByIndex(2));
		Assert.Equal("circle", row.GetStringData("objectName"));
		Assert.StartsWith("{fitPosition : (1.0, 2.5, 3.0)} {unfitColor : RGBA(255, 128, 0, 255)}", row.ToString());
		StringWriter errors = new StringWriter();
		// Debug.LogError writes to Console.Error, so the row's errors are captured here.
		Console.SetError(errors);
		// Green 300 and blue x both come out as 0, and the log names 300 as parameter 1.
		row = new MagicCircle_DataRow("2", "0,0,0", "255,300,x", "0,0,0", "c");
		Assert.Equal("RGBA(255, 0, 0, 255)", row[1]);
		Assert.Equal("RGBA(0, 0, 0, 255)", row[2]);
		Assert.Contains("Component: 300 parameter 1", errors.ToString());
		// A position with two parts gets z 0 and logs the count error.
		Assert.Equal("(1.0, 2.0, 0.0)", new MagicCircle_DataRow("3", "1,2", "0,0,0", "0,0,0", "c")[0]);
		Assert.Contains("Incorrect number of parameters for Vector3 in 1,2", errors.ToString());
	}

	static SpriteRenderer Label (bool startVisible)
	{
		GuideFade fade = new GameObject("Guide").AddComponent<GuideFade>();
		fade.startVisible = startVisible;
		fade.firstVisibleTime = fade.fadeTime = 1f;
		fade.fadeLength = fade.visibleTime = 0.5f;
		return fade.gameObject.AddComponent<SpriteRenderer>();
	}

	[Fact]
	public void GuideLabelFadesOutStaysHiddenAndComesBack ()
	{
		SpriteRenderer label = Label(true);
		// Starting visible, the label is fully shown at 0.9 s, nearly clear at 2.15 s and still at
		// 2.95 s, and above 0.95 again at 4.15 s.
		Run(0.9f);
		Assert.Equal(1f, label.color.a);
		Run(1.25f);
		Assert.True(label.color.a < 0.05f);
		Run(0.8f);
		Assert.True(label.color.a < 0.05f);
		Run(1.2f);
		Assert.True(label.color.a > 0.95f);
		// A label that starts hidden is about half faded in after 0.5 s.
		label = Label(false);
		Run(0.5f);
		Assert.InRange(label.color.a, 0.4f, 0.6f);
	}

	[Fact]
	public void LevelButtonFadesToBlackThenLoadsItsLevel ()
	{
		GameObject button = new GameObject("Level 1");
		button.AddComponent<LevelButton>().levelName = "puzzle";
		// One frame runs Start before the click, as a scene's first frame would.
		Engine.Frame(1f / 60f);
		button.SendMessage("OnMouseDown");
		SpriteRenderer fade = iTween.CameraFadeAdd().GetComponent<SpriteRenderer>();
		// After 33 frames the level is not loaded yet and the punch has swung the scale past 1.
		// Six frames later the level is loaded under a fade above 0.95.
		Run(0.55f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(button.transform.localScale.x > 1f);
		Run(0.1f);
		Assert.Equal("puzzle", Application.loadedLevelName);
		Assert.True(fade.color.a > 0.95f);
	}

	[Fact]
	public void ClickOnTitleOpensLevelSelectOnce ()
	{
		GameObject text = new GameObject("Title"), level = new GameObject("Level 1");
		level.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		LevelManager manager = new GameObject("Level Manager").AddComponent<LevelManager>();
		manager.text = text;
		manager.levels = new[] { level };
		Engine.Frame(1f / 60f);
		// One click hides the title and scales the level toward 1, which it reaches by 1.05 s.
		Input.mouseButtonsDown[0] = true;
		Run(0.5f);
		Assert.False(text.activeSelf);
		Assert.InRange(level.transform.localScale.x, 0.2f, 0.9f);
		Run(0.55f);
		Assert.Equal(new Vector3(1f, 1f, 1f), level.transform.localScale);
		// After the scale is reset to 0.5, a second click changes nothing, so the level select
		// opens only once.
		level.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Input.mouseButtonsDown[0] = true;
		Run(1.1f);
		Assert.Equal(0.5f, level.transform.localScale.x);
	}

	/// <summary>
	/// Builds the puzzle scene's objects with two pieces to place and runs one frame so that
	/// Puzzle's Start has run. The tagged camera carries the Vintage effect the tests read.
	/// </summary>
	static Puzzle PuzzleLevel (out CC_Vintage vintage)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		vintage = camera.AddComponent<CC_Vintage>();
		GameObject puzzle = new GameObject("Puzzle");
		puzzle.AddComponent<AudioSource>();
		puzzle.AddComponent<Animation>();
		Puzzle script = puzzle.AddComponent<Puzzle>();
		script.snap = new AudioClip();
		script.finished = new AudioClip();
		script.puzzleFinishCount = 2;
		Engine.Frame(1f / 60f);
		return script;
	}

	[Fact]
	public void PuzzleFadesInAndFinishesWhenAllPiecesArePlaced ()
	{
		CC_Vintage vintage;
		Puzzle puzzle = PuzzleLevel(out vintage);
		SpriteRenderer fade = iTween.CameraFadeAdd().GetComponent<SpriteRenderer>();
		// Right after Start the fade is fully black, and it is clear 1.6 s later.
		Assert.Equal(1f, fade.color.a);
		Assert.True(puzzle.GetComponent<Animation>().isPlaying);
		Run(1.6f);
		Assert.Equal(0f, fade.color.a);
		// The first piece plays only snap and leaves vintage at 0. The second plays snap, then
		// finished, and sets vintage to 1. A third still plays snap.
		puzzle.AddCount();
		Assert.Equal(0f, vintage.amount);
		puzzle.AddCount();
		puzzle.AddCount();
		Assert.Equal(new[] { puzzle.snap, puzzle.snap, puzzle.finished, puzzle.snap }, puzzle.GetComponent<AudioSource>().played);
		Assert.Equal(1f, vintage.amount);
		// The title loads between 6.9 s and 7.1 s after the finishing piece.
		Run(6.9f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void ReleasingKeyAFinishesThePuzzleAtOnce ()
	{
		CC_Vintage vintage;
		Puzzle puzzle = PuzzleLevel(out vintage);
		// Releasing A for one frame finishes the puzzle with no pieces placed.
		Input.keysUp.Add(KeyCode.A);
		Engine.Frame(1f / 60f);
		Assert.Equal(1f, vintage.amount);
	}

	/// <summary>
	/// The first touch moved left by spread onto 0 while the second stood still at 10, so the
	/// fingers were 10 - spread apart before this frame. A positive spread widens them.
	/// </summary>
	static void Pinch (float spread)
	{
		Input.touches = new[] {
			new Touch { position = new Vector2(0f, 0f), deltaPosition = new Vector2(-spread, 0f) },
			new Touch { position = new Vector2(10f, 0f) } };
		Engine.Frame(1f / 60f);
	}

	[Fact]
	public void ZoomPinchesAndWheelsWithinLimits ()
	{
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<Zoom>();
		camera.orthographic = true;
		camera.orthographicSize = 1.5f;
		// Widening by 0.2 shrinks the orthographic size from 1.5 to 1.4. Large pinches clamp it at
		// 1 and 2, and a wheel of 0.4 takes it from 2 back to 1.5.
		Pinch(0.2f);
		Assert.Equal(1.4, camera.orthographicSize, 4);
		Pinch(4f);
		Assert.Equal(1f, camera.orthographicSize);
		Pinch(-4f);
		Assert.Equal(2f, camera.orthographicSize);
		Input.mouseScrollWheel = 0.4f;
		Engine.Frame(1f / 60f);
		Assert.Equal(1.5, camera.orthographicSize, 4);
		// In perspective the pinch changes the field of view instead: narrowing by 4 takes 60 to
		// 62, and a huge one stops at 179.9.
		camera.orthographic = false;
		Pinch(-4f);
		Assert.Equal(62, camera.fieldOfView, 4);
		Pinch(-400f);
		Assert.Equal(179.9f, camera.fieldOfView);
	}
}
