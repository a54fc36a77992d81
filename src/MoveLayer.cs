using UnityEngine;

/// <summary>
/// Scrolls a layer built from three tiles in a ring: 0 goes behind 2, 1 behind 0 and 2 behind 1, so
/// go needs exactly three entries.
/// </summary>
public class MoveLayer : MonoBehaviour {

	public GameObject[] go;
	public string name_obj;
	
	//Member Functions
	private float speed = 0.2f;
	public float scale = 20.48f;
	public float divider = 25;
	public float repositionValue = -25;

	//Initialize
	private void Start () {

		//Set Speed
		UpdateSpeed();
	}

	//Increase speed to match players
	public void IncreaseSpeed() {

		speed *= Literals.SPEED_MODIFIER;
	}

	//Decrease speed to match players
	public void DecreaseSpeed() {

		speed /= Literals.SPEED_MODIFIER;
	}

	//Push it back cause player leaving boss drama to jump
	public void PushBack() {

		speed = -Literals.SPEED_MODIFIER;
	}

	//Set it up forward for players to continue
	public void Forward() {

		UpdateSpeed();
	}

	//Update Speed as per required
	public void UpdateSpeed() {

		if(name_obj == Literals.SCROLL_LAYERS_NAME_JUNGLE)
			speed = Literals.SPEED_JUNGLE;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_LIGHT)
			speed = Literals.SPEED_LIGHT;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_GROUND)
			speed = Literals.SPEED_GROUND;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_FRONT)
			speed = Literals.SPEED_FRONT;
		if(name_obj == Literals.SCROLL_LAYERS_NAME_VINES)
			speed = Literals.SPEED_VINES;
	}

	//LateUpdate (Execute after rest updates)
	private void LateUpdate () {

		Move();
	}

	//Move FX layers
	void Move () {

		for (int i = 0; i < go.Length; i++) {

			Vector3 temp = go[i].transform.position;

			if(temp.x > repositionValue) {

				temp.x -= speed * Time.deltaTime;
				go[i].transform.position = temp;
			}
			else {

				// Subtracting speed/divider closes the gap left by the frame's movement, e.g.
				// speed 5 and divider 25 put the tile 20.48 - 0.2 = 20.28 behind its neighbour.
				float offset = speed/divider;

				switch(i) {

				case 0

					: 
						temp.x = go[2].transform.position.x + (scale - offset);
						go[i].transform.position = temp;
						break;

				case 1:

						temp.x = go[0].transform.position.x + (scale - offset);
						go[i].transform.position = temp;
						break;

				case 2:

						temp.x = go[1].transform.position.x + (scale - offset);
						go[i].transform.position = temp;
						break;
				
				}
			}
		}
	}
}
