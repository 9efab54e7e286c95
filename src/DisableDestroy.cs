/*
 * Keeps one audio object playing across scene loads; later copies see the static flag and destroy
 * themselves.
 */
using UnityEngine;

public class DisableDestroy : MonoBehaviour {

	public static bool isAudioOn = false;
	
	void Start () {
	
		if (!isAudioOn)
		{
			DontDestroyOnLoad(gameObject);
			GetComponent<AudioSource>().Play();
			isAudioOn = true;
		}
		else
		{
			Destroy(gameObject);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
	
	}
}
