/*
 * Opens and closes a fan of share buttons. MoveRight tweens each button to its posY slot and fades
 * it in; MoveLeft sends all of them to posYClosed and fades them out, each at its own speed. Move
 * alternates between the two using isOpen. MenuManager's boolShowExraButtons flag triggers the
 * first Move and slides goMusic and this object into view.
 */
using UnityEngine;

public class TweenShareButtons : MonoBehaviour {

	public GameObject[] goButtons;
	public float[] posY;

	bool isOpen;
	public float posYClosed = -4.3f;

	public float[] speed;

	public GameObject goMusic, goShare;
	private MenuManager menuManager;

	void Start ()
	{
		menuManager = Object.FindObjectOfType<MenuManager>();
	}

	public void Move ()
	{
		if (isOpen) {
			MoveLeft();
		} else {
			MoveRight();
		}
		// Starting from closed, the first Move opens the fan.
		isOpen = !isOpen;
	}

	void Update ()
	{

		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			MoveLeft();
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			MoveRight();
		}
		if (menuManager.boolShowExraButtons) {
			menuManager.boolShowExraButtons = !menuManager.boolShowExraButtons;
			Move ();
			iTween.MoveTo(goMusic, iTween.Hash("y", -4.3f, "time", 0.5f));
			iTween.MoveTo(gameObject, iTween.Hash("y", 0f, "time", 0.5f));
		}
	}

	public void MoveLeft ()
	{
		for (int i = 0; i < goButtons.Length; i++) {
			iTween.MoveTo(goButtons[i], iTween.Hash("y", posYClosed, "time", speed[i]));
			iTween.FadeTo(goButtons[i], 0f, speed[i]);
		}
	}
	
	public void MoveRight ()
	{
		for (int i = 0; i < goButtons.Length; i++) {
			iTween.MoveTo(goButtons[i], iTween.Hash("y", posY[i], "time", speed[i]));
			iTween.FadeTo(goButtons[i], 1f, speed[i]);

		}
	}
}
