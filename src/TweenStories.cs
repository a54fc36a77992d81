/*
 * Plays the story slides as a timed coroutine after fading the tint out. In each step the caption
 * switches to the next text object, and after a configurable wait the story image switches too.
 * Five caption objects and four images are used.
 */
using UnityEngine;
using System.Collections;

public class TweenStories : MonoBehaviour {

	public GameObject[] goStories;
	public GameObject[] goStoriesText;
	public GameObject goTint;

	public float waitTimer1;
	public float waitTimer2;
	public float waitTimer3;

	void Start ()
	{
		iTween.FadeTo (goTint, 0f, 1f);
		StartCoroutine (SwitchStories ());
	}

	IEnumerator SwitchStories ()
	{
		yield return new WaitForSeconds (3f);
		goStoriesText [0].SetActive (false);
		goStoriesText [1].SetActive (true);

		// Each image change comes waitTimer after the caption change. For example, with waitTimer1
		// 2, the second image appears at 5 s.
		yield return new WaitForSeconds (waitTimer1);
		goStories [0].SetActive (false);
		goStories [1].SetActive (true);

		yield return new WaitForSeconds (3f);
		goStoriesText [1].SetActive (false);
		goStoriesText [2].SetActive (true);

		yield return new WaitForSeconds (waitTimer2);
		goStories [1].SetActive (false);
		goStories [2].SetActive (true);

		yield return new WaitForSeconds (3f);
		goStoriesText [2].SetActive (false);
		goStoriesText [3].SetActive (true);

		yield return new WaitForSeconds (waitTimer3);
		goStories [2].SetActive (false);
		goStories [3].SetActive (true);

		yield return new WaitForSeconds (3f);
		goStoriesText [3].SetActive (false);
		goStoriesText [4].SetActive (true);
	}
}
