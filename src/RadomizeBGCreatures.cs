using UnityEngine;

/// <summary>
/// Shows one background creature at a time and picks a different one each time the shown one
/// scrolls past.
/// </summary>
public class RadomizeBGCreatures : MonoBehaviour {

	//All the creature children
	public GameObject[] goChild;
	private Transform activeTransform;

	//Member functions
	private int lastRandom;
	private bool doneRandomizing;

	//Awake
	private void Awake () {

		//Fill all the children in the array
		goChild = new GameObject[transform.childCount];
		for (int i = 0; i < transform.childCount; i++) {
		
			goChild[i] = transform.GetChild(i).gameObject;
		}

		Randomize();
	}

	//Randomizes the creatures
	void Randomize() {

		int random = UniqueRandom(lastRandom);
		lastRandom = random;

		for (int i = 0; i < goChild.Length; i++) {

			if(i == random) {

				//Set Active one of children
				goChild[i].SetActive(true);

				//Set the active transform, useful for determining when to move to next creature
				activeTransform = goChild[i].transform;
			}
			else {

				goChild[i].SetActive(false);
			}
		}
	}

	//Returns unique random which was not used last time
	int UniqueRandom(int rand) {

		// With fewer than two children no different index exists, so 0 is returned instead of
		// recursing forever.
		if(goChild.Length <= 1)
			return 0;

		int random = Random.Range (0, goChild.Length);

		if(random == rand) {

			// Rerolls until the index differs from the last one; with n children each try repeats
			// with chance 1/n.
			return UniqueRandom(rand);
		}
		else {

			return random;
		}
	}

	//Update
	void Update () {

		//Check when the creature crosses screen then put the next unique creature
		if(activeTransform.position.x > 20 && !doneRandomizing) {

			doneRandomizing = true;
			Randomize();
		}
		if(activeTransform.position.x < 0)
			doneRandomizing = false;

		if(activeTransform.position.x < -10)
			doneRandomizing = false;
	}
}
