using UnityEngine;

public class BossManager : MonoBehaviour {

	public static BossManager _instance;

	//Boss state, set from the scene
	public bool isBossEntered;
	public bool isHorse;

	//Seconds the villain bar takes per unit
	public float BossDificulty = 1;

	void Awake(){
		_instance = this;
	}
}
