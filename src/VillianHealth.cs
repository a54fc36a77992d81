using UnityEngine;

/// <summary>
/// Boss progress bar: x scale counts down from 2 at 1/BossDificulty per second; at zero the villain
/// has reached the player.
/// </summary>
public class VillianHealth : MonoBehaviour {

	//For Complete boss health control
	public static VillianHealth _instance;

	void Awake() {
		
		_instance = this;
		
		VillianProgress = 2;
		VillianReached = false;
	}

	//accessed by other classes
	public float VillianProgress { get; set; }	//To get villian progress
	public bool VillianReached { get; set; } 	//If villian has reached to execute villian clip animation

	public bool boolStart;

	private void LateUpdate () {
		
		if(!boolStart)
			return;
		
		if(!Literals.boolPaused) {

			//Cause the progressBar needs to be reduced after 2 seconds time for horse animation to complete
			if(VillianProgress > 0) {

				// E.g. with BossDificulty 4 the bar drops 0.25 per second and empties in 8 s.
				VillianProgress -= (1) * (1f/BossManager._instance.BossDificulty) * Time.deltaTime;
				SetScale();

			}
			else {

				VillianProgress = 0;
				VillianReached = true;
				// Stopping here means VillianReached is set once until boolStart is set again.
				boolStart = false;

			}
		}
	}

	//Scales the progress
	void SetScale() {
		
		Vector3 temp = transform.localScale;
		
		temp.x = VillianProgress;
		transform.localScale = temp;
	}
}
