using UnityEngine;

public class CameraSway : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Loops a three-second shake of 0.01 units on every axis, giving a slow, small sway.
		iTween.ShakePosition(gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "z", 0.01f, "loopType", "loop", "time", 3.0f));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
