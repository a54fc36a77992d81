using UnityEngine;

public class Checkpoint : MonoBehaviour {

	public static Checkpoint _instance;

	//Holds obstacle spawning while set
	public bool CheckPointReached;

	void Awake(){
		_instance = this;
	}
}
