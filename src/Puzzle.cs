/*
 * Counts placed pieces with a snap sound. When the count reaches puzzleFinishCount, or A is
 * released, it plays the finish sound, sets the camera's vintage amount, punches the scale, fades
 * out and loads "title".
 */
using UnityEngine;
using System.Collections;

public class Puzzle : MonoBehaviour {

	public int puzzleCount;
	public int puzzleFinishCount;
	public AudioClip snap;
	public AudioClip finished;
	
	void  Start (){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 1.5f);
		GetComponent<Animation>().Play();
	}

	void  Update (){
		if (Input.GetKeyUp (KeyCode.A)) {
			StartCoroutine(PuzzleFinished());
		}
	}

	public void AddCount() {
		GetComponent<AudioSource>().PlayOneShot(snap);
		puzzleCount ++;
		// Equality fires the finish only at the exact target, so it cannot repeat as the count
		// grows.
		if (puzzleCount == puzzleFinishCount) {
			StartCoroutine(PuzzleFinished());
		}
	}

	IEnumerator PuzzleFinished (){
		GetComponent<AudioSource>().PlayOneShot(finished);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CC_Vintage>().amount = 1f;
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "z", 0.5f, "time", 5.0f));
		// This wait matches the 5-second punch, so the fade starts after it ends.
		yield return new WaitForSeconds (5.0f);
		iTween.CameraFadeTo(1f, 2f);
		yield return new WaitForSeconds (2.0f);
		Application.LoadLevel("title");
	}
}
