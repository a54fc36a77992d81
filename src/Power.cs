using UnityEngine;

/// <summary>
/// A pickup that scrolls left with the ground and grants health or mana (+20 each) on touching the
/// Player tag.
/// </summary>
public class Power : MonoBehaviour {

	public PowerManager.PowerType power;

	private PlayerHealth playerHealth;
	private ManaManager manaManager;
	private MyPlayer player;

	private float speed = 0.2f;
	public float repositionValue = -25;

	//Member functions

	//Awake
	private void Awake() {

		player = FindObjectOfType<MyPlayer>();
		playerHealth = FindObjectOfType<PlayerHealth>();
		manaManager = FindObjectOfType<ManaManager>();
	}

	//Initialize
	private void Start() {

		//Set Speed of power
		UpdateSpeed();
	}

	//Trigger Event of player collecting power
	private void OnTriggerEnter(Collider col) {

		if(col.tag == Literals.TAG_PLAYER) {

			SetPower();

			//Play sound
			AudioManager._instance.PlayPower();

			Destroy(gameObject);
		}
	}

	//Based on collect power function is called
	void SetPower() {

		switch (power) {

		case PowerManager.PowerType.HEALTH:

			playerHealth.AddHealth (20);
			Instantiate(player.healthEffect, transform.position, player.healthEffect.transform.rotation);

			break;

		case PowerManager.PowerType.MANA:

			manaManager.AddMana (20);
			Instantiate(player.manaEffect, transform.position, player.manaEffect.transform.rotation);

			break;
		}
	}

	//Increase the speed of power
	public void IncreaseSpeed() {

		speed *= Literals.SPEED_MODIFIER;
	}

	//Decrease the speed of power
	public void DecreaseSpeed() {

		speed /= Literals.SPEED_MODIFIER;
	}
	
	//Push back the power
	public void PushBack() {

		// Sets speed to minus the modifier, so Move pushes the pickup right instead of left.
		speed = -Literals.SPEED_MODIFIER;
	}

	//Set it's position forward
	public void Forward() {

		UpdateSpeed();
	}

	//Set the speed correctly from Literals
	public void UpdateSpeed() {

		speed = Literals.SPEED_GROUND;
	}

	//LateUpdate
	private void LateUpdate() {

		Move();
		CheckDash();
	}

	//Perform dash
	void CheckDash() {

		// At normal ground speed, or pushed back, there is nothing to undo.
		if(speed == Literals.SPEED_GROUND || speed < 0)
			return;

		// Once the dash ends, speed is divided by the modifier; a speed left below ground speed is
		// restored to it.
		if(player.playerState != MyPlayer.PlayerState.DASH) {

			DecreaseSpeed();
		}

		if(speed < Literals.SPEED_GROUND) {

			UpdateSpeed();
		}
	}

	//Moves power forward
	void Move () {

		Vector3 temp = transform.position;
		
		if (temp.x > repositionValue) {

			temp.x -= speed * Time.deltaTime;
			transform.position = temp;
		}
		else {
			
			// Pickups that pass repositionValue are destroyed, not reused.
			Destroy(gameObject);
		}
	}
}
