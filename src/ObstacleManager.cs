/*
 * Spawns obstacles and coins on a timer until the game is over, and parents each one under
 * goParentObject so they can be hidden together. Obstacles alternate between the normal set at
 * yPos and the set at yPosUnder, with boolNormal recording which comes next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstacleManager : MonoBehaviour {

	public static ObstacleManager _instance;
	public GameObject[] goObstacles;
	public GameObject[] goUnderObstacles;
	public GameObject goSwordsmanFall;
	public GameObject[] goCoins;
	public float WaitTimer;
	public float yPos;
	public float xPos;
	public float xPosCoins;
	public float yPosUnder;
	public GameObject goParentObject;
	public float[] yPosCoins;
	public bool boolNormal = true;

	void Awake(){
		_instance = this;
	}
	// Use this for initialization
	void Start () {
		StartCoroutine(InitObstacles());
	}
	IEnumerator InitObstacles(){
		while(!Literals.boolGameOver){
			yield return new WaitForSeconds(WaitTimer);
			// A skipped cycle still waits WaitTimer. Otherwise an obstacle is placed and a coin
			// group follows WaitTimer/4 later, so a WaitTimer of 2 gives a coin 0.5 s after its
			// obstacle and then 2 s more to the next cycle.
			if(!Checkpoint._instance.CheckPointReached && !Literals.boolPaused)
			{ObstacleLogic();
				yield return new WaitForSeconds(WaitTimer/4.0f);
				InitCoins();
				print("calling obs coins");
			}
		}
	}
	void ObstacleLogic(){
		GameObject myObstacle = null;

		if(boolNormal){
			int random = Random.Range(0,goObstacles.Length);
			myObstacle = (GameObject)Instantiate(goObstacles[random],new Vector3(xPos,yPos,goObstacles[random].transform.position.z),goObstacles[random].transform.rotation);
			boolNormal = false;
		} else {
			int random = Random.Range(0,goUnderObstacles.Length);
			myObstacle = (GameObject)Instantiate(goUnderObstacles[random],new Vector3(xPos,yPosUnder,goUnderObstacles[random].transform.position.z),goUnderObstacles[random].transform.rotation);
			boolNormal = true;
		}
		
		myObstacle.transform.parent = goParentObject.transform;
	}
	void InitCoins(){
		int random = Random.Range(0,goCoins.Length);
		GameObject myCoin = null;

		// Only the first coin prefab gets a random height from yPosCoins; the others always sit at
		// yPosCoins[0].
		if(random == 0){
			float coinY = yPosCoins[Random.Range(0,yPosCoins.Length)];
			myCoin = (GameObject)Instantiate(goCoins[random],new Vector3(xPosCoins,coinY,goCoins[random].transform.position.z),goCoins[random].transform.rotation);
		} else {
			myCoin = (GameObject)Instantiate(goCoins[random],new Vector3(xPosCoins,yPosCoins[0],goCoins[random].transform.position.z),goCoins[random].transform.rotation);
		}

		myCoin.transform.parent = goParentObject.transform;
	}
}
