using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the chosen rider by switching whole child objects on and off per state rather than driving
/// one animator; also handles jump, dash, damage blink, pickups and ground contact.
/// </summary>
public class MyPlayer : MonoBehaviour {

	private bool isGrounded = true;

	//MAIN PLAYER
	private GameObject goIdle;
	private GameObject goRun;
	private GameObject goDash;
	private GameObject goJumpUp;
	private GameObject goJumpDown;
	private GameObject goDie;

	//COMMON RIDER IDLE
	public GameObject goIdleRider1;

	//ONE RIDER OBJECTS
	public GameObject goRunRider1;
	public GameObject goDashRider1;
	public GameObject goJumpUpRider1;
	public GameObject goJumpDownRider1;
	public GameObject goDieRider1;

	//TWO RIDER OBJECTS
	public GameObject goIdleRider2;
	public GameObject goRunRider2;
	public GameObject goDashRider2;
	public GameObject goJumpUpRider2;
	public GameObject goJumpDownRider2;
	public GameObject goDieRider2;

	//THREE RIDER OBJECTS
	public GameObject goIdleRider3;
	public GameObject goRunRider3;
	public GameObject goDashRider3;
	public GameObject goJumpUpRider3;
	public GameObject goJumpDownRider3;
	public GameObject goDieRider3;

	//COMMON BLINK OBJECT
	public GameObject goBlink;

	public bool isRider1;
	public bool isRider2;
	public bool isRider3;

	public float jumpSpeed;

	public GameObject coinEffect;
	public GameObject healthEffect;
	public GameObject manaEffect;

	private SpeedManager speedManager;
	private CameraShake camShake;
	private PlayerHealth playerHealth;
	private ManaManager manaManager;

	public bool canDash = true;

	public float BlinkTimer; 	//Effect when damage is done to the player
	public float BlinkSpeed;
	private float resetBlinkTimer;

	public enum PlayerState {
		NONE=-1,
		IDLE,
		RUN,
		DASH,
		JUMPUP,
		JUMPDOWN,
		DEAD
	}

	public PlayerState playerState;
	public PlayerState prevPlayerState;
	private bool changesDone;

	private bool isBlinking;
	private int count;

	//Check Prefs for Rider
	private void Awake() {

		CheckPrefsForRider();
	}

	//Set Rider
	private void CheckPrefsForRider() {

		// An unknown stored value matches none of the branches, so SetRider is never called and
		// the go fields stay null until ChangePlayerState dereferences them.
		string curRider = PlayerPrefs.GetString("Rider", "Rider_Idle_1");

		isRider1 = false;
		isRider2 = false;
		isRider3 = false;

		if(curRider == "Rider_Idle_1") {
			isRider1 = true;
			SetRider(1);
		}
		else if(curRider == "Rider_Idle_2") {
			isRider2 = true;
			SetRider(2);
		}
		else if(curRider == "Rider_Idle_3") {
			isRider3 = true;
			SetRider(3);
		}

	}

	//Set Which Rider
	private void SetRider(int which) {

		switch(which) {

		case 1:
			goIdle = goIdleRider1;
			goRun = goRunRider1;
			goDash = goDashRider1;
			goJumpUp = goJumpUpRider1;
			goJumpDown = goJumpDownRider1;
			goDie = goDieRider1;
			break;
		case 2:
			goIdle = goIdleRider2;
			goRun = goRunRider2;
			goDash = goDashRider2;
			goJumpUp = goJumpUpRider2;
			goJumpDown = goJumpDownRider2;
			goDie = goDieRider2;
			break;
		case 3:
			goIdle = goIdleRider3;
			goRun = goRunRider3;
			goDash = goDashRider3;
			goJumpUp = goJumpUpRider3;
			goJumpDown = goJumpDownRider3;
			goDie = goDieRider3;
			break;
		}
	}

	//Initialize
	private void Start () {
		
		// Keeps the inspector value so Blinking can restore the countdown after each blink ends.
		resetBlinkTimer = BlinkTimer;

		playerState = PlayerState.RUN;
		// NONE differs from every real state, so the first Update always runs ChangePlayerState
		// and activates the RUN objects.
		prevPlayerState = PlayerState.NONE;
		
		speedManager = GameObject.FindGameObjectWithTag(Literals.TAG_SPEEDMANAGER).GetComponent<SpeedManager>();
		camShake = Camera.main.GetComponent<CameraShake>();
		playerHealth = GetComponent<PlayerHealth>();
		manaManager = FindObjectOfType<ManaManager>();
	}

	/// <summary>
	/// Jumps every two seconds forever once started; nothing shown here starts it.
	/// </summary>
	private IEnumerator JumpAI() {

		while(true) {

			yield return new WaitForSeconds(2);
			Jump();
		}
	}

	private void Update () {
		
		//Check and change player state
		if(playerState != prevPlayerState) {
			
			ChangePlayerState();
		}
		
		//Reset doe to remove inheritance of variable
		if(Literals.boolPaused && !changesDone) {
			
			playerState = PlayerState.IDLE;
			changesDone = true;		
		}
		//Set run after tutorial is done
		else if(!Literals.boolPaused && changesDone) {
			
			playerState = PlayerState.RUN;			
			changesDone = false;
		}

		Blinking();
	}

	//Blinking effect after taking damage
	private void Blinking() {

		// The countdown runs only while blinking; once it reaches zero, isBlinking clears, which
		// also ends the Blink coroutine loop.
		if(BlinkTimer > 0 && isBlinking) {
			
			BlinkTimer -= Time.deltaTime;
		}
		else {
			
			isBlinking = false;
			BlinkTimer = resetBlinkTimer;
		}
	}

	//Jump Touch Event
	public void Jump() {
		
		// Jumping is blocked in the air and during the damage blink.
		if(isGrounded && !isBlinking) {
			
			playerState = PlayerState.JUMPUP;
			StartCoroutine(JumpEnum());
		}
	}

	//Animation wait
	IEnumerator JumpEnum() {

		// The short wait lets the jump-up objects show before the body leaves the ground.
		yield return new WaitForSeconds(0.1f);
		rigidbody.velocity = Vector3.up * jumpSpeed;
	}

	//Dash Touch event
	public void Dash() {
		
		if(playerState == PlayerState.DASH || isBlinking)
			return;

		// ManaManager clears canDash when mana reaches zero; any mana left sets it again here.
		if(manaManager.mana > 0)
			canDash = true;

		if(canDash) {

			//Dash for the time required
			speedManager.StartDash();
			playerState = PlayerState.DASH;

			//Camera shake
			if(!BossManager._instance.isBossEntered && BossManager._instance.isHorse)
				camShake.shake = Literals.TIME_DASH;
			

			//Dash uses mana
			manaManager.AddMana(-10);

		    AudioManager._instance.PlayDash();
			
			StartCoroutine(StopDash());
		}
	}

	IEnumerator StopDash() {

		yield return new WaitForSeconds(Literals.TIME_DASH);

		//Stop the dash
		speedManager.StopDash();
		
		//Remove player state as dash (if it's not in jump) and assign to run
		if(playerState != PlayerState.JUMPUP && isGrounded) {
			
			playerState = PlayerState.RUN;
		}
		//Call jump down state
		else if(playerState != PlayerState.JUMPUP && !isGrounded) {
			
			playerState = PlayerState.JUMPDOWN;
		}
	}

	//Blinking effect after damaging
	IEnumerator Blink() {
		
		// Toggles goBlink every BlinkSpeed seconds, so one on-off cycle takes 2 × BlinkSpeed; the
		// loop may finish one extra toggle after isBlinking clears.
		while(isBlinking) {
			
			yield return new WaitForSeconds(BlinkSpeed);
			goBlink.SetActive(false);
			
			yield return new WaitForSeconds(BlinkSpeed);
			goBlink.SetActive(true);
		}
	}

	//Collision Events
	private void OnCollisionEnter (Collision col) {
		
		// Landing always forces RUN, even mid-dash.
		if(col.collider.tag == Literals.TAG_GROUND) {

			playerState = PlayerState.RUN;
			isGrounded = true;
		}
	}

	private void CheckSwordsman() {

		Vector3 add = transform.position;
		// Spawns the falling swordsman 2 units ahead and 0.5 up, removed after one second.
		add.x += 2;
		add.y += 0.5f;

		Destroy(Instantiate(ObstacleManager._instance.goSwordsmanFall, add, ObstacleManager._instance.goSwordsmanFall.transform.rotation), 1);

	}

	public void Damage() {

		//Play sound
		AudioManager._instance.PlayHit();

		//Remove health
		playerHealth.AddHealth(-10);

		//Camera shake
		if(!Literals.boolGameOver && !BossManager._instance.isBossEntered) {

			camShake.shake = Literals.TIME_DASH;
		}

		//If it's not gameover and his health is more than 0 then apply blink effect 
		//else change state to dead
		if(!Literals.boolGameOver && playerHealth.health > 0) {
			
			isBlinking = true;
			StartCoroutine(Blink());
		}
		else {
			
			// ChangePlayerState is called directly so the death visuals show in this frame.
			playerState = PlayerState.DEAD;
			ChangePlayerState();
		}
	}

	//Trigger events
	private void OnTriggerEnter (Collider col) {
			
		if(col.tag == Literals.TAG_OBSTACLE) {
			
			//If it is swordsman then check dash and no damage will be done
			if(col.name == Literals.NAME_OBSTACLE_SWORDSMAN
			   				&& playerState == PlayerState.DASH) {
				CheckSwordsman();
				
				Destroy(col.gameObject);
				return;
			}

			Damage();
		}
		
		if(col.tag == "coin") {

			ScoreManager._instance.AddCoins();
			Instantiate(coinEffect, col.transform.position, coinEffect.transform.rotation);
			AudioManager._instance.PlayCoin();
			Destroy(col.gameObject);
		}
	}

	private void OnCollisionExit (Collision col) {
		if(col.collider.tag == Literals.TAG_GROUND) {

			isGrounded = false;
		}
	}

	//Change animation using different game objects
	private void ChangePlayerState() {
		
		// Game over overrides whatever state was requested.
		if(Literals.boolGameOver)
			playerState = PlayerState.DEAD;

		switch (playerState) {

		case PlayerState.IDLE:

			goIdle.SetActive(true);
			goRun.SetActive(false);
			goDash.SetActive(false);
			goJumpUp.SetActive(false);
			goJumpDown.SetActive(false);

			break;

		case PlayerState.RUN:

			goIdle.SetActive(false);
			goRun.SetActive(true);
			goDash.SetActive(false);
			goJumpUp.SetActive(false);
			goJumpDown.SetActive(false);
			AudioManager._instance.PlayRun();

			break;

		case PlayerState.DASH:

			goIdle.SetActive(false);
			goRun.SetActive(false);
			goDash.SetActive(true);
			goJumpUp.SetActive(false);
			goJumpDown.SetActive(false);

			break;

		case PlayerState.JUMPUP:

			goIdle.SetActive(false);
			goRun.SetActive(false);
			goDash.SetActive(false);
			goJumpUp.SetActive(true);
			goJumpDown.SetActive(false);
			AudioManager._instance.PlayJump();

			break;
		
		case PlayerState.JUMPDOWN:

			goIdle.SetActive(false);
			goRun.SetActive(false);
			goDash.SetActive(false);
			goJumpUp.SetActive(false);
			goJumpDown.SetActive(true);


			break;

		case PlayerState.DEAD:

			goIdle.SetActive(false);
			goRun.SetActive(false);
			goDash.SetActive(false);
			goJumpUp.SetActive(false);
			goJumpDown.SetActive(false);
			// goDie is only ever turned on, never off, because death is final.
			goDie.SetActive(true);
			AudioManager._instance.PlayDie();

			break;
			
		}

		// Recording the applied state stops Update from re-running the switch every frame.
		prevPlayerState = playerState;
	}
}
