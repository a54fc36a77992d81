/*
 * Slides the store item list between x 0 and x -12 and manages the detail view shown beside it.
 * MoveOffScreen reveals the icon, name and text at the chosen index plus one of two buy buttons.
 * MoveOnScreen hides every detail object. isOnScreen records which move was last requested.
 */
using UnityEngine;

public class TweenStoreItems : MonoBehaviour {

	public GameObject[] goIcons, goNames, goText, goBuy;
	public GameObject goDetailBG;

	public bool isOnScreen = true;

	public void MoveOnScreen ()
	{
		Disable ();
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0f, "time", 0.5f));
		isOnScreen = true;
	}

	public void MoveOffScreen (int which)
	{
		Enable (which);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -12f, "time", 0.5f));
		isOnScreen = false;
	}

	void Enable (int which)
	{
		goDetailBG.SetActive (true);
		goIcons [which].SetActive (true);
		goNames [which].SetActive (true);
		goText [which].SetActive (true);
		// Items 0 and 1 share buy button 0, and any higher index uses buy button 1.
		if (which < 2) {
			goBuy[0].SetActive (true);
		} else {
			goBuy[1].SetActive (true);
		}
	}

	void Update ()
	{
		// Pins the detail background's parent to y 0 and z 0 each frame while keeping its x.
		goDetailBG.transform.parent.transform.position = new Vector3 (goDetailBG.transform.parent.transform.position.x, 0f, 0f);
	}

	void Disable ()
	{
		goDetailBG.SetActive (false);
		for (int i = 0; i < goIcons.Length; i++) {
			goIcons[i].SetActive(false);
			goNames[i].SetActive(false);
			goText[i].SetActive(false);
		}
		goBuy[0].SetActive (false);
		goBuy[1].SetActive (false);
	}
}
