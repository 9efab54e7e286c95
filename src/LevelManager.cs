using UnityEngine;

public class LevelManager : MonoBehaviour {

	//Declaring an enumerator that defines the different game modes
	public enum LevelMode 
	{
		Title, LevelSelect
	}
	public LevelMode levelmode;
	
	//An array containing all the levels that will appear on the level select
	public GameObject[] levels;
	/// <summary>
	/// Title text hidden when the level select opens.
	/// </summary>
	public GameObject text;
	
	// Use this for initialization
	void Start () {
	
		//Starts on the title screen
		levelmode = LevelMode.Title;

	}
	
	// Update is called once per frame
	void Update () {
	
		//Checks if left mouse button has been pressed, than initializes "level select" mode
		if(Input.GetMouseButtonDown(0) && levelmode != LevelMode.LevelSelect)
		{
			InitializeLevelSelect();
		}
	}
	
	void InitializeLevelSelect()
	{
		//Changes the current game mode to level select
		levelmode = LevelMode.LevelSelect;
	
		//Disables the text on the title screen and makes the levels grow from nothing to their normal size
		text.SetActive(false);
			
		// Each level object is assumed to start at a smaller scale and grows to full size over one
		// second.
		for(int i=0; i<levels.Length; i++)
		{
			iTween.ScaleTo(levels[i], iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "easeType", "easeInOutExpo", "time", 1.0f));
		}
	}
}
