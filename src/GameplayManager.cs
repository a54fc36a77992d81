/*
 * Sets up each level and spawns the game-over screen on request.
 */
using UnityEngine;
using exUI;

public class GameplayManager : MonoBehaviour {

	public GameObject goGameOver;
	public GameObject goTint;
	void Awake(){
		Reset();
	}
	/// <summary>
	/// Puts the shared static speeds and the game-over and pause flags back to their starting
	/// values, since static fields keep their values across scene loads.
	/// </summary>
	void Reset(){
		goTint.SetActive(true);
		Literals.boolGameOver = false;
		Literals.boolPaused = false;
		Literals.SPEED_CLOUD = 2.5f;
		Literals.SPEED_BG1 = 3.0f;
		Literals.SPEED_TEMPLE = 3.5f;
		Literals.SPEED_JUNGLE = 4.0f;
		Literals.SPEED_TREE = 4.5f;
		Literals.SPEED_GROUND = 5;
		Literals.SPEED_CREATURE = 8.0f;
		Literals.SPEED_FRONT = 5.5f;
		Literals.SPEED_VINES = 5.5f;
		Literals.SPEED_LIGHT = 5.5f;
		Literals.SPEED_MODIFIER = 7.0f;
	}
	// Use this for initialization
	void Start () {
		iTween.FadeTo(goTint,0,1.0f);
	}

	public void GameOver(){
		Vector3 position = Vector3.zero;
		position.y = 20;
		Instantiate(goGameOver,position,goGameOver.transform.rotation);
	}
}
