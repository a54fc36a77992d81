/*
 * Runs the menu's opening sequence: a coroutine fades the tint object out, then raises three
 * public flags in turn after staggered delays. Other components poll these flags each frame and
 * clear them after reacting, so each flag acts as a one-shot signal. Update here consumes the name
 * flag by sliding the name object to posYGoName.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	public GameObject goRiderRun, goRiderIdle, goName;

	public float speedRiderRun = 0.5f, difference = 0.5f;

	float posIdleX;

	public bool boolShowName, boolShowButtons, boolShowExraButtons;

	public float posYGoName = 3.822038f;
	public float waitTimer = 0.7f;

	public GameObject goTint;

	void Start () {
		ShowMenu ();
	}

	public void ShowMenu ()
	{
		StartCoroutine(ShowMenuItems());
	}

	IEnumerator ShowMenuItems ()
	{
		goTint.SetActive (true);
		iTween.FadeTo(goTint, 0f, 1f);
		// The first wait covers the one-second tint fade. With waitTimer 0.7, the name shows at
		// 1.7 s, the buttons at 2.4 s and the extra buttons at 3.1 s.
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (waitTimer);
		boolShowName = true;
		yield return new WaitForSeconds (waitTimer);
		boolShowButtons = true;
		yield return new WaitForSeconds (waitTimer);
		boolShowExraButtons = true;
	}

	void Update ()
	{
		if (boolShowName) {
			// Clearing the flag before tweening makes the move start once instead of every frame.
			boolShowName = !boolShowName;
			iTween.MoveTo (goName, iTween.Hash ("y", posYGoName, "time", 0.5f));
		}
	}

	IEnumerator MoveRiderRunOnScreen ()
	{
		yield return new WaitForSeconds(speedRiderRun - difference);
		goRiderIdle.SetActive(true);
		iTween.FadeTo (goRiderIdle, 0f, 0f);
		iTween.FadeTo (goRiderRun, 0f, 1f);
		iTween.FadeTo (goRiderIdle, 1f, 1f);
	}
}
