/*
 * Keeps player health between 0 and 100 and scales a HUD bar to match after each change. At zero
 * it calls game over once, using the shared Literals.boolGameOver flag as a guard.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	public GameObject goHeadsUpHealth;
	public float health = 100;

	private GameplayManager gameManager;

	private void Awake() {

		gameManager = FindObjectOfType<GameplayManager>();
	}

	private void Start () {

		health = 100;
	}

	/// <summary>
	/// Adds the health using value.
	/// </summary>
	public void AddHealth(float val) {

		health += val;

		if(health > 100)
			health = 100;

		if(health < 0)
			health = 0;

		SetHeadsUpHealth();
	}


	/// <summary>
	/// Sets the heads up health.
	/// </summary>
	void SetHeadsUpHealth() {

		if(health > 0) {

			iTween.ScaleTo(goHeadsUpHealth, iTween.Hash("x", health, "time", 1.0f));

		} else {

			iTween.ScaleTo(goHeadsUpHealth, iTween.Hash("x", 0f, "time", 1.0f));
			if(!Literals.boolGameOver) {
				
				// Once the flag is set, further hits at zero health do not call GameOver again.
				gameManager.GameOver();
				Literals.boolGameOver = true;
			}
		}
	}
}
