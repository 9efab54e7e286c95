using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	//Declaring a string that determines which level the button will load
	public string levelName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Bounce, fade and load share 0.6 seconds so the scene changes as the screen turns fully
		// dark.
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "z", 0.6f, "easeType", "easeInOutExpo", "time", 0.6f));
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.0f, 0.6f);
		// Invoke delays the load until the fade finishes; the name must match the method below.
		Invoke("LoadLevel", 0.6f);
	}
	
	void LoadLevel()
		{
			Application.LoadLevel(levelName);
		}
}
