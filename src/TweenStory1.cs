/*
 * Slides story parts into view one by one, then fades them out. After a two-second delay, the
 * coroutine advances index through MoveNext every timerNext seconds. Once all parts are shown, it
 * waits timerHide and fades them in reverse order.
 */
using UnityEngine;
using System.Collections;

public class TweenStory1 : MonoBehaviour {

	public GameObject[] goParts;
	int index;
	float[] posY;

	public float timerNext = 0.5f, timerHide = 1f;

	void Start ()
	{
		GetPosY ();
		StartCoroutine (ShowStory1 ());
	}

	void GetPosY ()
	{
		// Starting heights are recorded so MoveBack can return a part to where it began.
		posY = new float[goParts.Length];
		for (int i = 0; i < goParts.Length; i++) {
			posY[i] = goParts[i].transform.position.y;
		}
	}

	IEnumerator ShowStory1 ()
	{
		yield return new WaitForSeconds (2f);
		while (index < goParts.Length) {
			yield return new WaitForSeconds (timerNext);
			MoveNext ();
		}
		yield return new WaitForSeconds (timerHide);
		StartCoroutine (FadeOut ());
	}

	IEnumerator HideStory1 ()
	{
		while (index > 0) {
			yield return new WaitForSeconds (0.5f);
			MoveBack ();
		}
	}

	void MoveNext ()
	{
		if (index < goParts.Length) {
			// The fourth part stops at a lower fixed height, and every other part moves to y 0.
			if (index == 3) {
				iTween.MoveTo (goParts [index], iTween.Hash ("y", -3.431229f, "time", 0.5f));
			} else {
				iTween.MoveTo (goParts [index], iTween.Hash ("y", 0f, "time", 0.5f));
			}
			index++;
		}
	}

	void MoveBack ()
	{
		if (index > 0) {
			index--;
			iTween.MoveTo (goParts [index], iTween.Hash ("y", posY[index], "time", 0.5f));
		}
	}

	IEnumerator FadeOut ()
	{
		// The loop walks index back to 0, fading the last part first.
		while (index > 0) {
			index--;
			iTween.FadeTo(goParts[index], 0f, 1f);
		}
		yield return null;
	}
}
