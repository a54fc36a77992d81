using UnityEngine;

/// <summary>
/// Scrolls paired cloud or bg1 tiles and leapfrogs each tile behind its partner.
/// </summary>
public class MoveBG : MonoBehaviour {

	//This script if for cloud and bg1

	//Member functions
	private float speed;
	
	public string name_obj;

	//Initialize
	private void Start () {

		//Set Speed
		UpdateSpeed();
	}

	//Increase speed to match player
	public void IncreaseSpeed() {

		speed *= Literals.SPEED_MODIFIER;
	}
	
	//Decrease speed to match player
	public void DecreaseSpeed() {
		
		speed /= Literals.SPEED_MODIFIER;
	}

	//Push it back cause player leaving boss drama to jump
	public void PushBack() {

		speed = -Literals.SPEED_MODIFIER;
	}

	//Move forward
	public void Forward() {

		UpdateSpeed();
	}

	//Update speed before moving
	public void UpdateSpeed() {

		if(name_obj == Literals.SCROLL_LAYERS_NAME_CLOUD)
			speed = Literals.SPEED_CLOUD;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_BG1)
			speed = Literals.SPEED_BG1;
	}

	//LateUpdate
	private void LateUpdate () {

		KeepMoving();
	}

	//Move object
	void KeepMoving() {

		//Move to condition X
		Vector3 temp = transform.position;

		//Center BG is -40 cause 2 bgs will be there on screen to seem continous
		if(temp.x >= -40) {
		
			temp.x -= speed * Time.deltaTime;
			transform.position = temp;
		}
		else {
		
			Reposition();
		}
	}

	//Move the bg behind the other bg
	void Reposition() {

		GameObject nextBG = null;
		Vector3 temp = transform.position;

		//Check whether bg is 1 or 2 and determine next bg gameobject
		if(name.Substring(name.Length-1, 1) == "1") {

			nextBG = GameObject.Find(name.Substring(0, name.Length-1) + "2");
		}
		else {

			nextBG = GameObject.Find(name.Substring(0, name.Length-1) + "1");
		}

		//BG width
		temp.x = (nextBG.transform.position.x + 53.5f);
		transform.position = temp;

	}
}
