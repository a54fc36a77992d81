using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	private void Awake() {

		StartCoroutine(Load());
	}

	//Wait for animation to complete and load
	IEnumerator Load() {

		// The two-second wait lets the loading animation play before the gameplay scene loads.
		yield return new WaitForSeconds(2);

		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
	}
}
