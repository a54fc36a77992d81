/*
 * Plays a timed story panel: the background fades in over 1 s, the land and then the horse slide
 * into place for 0.5 s each, the scene holds 3 s, everything fades out over 1 s, and after 2 more
 * seconds the menu scene loads.
 */
using UnityEngine;
using System.Collections;

public class TweenStory4 : MonoBehaviour 
{
	public GameObject goLand;
	public GameObject goBg;
	public GameObject goHorse;

	private void Start()
	{
		StartCoroutine(FadeIn());
	}

	private IEnumerator FadeIn()
	{
		iTween.FadeTo(goBg, 1f, 1f);
		yield return new WaitForSeconds(1);
		iTween.MoveTo(goLand, iTween.Hash("y", -3.813902f, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(goHorse, iTween.Hash("x", -1.387071f, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(FadeOut());
	}

	private IEnumerator FadeOut()
	{
		// The 3 s wait holds the finished panel before the fade; the 2 s wait below lets the 1 s
		// fades finish.
		yield return new WaitForSeconds(3);
		iTween.FadeTo(goBg, 0f, 1f);
		iTween.FadeTo(goLand, 0f, 1f);
		iTween.FadeTo(goHorse, 0f, 1f);

		yield return new WaitForSeconds(2);
		Application.LoadLevel(Literals.SCENE_MENU);
	}
}
