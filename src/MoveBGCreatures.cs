/*
 * Scrolls a background creature left at the shared creature speed and wraps it 80 units to the
 * right once it passes repositionValue. Each frame it also undoes a dash speed-up once the player
 * is no longer dashing.
 */
using UnityEngine;

public class MoveBGCreatures : MonoBehaviour {

	MyPlayer player;
	public float speed = 0.2f;
	public float repositionValue = -25.0f;

	void Awake(){
		player = FindObjectOfType<MyPlayer>();
	}
	void Start () {
		UpdateSpeed();
	}
	public void IncreaseSpeed(){
		speed *= Literals.SPEED_MODIFIER;
	}
	public void DecreaseSpeed(){
		speed /= Literals.SPEED_MODIFIER;
	}
	public void UpdateSpeed(){
		speed = Literals.SPEED_CREATURE;
	}
	void LateUpdate () {
		Move();
		CheckDash();
	}

	void CheckDash(){
		if(speed == Literals.SPEED_CREATURE) return;
		// Outside a dash, speed is divided by the modifier; a speed left below base is restored.
		if(player.playerState != MyPlayer.PlayerState.DASH){
			DecreaseSpeed(); 
		}
		if(speed < Literals.SPEED_CREATURE){
			UpdateSpeed();
		}
	}
	
	void Move () {
		Vector3 tempMove = transform.position;
		
		if(tempMove.x > repositionValue){
			tempMove.x -= speed * Time.deltaTime;
			transform.position = tempMove;
		} else {
			// Wrapping adds 80 to the current x, so with the default of -25 a creature at -25.1
			// reappears at 54.9.
			tempMove.x = transform.position.x+80.0f;
			transform.position = tempMove;
		}
	}
}
