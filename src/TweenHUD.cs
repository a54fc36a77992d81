/*
 * Slides and scales HUD pieces on and off screen with iTween, timed by coroutines, and starts or
 * stops the game's movement through SpeedManager. On runs automatically from Start; Off,
 * OffOnlyBoss and OnOnlyBoss are public entry points, and each starts its own coroutine, so calls
 * made close together can run their tweens at the same time. The boss variants swap the
 * checkpoint, score and top buttons for the villain bar without moving the player or touching
 * movement.
 */
using UnityEngine;
using System.Collections;

public class TweenHUD : MonoBehaviour {

	//Complete HUD

	public GameObject goPlayerBars;
	public GameObject goButtonsUp;
	public GameObject goButtonsDown;
	public GameObject goScore;
	public GameObject goCheckpoint;
	public GameObject goPlayer;
	public GameObject goVillianBar;

	private SpeedManager speedManager;
	
	private void Awake() {

		// Fetched in Awake so it is set before Start launches iOn, which calls StartMoving.
		speedManager = FindObjectOfType<SpeedManager>();
	}
	
	private void Start () {

		On ();
	}

	//On all HUD
	public void On() {

		StartCoroutine(iOn());
	}

	//Off all HUD
	public void Off() {

		StartCoroutine(iOff());
	}

	//Off only boss HUD
	public void OffOnlyBoss() {

		StartCoroutine(iOffOnlyBoss());
	}

	//On only boss HUD
	public void OnOnlyBoss() {

		StartCoroutine(iOnOnlyBoss());
	}
	
	//Has many hidden iTweens
	private IEnumerator iOn() {

		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(goPlayerBars, Vector3.one, 0.5f);
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(goButtonsUp, iTween.Hash("y", 0, "time", 0.5f));

		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(goCheckpoint, iTween.Hash("y", 0, "time", 0.5f));
		iTween.MoveTo(goScore, iTween.Hash("y", 0.3f, "time", 0.5f));

		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(goPlayer, iTween.Hash("x", -3, "time", 3f, "easetype", "linear"));
		
		// The player's walk-in takes 3 seconds, so movement starts after 1 second, while 2 seconds
		// of the walk-in remain.
		yield return new WaitForSeconds(1.0f);
		
		//Start player
		speedManager.StartMoving();
		
		yield return new WaitForSeconds(1.5f);

		iTween.MoveTo(goButtonsDown, iTween.Hash("y", -0.5f, "time", 0.5f));
	}
	
	private IEnumerator iOff() {

		iTween.MoveTo(goPlayer, iTween.Hash("x", -20, "time", 4f, "easetype", "linear"));
		iTween.MoveTo(goCheckpoint, iTween.Hash("y", -3, "time", 0.5f));
		iTween.MoveTo(goVillianBar, iTween.Hash("y", -3, "time", 0.5f));
		iTween.MoveTo(goScore, iTween.Hash("y", 3, "time", 0.5f));
		iTween.MoveTo(goButtonsDown, iTween.Hash("y", -3, "time", 0.5f));
		iTween.MoveTo(goButtonsUp, iTween.Hash("y", 3, "time", 0.5f));
		iTween.ScaleTo(goPlayerBars, Vector3.one*2, 0.5f);

		// This 4-second wait matches the player's 4-second exit tween, so movement stops only
		// after the player has left.
		yield return new WaitForSeconds(4.0f);
		//Stop player player
		speedManager.StopMoving();
	}
	
	private IEnumerator iOffOnlyBoss() {
		
		iTween.MoveTo(goCheckpoint, iTween.Hash("y", -3, "time", 0.5f));
		iTween.MoveTo(goVillianBar, iTween.Hash("y", 0, "time", 0.5f));
		iTween.MoveTo(goScore, iTween.Hash("y", 3, "time", 0.5f));
		iTween.MoveTo(goButtonsUp, iTween.Hash("y", 3, "time", 0.5f));

		// The tweens start at once; this yield exists only because the method is an iterator.
		yield return null;
	}
	
	private IEnumerator iOnOnlyBoss() {

		iTween.MoveTo(goCheckpoint, iTween.Hash("y", 0, "time", 0.5f));
		iTween.MoveTo(goVillianBar, iTween.Hash("y", -3, "time", 0.5f));
		iTween.MoveTo(goScore, iTween.Hash("y", 0, "time", 0.5f));
		iTween.MoveTo(goButtonsUp, iTween.Hash("y", 0, "time", 0.5f));

		yield return null;
	}
}
