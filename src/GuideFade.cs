using UnityEngine;
using System.Collections;

public class GuideFade : MonoBehaviour {
	
	//Determines whether the label starts off visible
	public bool startVisible;
	
	//Determines how long the label will stay visible before it first fades
	public float firstVisibleTime;
	
	//Determines when the fading will happen
	public float fadeStartTime;
	
	//Determines how long the label will last fading away
	public float fadeTime;
	
	//Determines how long after the fading stops should the label stay invisible
	public float fadeLength;
	
	//Determines how long the label will stay invisible before it fades back in
	public float visibleTime;
	
	//Determines how long after the label becomes visible again should the fading stop
	public float visibleLength;
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine(Fade());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
		
	
	}
	
	/// <summary>
	/// Runs once through: optional visible hold, fade out, stay hidden, fade back in over one
	/// second.
	/// </summary>
	IEnumerator Fade()
	{
		
		//Makes the object show for a certain amount of time when the object first appears
		if (startVisible == true)
		{
			// Only a label that starts visible waits first; otherwise the fade-out begins at once.
			yield return new WaitForSeconds(firstVisibleTime);
		}
		
		//This fades the text out using intervals of time 
		StartCoroutine(FadeTo(0.0f, fadeTime));
		
		//The object fades out
		yield return new WaitForSeconds(fadeTime + fadeLength);
		
		//The label stays invisible
		yield return new WaitForSeconds(visibleTime);
		
		//The label fades back in
		StartCoroutine(FadeTo(1.0f, 1.0f));
		
		//Label is visible for a certain amount of time
		yield return new WaitForSeconds(visibleLength);
		
	}
	
	
	/// <summary>
	/// Lerps alpha from its current value to aValue over aTime seconds, resetting colour to white
	/// each frame.
	/// </summary>
	IEnumerator FadeTo(float aValue, float aTime)
	{
			//Stores the starting alpha used by the Lerp function
			float alpha = GetComponent<SpriteRenderer>().color.a;
		
			//Checks the frame rate and depending on it fades the label in or out
			//This isn't really important but it makes sure that the fade runs smoothly on 
			//different computers with different frame rates
			for(float t=0.0f;t<1.0f;t+=Time.deltaTime/aTime)
			{
				Color newColor = new Color(1.0f, 1.0f, 1.0f, Mathf.Lerp(alpha, aValue, t));
				GetComponent<SpriteRenderer>().color = newColor;
				yield return null;
			}
	}
}
