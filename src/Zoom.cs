using UnityEngine;

public class Zoom : MonoBehaviour
{
	public float perspectiveZoomSpeed = 0.5f; // Perspective Zoom speed in Pinch mode
	public float orthoZoomSpeed_Pinch = 0.5f; // Orthographic Zoom speed in Pinch mode
	public float orthoZoomMin = 1.0f; // Orthographic Zoom's Min Value
	public float orthoZoomMax = 2.0f; // Orthographic Zoom's Max Value

	public float orthoZoomSpeed_Mousewheel = 1.25f; // Orthographic Zoom speed in Mousewheel

	void Update()
	{
		// Pinch Mode
		if (Input.touchCount == 2) 
		{
			// get current touch positions

			Touch tZero = Input.GetTouch(0);
			Touch tOne = Input.GetTouch(1);
			// get touch position from the previous frame
			Vector2 tZeroPrevious = tZero.position - tZero.deltaPosition;
			Vector2 tOnePrevious = tOne.position - tOne.deltaPosition;

			// Finger spread last frame versus now; spreading apart gives a negative delta and
			// zooms in.
			float oldTouchDistance = (tZeroPrevious - tOnePrevious).magnitude;
			float currentTouchDistance = (tZero.position - tOne.position).magnitude;

			// get offset value
			float deltaDistance = oldTouchDistance - currentTouchDistance;
				
			if (GetComponent<Camera>().orthographic) 
			{
				GetComponent<Camera>().orthographicSize += deltaDistance * orthoZoomSpeed_Pinch;
				GetComponent<Camera>().orthographicSize = Mathf.Clamp (GetComponent<Camera>().orthographicSize, orthoZoomMin, orthoZoomMax);
			} 
			else 
			{
				GetComponent<Camera>().fieldOfView += deltaDistance * perspectiveZoomSpeed;
				// Keeps the field of view strictly between 0 and 180 degrees.
				GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
			}
		}

		// Mousewheele Mode
		GetComponent<Camera>().orthographicSize = Mathf.Clamp (GetComponent<Camera>().orthographicSize - Input.GetAxis ("Mouse ScrollWheel") * orthoZoomSpeed_Mousewheel, orthoZoomMin, orthoZoomMax);

	}
}
