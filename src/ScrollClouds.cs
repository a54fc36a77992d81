/*
 * Drifts each object in goScrollObj left at its own random speed. Once an object passes limitX it
 * wraps back to the right and gets a fresh speed.
 */
using UnityEngine;

public class ScrollClouds : MonoBehaviour {

	public GameObject[] goScrollObj;
	public float[] speedObj;

	public float speedMax = 2f;
	public float speedMin = 0.5f;

	public float limitX = -15f;

	 void Start () {
		RandomSpeed ();
	}

	void RandomSpeed ()
	{
		if (goScrollObj.Length > 0) {
			// Speeds are indexed in step with goScrollObj, one per object.
			speedObj = new float[goScrollObj.Length];
			for (int i = 0; i < speedObj.Length; i++) {
				speedObj [i] = Random.Range (speedMin, speedMax);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		ScrollObjects ();
	}

	/// <summary>
	/// Speeds are taken from x, so clouds drift left.
	/// </summary>
	void ScrollObjects ()
	{
		int i = 0;
		foreach (GameObject obj in goScrollObj) {
			Vector3 posObj = obj.transform.position;
			posObj.x -= speedObj [i] * Time.deltaTime;
			if (posObj.x < limitX) {
				// Wraps to the mirrored position: with limitX -15, an object crossing x -15
				// reappears at x 15.
				posObj.x = -limitX;
				speedObj [i] = Random.Range (speedMin, speedMax);
			}
			obj.transform.position = posObj;
			i++;
		}
	}
}
