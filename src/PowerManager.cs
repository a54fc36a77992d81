/*
 * Spawns pickups at one fixed spawner point on a timed cycle. Start runs a coroutine that waits
 * WaitForPowerTimer seconds, drops a first shiny item, then hands off to a loop that spawns a
 * random power and later a shiny item until the game-over flag is set. Every spawned object is
 * parented under goParentPower, so the game over screen can hide them all by deactivating that one
 * object.
 */
using UnityEngine;
using System.Collections;

public class PowerManager : MonoBehaviour {

	public GameObject goPowerHealth;
	public GameObject goPowerMana;
	public GameObject goPowerKP;
	public GameObject goPowerLoopOfTime;
	public GameObject goPower3rdEye;
	public GameObject goParentPower;
	public GameObject goShinyItem;
	public Transform tPowerSpawner;
	/// <summary>
	/// Assigned in Awake so other scripts, such as the game over screen, can reach goParentPower; a
	/// later PowerManager's Awake would replace it.
	/// </summary>
	public static PowerManager _instance;
	public PowerType power;
	/// <summary>
	/// Seconds before each power spawn; the gap before the shiny item is double this, and each
	/// shiny item also lives this long.
	/// </summary>
	public float waitTimer = 4.0f;
	public float WaitForPowerTimer = 10.0f;
	public enum PowerType{
		NONE,
		HEALTH,
		MANA,
		KP,
		LOOP_OF_TIME,
		T_EYE
	}
	void Awake(){
		_instance = this;
	}
	void Start () {
		StartCoroutine(WaitForPowerToShow());
	}

	/// <summary>
	/// The shiny item removes itself after waitTimer seconds.
	/// </summary>
	void ShowShinyItem(){
		GameObject shinyItem = (GameObject)Instantiate(goShinyItem,tPowerSpawner.position,goShinyItem.transform.rotation);
		shinyItem.transform.parent = goParentPower.transform;
		GameObject.Destroy(shinyItem,waitTimer);
	}

	/// <summary>
	/// Each cycle waits waitTimer, spawns a power, then waits twice as long before a shiny item,
	/// e.g. 4 s, then 8 s.
	/// </summary>
	IEnumerator IShowPower(){
		// The flag is read only at the top of each pass, so a pass already under way still
		// finishes its spawns after game over.
		while(!Literals.boolGameOver){
			yield return new WaitForSeconds(waitTimer);
			// When paused, this pass spawns nothing and the loop goes straight back to waiting
			// waitTimer.
			if(!Literals.boolPaused)
			{int random = Random.Range(0,2);
				switch(random){
				case 0:
					ShowPower(PowerType.HEALTH);
					break;
				case 1:
					ShowPower(PowerType.MANA);
					break;
				case 2:
					ShowPower(PowerType.KP);
					break;
				case 3:
					ShowPower(PowerType.LOOP_OF_TIME);
					break;
				case 4:
					ShowPower(PowerType.T_EYE);
					break;
				}
				yield return new WaitForSeconds(waitTimer*2);
				ShowShinyItem();
			}
		}
	}
	/// <summary>
	/// Each case clones its prefab at the spawner's position with the prefab's own rotation; a type
	/// with no case, such as NONE, spawns nothing.
	/// </summary>
	void ShowPower(PowerType p){
		switch(p){
		case PowerType.MANA:
			GameObject manaPower = (GameObject)Instantiate(goPowerMana,tPowerSpawner.position,goPowerMana.transform.rotation);
			manaPower.transform.parent = goParentPower.transform;
			// The spawned power is told its type so pickup can tell types apart.
			manaPower.GetComponent<Power>().power = PowerType.MANA;
			break;
		case PowerType.HEALTH:
			GameObject healthPower = (GameObject)Instantiate(goPowerHealth,tPowerSpawner.position,goPowerHealth.transform.rotation);
			healthPower.transform.parent = goParentPower.transform;
			healthPower.GetComponent<Power>().power = PowerType.HEALTH;
			break;
		case PowerType.KP:
			GameObject kpPower = (GameObject)Instantiate(goPowerKP,tPowerSpawner.position,goPowerKP.transform.rotation);
			kpPower.transform.parent = goParentPower.transform;
			kpPower.GetComponent<Power>().power = PowerType.KP;
			break;
		case PowerType.LOOP_OF_TIME:
			GameObject loopOfTimePower = (GameObject)Instantiate(goPowerLoopOfTime,tPowerSpawner.position,goPowerLoopOfTime.transform.rotation);
			loopOfTimePower.transform.parent = goParentPower.transform;
			loopOfTimePower.GetComponent<Power>().power = PowerType.LOOP_OF_TIME;
			break;
		case PowerType.T_EYE:
			GameObject thirdEyePower = (GameObject)Instantiate(goPower3rdEye,tPowerSpawner.position,goPower3rdEye.transform.rotation);
			thirdEyePower.transform.parent = goParentPower.transform;
			thirdEyePower.GetComponent<Power>().power = PowerType.T_EYE;
			break;
		}
	}
	/// <summary>
	/// The first shiny item appears after the initial delay, before the repeating cycle starts.
	/// </summary>
	IEnumerator WaitForPowerToShow(){
		yield return new WaitForSeconds(WaitForPowerTimer);
		ShowShinyItem();
		StartCoroutine(IShowPower());
	}
}
