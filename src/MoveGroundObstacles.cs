/*
 * Scrolls ground obstacles, coins and foreground creatures to the left and decides what happens to
 * them once they pass repositionValue. The object's name, matched against the Literals obstacle
 * names, picks the extra parts that apply. Named obstacles with colliders lose them while sped up
 * for a dash, and those with sprite animations only start animating once they come close.
 * SpeedManager drives the speed changes, and CheckDash divides out a leftover dash multiplier each
 * frame once the player stops dashing.
 */
using UnityEngine;

public class MoveGroundObstacles : MonoBehaviour {

	MyPlayer player;
	public float speed = 0.2f;
	public float repositionValue = -25.0f;
	BoxCollider boxCollider;
	exSpriteAnimation exAnim;

	void Awake(){
		player = FindObjectOfType<MyPlayer>();
		if(gameObject.name == Literals.NAME_OBSTACLE_CRACK || gameObject.name == Literals.NAME_OBSTACLE_EVILPLANT || gameObject.name == Literals.NAME_OBSTACLE_STONESAND || gameObject.name == Literals.NAME_OBSTACLE_STONEWOOD){
			boxCollider = GetComponent<BoxCollider>();
		}
		if(gameObject.name == Literals.NAME_OBSTACLE_LAVA){
			// Lava's collider sits on a child named Col rather than on the object itself.
			boxCollider = transform.FindChild("Col").GetComponent<BoxCollider>();
		}
		GetAnim();
	}
	void GetAnim(){
		if(gameObject.name == Literals.NAME_OBSTACLE_CRACK || gameObject.name == Literals.NAME_OBSTACLE_EVILPLANT || gameObject.name == Literals.NAME_OBSTACLE_STONESAND || gameObject.name == Literals.NAME_OBSTACLE_STONEWOOD|| gameObject.name == Literals.NAME_OBSTACLE_SWORDSMAN){
			exAnim = GetComponent<exSpriteAnimation>();
			// Animation starts switched off; EnableAnim turns it on once x drops below 4.
			exAnim.enabled = false;
		}
	}
	void Start () {
		UpdateSpeed();
	}

	public void IncreaseSpeed(){
		if(gameObject.name == Literals.NAME_OBSTACLE_CRACK || gameObject.name == Literals.NAME_OBSTACLE_EVILPLANT || gameObject.name == Literals.NAME_OBSTACLE_STONESAND || gameObject.name == Literals.NAME_OBSTACLE_LAVA || gameObject.name == Literals.NAME_OBSTACLE_STONEWOOD){
			// With the collider off, the obstacle cannot be hit while its speed is multiplied;
			// DecreaseSpeed turns the collider back on.
			boxCollider.enabled = false;
		}
		speed *= Literals.SPEED_MODIFIER;
	}
	public void DecreaseSpeed(){
		if(gameObject.name == Literals.NAME_OBSTACLE_CRACK || gameObject.name == Literals.NAME_OBSTACLE_EVILPLANT || gameObject.name == Literals.NAME_OBSTACLE_STONESAND || gameObject.name == Literals.NAME_OBSTACLE_STONEWOOD|| gameObject.name == Literals.NAME_OBSTACLE_LAVA){
			boxCollider.enabled = true;
		}
		speed /= Literals.SPEED_MODIFIER;
	}

	public void PushBack(){
		// A negative speed makes Move push the object to the right, e.g. 7 units per second with
		// the modifier Reset sets. CheckDash leaves negative speeds alone, so the push lasts until
		// Forward is called.
		speed = -Literals.SPEED_MODIFIER;
	}
	public void Forward(){
		UpdateSpeed();
	}

	public void UpdateSpeed(){
		if(transform.name == "CharacterMove"){
			print(Literals.SPEED_CREATURE+" : "+speed);
			speed = Literals.SPEED_CREATURE;
		}else {
			speed = Literals.SPEED_GROUND;
		}
	}
	void LateUpdate () {
		Move();
		CheckDash();
		EnableAnim();
	}

	void EnableAnim(){
		if(gameObject.name == Literals.NAME_OBSTACLE_CRACK || gameObject.name == Literals.NAME_OBSTACLE_EVILPLANT || gameObject.name == Literals.NAME_OBSTACLE_STONESAND || gameObject.name == Literals.NAME_OBSTACLE_STONEWOOD|| gameObject.name == Literals.NAME_OBSTACLE_SWORDSMAN){
			if(!exAnim.enabled){
				if(transform.position.x < 4){
					exAnim.enabled = true;
				}
			}
		}
	}

	void CheckDash(){
		// Base speed (creature speed for CharacterMove) and a push-back have no dash to undo.
		if(speed == Literals.SPEED_GROUND || speed < 0) return;
		if(transform.name == "CharacterMove" && speed == Literals.SPEED_CREATURE) return;
		if(player.playerState != MyPlayer.PlayerState.DASH){
			DecreaseSpeed();
		}
		// A speed left below base, as when a dash ends for an object spawned during it, is restored.
		if(speed < Literals.SPEED_GROUND){
			UpdateSpeed();
		}
	}

	void Move () {
		Vector3 tempMove = transform.position;
		
		if(tempMove.x > repositionValue){
			tempMove.x -= speed * Time.deltaTime;
			transform.position = tempMove;
		} else if(transform.tag == Literals.TAG_OBSTACLE || transform.tag == "coin"){
			Destroy(gameObject);
		} else if(transform.tag == Literals.TAG_CREATURE){
			tempMove.x = transform.position.x+50.0f;
			transform.position = tempMove;
		} else if(transform.tag == "Flies"){
			tempMove.x = transform.position.x+100.0f;
			transform.position = tempMove;
		}
	}
}
