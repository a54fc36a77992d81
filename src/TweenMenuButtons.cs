/*
 * Runs a rotating menu of buttons that treats goButtons as a ring. MoveUp or MoveDown rotates the
 * array by one, then Idle tweens each slot to the scale, height and alpha stored at the same
 * index. The layout arrays describe slots rather than buttons, so each must be at least as long as
 * goButtons. Arrow keys drive the rotation, and MenuManager's boolShowButtons flag triggers the
 * first layout and slides goUp and goDown into place.
 */
using UnityEngine;

public class TweenMenuButtons : MonoBehaviour {

	public GameObject[] goButtons;
	public float[] scaleX, scaleY, posY, alpha;

	private MenuManager menuManager;

	void Start () {
		menuManager = Object.FindObjectOfType<MenuManager>();
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			MoveUp();
		}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			MoveDown();
		}
		if (menuManager.boolShowButtons) {
			// Clearing the shared flag makes this a one-shot reaction.
			menuManager.boolShowButtons = !menuManager.boolShowButtons;
			Idle();
			iTween.MoveTo(goUp, iTween.Hash ("y", 4.4f, "time", 0.5f));
			iTween.MoveTo(goDown, iTween.Hash ("y", -4.4f, "time", 0.5f));
		}
	}

	void Idle ()
	{
		for (int i = 0; i < goButtons.Length; i++) {
			iTween.ScaleTo(goButtons[i], new Vector3(scaleX[i], scaleY[i], 1f), 0.5f);
			iTween.MoveTo (goButtons [i], iTween.Hash ("y", posY[i], "time", 0.5f));
			iTween.FadeTo (goButtons [i], alpha[i], 0.5f);
			// Only the button now in slot 2 keeps its collider enabled, so only it receives
			// clicks.
			if (i != 2) {
				goButtons [i].GetComponent<BoxCollider> ().enabled = false;
			} else {
				goButtons [i].GetComponent<BoxCollider> ().enabled = true;
			}
		}

	}

	public GameObject goUp, goDown;

	public void MoveUp ()
	{
		// A copy is kept because the shift reads entries it has already overwritten. For example,
		// [A,B,C] becomes [B,C,A].
		GameObject[] tempButtons = new GameObject[goButtons.Length];
		for (int i = 0; i < goButtons.Length; i++) {
			tempButtons[i] = goButtons[i];
		}
		
		GameObject temp = tempButtons [0];
		for (int i = 0; i < tempButtons.Length; i++) {
			if (i != tempButtons.Length-1) {
				goButtons [i] = tempButtons [i + 1];
			} else {
				goButtons[i] = temp;
			}
		}
		Idle ();
	}

	public void MoveDown ()
	{
		GameObject[] tempButtons = new GameObject[goButtons.Length];
		for (int i = 0; i < goButtons.Length; i++) {
			tempButtons[i] = goButtons[i];
		}
		
		// This rotation goes the other way: [A,B,C] becomes [C,A,B].
		GameObject temp = tempButtons [tempButtons.Length-1];
		for (int i = 0; i < tempButtons.Length; i++) {
			if (i != tempButtons.Length-1) {
				goButtons[i+1] = tempButtons[i];
			} else {
				goButtons[0] = temp;
			}
		}
		Idle ();
	}
}
