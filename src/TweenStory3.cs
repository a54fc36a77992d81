/*
 * Fades the background and character in over two seconds. Five seconds after the fade-in starts,
 * it fades both out over one second and deactivates goParti.
 */
using UnityEngine;
using System.Collections;

public class TweenStory3 : MonoBehaviour {

	public GameObject goEvil, goBg, goParti;

	void Start ()
	{
		StartCoroutine (FadeIn ());
	}

	IEnumerator FadeIn ()
	{
		iTween.FadeTo (goBg, 1f, 2f);
		iTween.FadeTo (goEvil, 1f, 2f);

		yield return new WaitForSeconds (5f);

		StartCoroutine (FadeOut ());
	}

	IEnumerator FadeOut ()
	{
		iTween.FadeTo (goBg, 0f, 1f);
		iTween.FadeTo (goEvil, 0f, 1f);
		goParti.SetActive (false);
		yield return null;
	}
}
