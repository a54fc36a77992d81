/*
 * Springs the object to y 0 on start; Hide springs it to y -20, then DestroyMe removes it.
 */
using UnityEngine;

public class TweenPause : MonoBehaviour {

	private void Start () {

		iTween.MoveTo(gameObject, iTween.Hash("y", 0f, "time", 0.5f, "easetype", "spring"));
	}

	//Used for hiding paused label and note
	public void Hide() {

		iTween.MoveTo(gameObject, iTween.Hash("y", -20f, "time", 0.5f, "easetype", "spring", "oncomplete", "DestroyMe"));
	}

	private void DestroyMe() {

		Destroy(gameObject);
	}
}
