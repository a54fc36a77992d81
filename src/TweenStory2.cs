/*
 * Animates the second story scene. The inner wall rises and the character slides in. Then the
 * walls and character are scaled to zoom the view out, and everything fades. ZoomOut and ZoomOut2
 * scale toward scaleYag and the full wall size, while ZoomIn and ZoomIn2 restore the scales
 * recorded by FindScale. Each zoom runs in two stages separated by waitTimer: inner wall and
 * character first, outer wall second.
 */
using UnityEngine;
using System.Collections;

public class TweenStory2 : MonoBehaviour {

	public GameObject goYag, goWallIn, goWallOut;
	int index;

	public float timerYag, timerWallIn, timerWallOut, waitTimer;
	public float scaleWallOutX, scaleWallOutY, 
				scaleWallInX, scaleWallInY, 
				scaleYagZoom;
	public float scaleWallX = 18.2f, scaleWallY = 10.24f;
	float scaleYag = 1f;

	void Start ()
	{
		// Scales are captured before any tween changes them, so FindScale runs before the
		// coroutine starts.
		FindScale ();
		StartCoroutine (MoveStory2 ());
	}

	void FindScale ()
	{
		// Inspector values for these five fields are replaced here by the objects' current scales.
		scaleWallOutX = goWallOut.transform.localScale.x;
		scaleWallOutY = goWallOut.transform.localScale.y;
		scaleWallInX = goWallIn.transform.localScale.x;
		scaleWallInY = goWallIn.transform.localScale.y;
		scaleYagZoom = goYag.transform.localScale.x;
	}

	IEnumerator MoveStory2 ()
	{
		iTween.MoveTo (goWallIn, iTween.Hash ("y", 0f, "time", 0.5f, "easetype", "linear"));

		yield return new WaitForSeconds (1f);

		iTween.MoveTo (goYag, iTween.Hash ("x", 0f, "time", 1f, "easetype", "linear"));

		yield return new WaitForSeconds (1f);
		StartCoroutine (ZoomOutStory2 ());
	}

	IEnumerator ZoomOutStory2 ()
	{
		ZoomOut ();
		yield return new WaitForSeconds (waitTimer);
		ZoomOut2 ();

		// After the zoom-out, seven seconds pass before all three objects fade together over one
		// second.
		yield return new WaitForSeconds (7f);
		StartCoroutine (FadeOut ());
	}

	IEnumerator ZoomInStory2 ()
	{
		ZoomIn ();
		yield return new WaitForSeconds (waitTimer);
		ZoomIn2 ();

		yield return new WaitForSeconds (2f);
		StartCoroutine (HideStory2 ());
	}

	IEnumerator HideStory2 ()
	{
		iTween.MoveTo (goYag, iTween.Hash ("x", 20f, "time", 1f, "easetype", "linear"));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (goWallIn, iTween.Hash ("y", -20f, "time", 0.5f, "easetype", "linear"));
	}

	IEnumerator FadeOut ()
	{
		iTween.FadeTo (goYag, 0f, 1f);
		iTween.FadeTo (goWallIn, 0f, 1f);
		iTween.FadeTo (goWallOut, 0f, 1f);
		yield return null;
	}

	void ZoomOut ()
	{
		// The character goes to uniform scale 1 and y -1 over timerYag. The inner wall uses
		// timerWallIn, so the two can finish at different times.
		iTween.ScaleTo(goYag, iTween.Hash ("x", scaleYag, "y", scaleYag, "time", timerYag, "easetype", "linear"));
		iTween.MoveTo (goYag, iTween.Hash ("y", -1f, "time", timerYag, "easetype", "linear"));
		iTween.ScaleTo(goWallIn, iTween.Hash ("x", scaleWallX, "y", scaleWallY, "time", timerWallIn, "easetype", "linear"));
	}

	void ZoomOut2 ()
	{
		iTween.ScaleTo(goWallOut, iTween.Hash("x", scaleWallX, "y", scaleWallY, "time", timerWallOut, "easetype", "linear"));
	}

	void ZoomIn ()
	{
		iTween.ScaleTo(goYag, iTween.Hash ("x", scaleYagZoom, "y", scaleYagZoom, "time", timerYag, "easetype", "linear"));
		iTween.MoveTo (goYag, iTween.Hash ("y", -2f, "time", timerYag, "easetype", "linear"));
		iTween.ScaleTo(goWallIn, iTween.Hash ("x", scaleWallInX, "y", scaleWallInY, "time", timerWallIn, "easetype", "linear"));
	}

	void ZoomIn2 ()
	{
		iTween.ScaleTo(goWallOut, iTween.Hash("x", scaleWallOutX, "y", scaleWallOutY, "time", timerWallOut, "easetype", "linear"));
	}
}
