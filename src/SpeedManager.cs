/*
 * Broadcasts speed changes to the scrolling scripts in the scene. It pauses and resumes them,
 * multiplies and divides their speeds for a dash, and raises the shared base speeds for a
 * speed-up. Background, layer and object movers are found once in Awake. Powers, ground obstacles
 * and creatures are searched for again on each call because they are spawned and destroyed during
 * play.
 */
using UnityEngine;

public class SpeedManager : MonoBehaviour {

	private Power[] power;
	private MoveBG[] moveBG;
	private MoveLayer[] moveLayer;
	private MoveObjects[] moveObjects;
	private MoveGroundObstacles[] moveGroundObstacles;
	private MoveBGCreatures[] moveBGCreatures;
	private ManaManager manaManager;
	private MyPlayer player;
	public static SpeedManager _instance;
	public GameObject goUxIncreaseSpeed;
	/// <summary>
	/// True while the movers are disabled for a pause, so LateUpdate toggles them only on the frame
	/// the pause flag changes rather than every frame.
	/// </summary>
	private bool changeDone;
	/// <summary>
	/// Added to each base speed per speed-up; with 1.0, SPEED_GROUND goes from 5 to 6.
	/// SPEED_MODIFIER is not changed.
	/// </summary>
	public float IncreaseGameSpeedModifier = 1.0f;
	
	void LateUpdate(){
		if(Literals.boolPaused && !changeDone){
			StopMoving();
			changeDone = true;
		} else if(!Literals.boolPaused && changeDone){
			StartMoving();
			changeDone = false;
		}
	}
	
	void SpeedLogic(){
		Literals.SPEED_CLOUD+=IncreaseGameSpeedModifier;
		Literals.SPEED_BG1+=IncreaseGameSpeedModifier;
		Literals.SPEED_TEMPLE+=IncreaseGameSpeedModifier;
		Literals.SPEED_JUNGLE+=IncreaseGameSpeedModifier;
		Literals.SPEED_TREE+=IncreaseGameSpeedModifier;
		Literals.SPEED_GROUND+=IncreaseGameSpeedModifier;
		Literals.SPEED_CREATURE+=IncreaseGameSpeedModifier;
		Literals.SPEED_FRONT+=IncreaseGameSpeedModifier;
		Literals.SPEED_VINES+=IncreaseGameSpeedModifier;
		Literals.SPEED_LIGHT+=IncreaseGameSpeedModifier;
	}
	public void IncreaseGameSpeed(){
		// The speed-up notice is spawned and then destroyed 1.5 seconds later.
		GameObject.Destroy(Instantiate(goUxIncreaseSpeed),1.5f);
		SpeedLogic();
		power = FindObjectsOfType<Power>();
		foreach(Power p in power){
			p.UpdateSpeed();
		}
		foreach(MoveBG moveObjs in moveBG){
			moveObjs.UpdateSpeed();
		}
		foreach(MoveLayer movelayers in moveLayer){
			movelayers.UpdateSpeed();
		}
		foreach(MoveObjects moveObj in moveObjects){
			moveObj.UpdateSpeed();
		}
		// For ground obstacles and creatures, UpdateSpeed replaces the speed with the new base,
		// which discards any dash multiplier in effect.
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		foreach(MoveGroundObstacles moveObj in moveGroundObstacles){
			moveObj.UpdateSpeed();
		}
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		foreach(MoveBGCreatures moveObj in moveBGCreatures){
			moveObj.UpdateSpeed();
		}
	}

	void Awake(){
		_instance = this;
		// These three arrays are filled only here, so movers of those types created later get no
		// speed or pause changes.
		moveBG = FindObjectsOfType<MoveBG>();
		moveLayer = FindObjectsOfType<MoveLayer>();
		moveObjects = FindObjectsOfType<MoveObjects>();
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		player = FindObjectOfType<MyPlayer>();
		manaManager = FindObjectOfType<ManaManager>();
	}
	/// <summary>
	/// Enabling a mover does not touch its fields, so movement resumes at the speed it had when it
	/// was stopped.
	/// </summary>
	public void StartMoving(){
		power = FindObjectsOfType<Power>();
		foreach(Power p in power){
			p.enabled = true;
		}
		foreach(MoveBG moveObjs in moveBG){
			moveObjs.enabled = true;
		}
		foreach(MoveLayer movelayers in moveLayer){
			movelayers.enabled = true;
		}
		foreach(MoveObjects moveObj in moveObjects){
			moveObj.enabled = true;
		}
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		foreach(MoveGroundObstacles moveObj in moveGroundObstacles){
			moveObj.enabled = true;
		}
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		foreach(MoveBGCreatures moveObj in moveBGCreatures){
			moveObj.enabled = true;
		}
	}
	public void StopMoving(){
		power = FindObjectsOfType<Power>();
		foreach(Power p in power){
			p.enabled = false;
		}
		foreach(MoveBG moveObjs in moveBG){
			moveObjs.enabled = false;
		}
		foreach(MoveLayer movelayers in moveLayer){
			movelayers.enabled = false;
		}
		foreach(MoveObjects moveObj in moveObjects){
			moveObj.enabled = false;
		}
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		foreach(MoveGroundObstacles moveObj in moveGroundObstacles){
			moveObj.enabled = false;
		}
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		foreach(MoveBGCreatures moveObj in moveBGCreatures){
			moveObj.enabled = false;
		}
	}

	/// <summary>
	/// Multiplies each mover's speed by SPEED_MODIFIER; with the values Reset sets, ground
	/// obstacles go from 5 to 35 and creatures from 8 to 56.
	/// </summary>
	public void StartDash(){
		power = FindObjectsOfType<Power>();
		foreach(Power p in power){
			p.IncreaseSpeed();
		}
		foreach(MoveBG moveObjs in moveBG){
			moveObjs.IncreaseSpeed();
		}
		foreach(MoveLayer movelayers in moveLayer){
			movelayers.IncreaseSpeed();
		}
		foreach(MoveObjects moveObj in moveObjects){
			moveObj.IncreaseSpeed();
		}
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		foreach(MoveGroundObstacles moveObj in moveGroundObstacles){
			moveObj.IncreaseSpeed();
		}
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		foreach(MoveBGCreatures moveObj in moveBGCreatures){
			moveObj.IncreaseSpeed();
		}
	}
	/// <summary>
	/// Divides by the same modifier, so 35 returns to 5. An obstacle spawned during the dash starts
	/// at 5 and drops to about 0.71, which its CheckDash then brings back to the base.
	/// </summary>
	public void StopDash(){
		power = FindObjectsOfType<Power>();
		foreach(Power p in power){
			p.DecreaseSpeed();
		}
		foreach(MoveBG moveObjs in moveBG){
			moveObjs.DecreaseSpeed();
		}
		foreach(MoveLayer movelayers in moveLayer){
			movelayers.DecreaseSpeed();
		}
		foreach(MoveObjects moveObj in moveObjects){
			moveObj.DecreaseSpeed();
		}
		moveGroundObstacles = FindObjectsOfType<MoveGroundObstacles>();
		foreach(MoveGroundObstacles moveObj in moveGroundObstacles){
			moveObj.DecreaseSpeed();
		}
		moveBGCreatures = FindObjectsOfType<MoveBGCreatures>();
		foreach(MoveBGCreatures moveObj in moveBGCreatures){
			moveObj.DecreaseSpeed();
		}
	}
}
