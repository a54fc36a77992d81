/*
 * Sets the camera's orthographic size in Awake by matching the screen aspect ratio against six
 * fixed ratios.
 */
using UnityEngine;

public class StoreCamSize : MonoBehaviour {

	float aspect3by2Ratio = 3f / 2f; 							
	float aspect4By3Ratio = 4f / 3f;	
	float aspect5by4Ratio = 5f / 4f; 
	
	float aspect5by3Ratio = 5f / 3f;							
	float aspect16By9Ratio = 16f / 9f;	
	float aspect16By10Ratio = 16f / 10;

	float CameraSize3by2 = 4.6f;
	float CameraSize4by3 = 5f;
	float CameraSize5by3 = 4f;
	float CameraSize5by4 = 5.3f;
	
	float CameraSize16by9 = 4f;
	float CameraSize16by10 = 4.4f;

	void Awake ()
	{
		float scrRatio = (float)Screen.width / Screen.height;
		// Ratios are compared as truncated hundredths. For example, 1920x1080 gives 1.777…, which
		// becomes 177, and 16/9 also gives 177, so the 16:9 size is used.
		int finalRatio = (int)(scrRatio * 100f);
		
		// A ratio that matches none of these checks leaves the camera size unchanged.
		if (finalRatio == (int)(aspect3by2Ratio * 100f)) {
			camera.orthographicSize = CameraSize3by2;
		}
		
		if (finalRatio == (int)(aspect4By3Ratio * 100f)) {
			camera.orthographicSize = CameraSize4by3;
		}
		
		if (finalRatio == (int)(aspect5by3Ratio * 100f)) {
			camera.orthographicSize = CameraSize5by3;
		}
		
		if (finalRatio == (int)(aspect5by4Ratio * 100f)) {
			camera.orthographicSize = CameraSize5by4;
		}
		
		if (finalRatio == (int)(aspect16By9Ratio * 100f)) {
			camera.orthographicSize = CameraSize16by9;
		}
		
		if (finalRatio == (int)(aspect16By10Ratio * 100f)) {
			camera.orthographicSize = CameraSize16by10;
		}
	}
}
