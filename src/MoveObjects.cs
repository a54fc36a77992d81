using UnityEngine;

/// <summary>
/// Scrolls temples and trees left and snaps each to repositionValue once it passes repositionLimit.
/// </summary>
public class MoveObjects : MonoBehaviour {

	//this is for temples and platforms
	
	//Member Functions
	private float speed;
	public float repositionLimit;
	public float repositionValue;

	public GameObject[] goArr;

	public string name_obj;
	
	//Initialize
	private void Start() {
		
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
		
		if(name_obj == Literals.SCROLL_LAYERS_NAME_TEMPLE)
			speed = Literals.SPEED_TEMPLE;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_TREE)
			speed = Literals.SPEED_TREE;
	}
	
	//LateUpdate
	private void LateUpdate() {
		
		Scroll();
	}
	
	//Move objects
	void Scroll () {

		foreach(GameObject obj in goArr) {

			Vector3 temp = obj.transform.position;
		
			if(temp.x > repositionLimit) {
			
				temp.x -= speed * Time.deltaTime;	
			}
			else {

				// Snapping to a fixed x, not relative to the other objects, keeps spacing set by
				// repositionValue alone.
				temp.x = repositionValue;
			}

			obj.transform.position = temp;
		}
	}
}
