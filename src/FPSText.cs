/*
 * Shows a frames-per-second reading on this object's TextMesh, updated once per second.
 */
using UnityEngine;
using System.Collections;

public class FPSText : MonoBehaviour
{
	private TextMesh tm;

	private void Awake()
	{
		
	}

	private void Start()
	{
		tm = GetComponent<TextMesh>();
		StartCoroutine(FPS());
	}

	private IEnumerator FPS()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			// Uses only the last frame's duration, not an average: a deltaTime of 0.02 gives 50.
			int fps = (int)(1f/Time.deltaTime);
			tm.text = "FPS : " + fps;
		}
	}
}
